/*
 * Builds the track from five road prefabs, chaining pieces so each starts at the previous piece's
 * "end" child, and recycles pieces the player has passed. getPos measures each prefab's
 * start-to-origin offset. generateRoad destroys the old pieces and instantiates 5 × 32 new ones in
 * order into roadArr, tracking the latest end in endPos. updateRoad, called from SmoothMove, moves
 * the front piece to the current end and appends it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{
	//生成道路相关
	public GameObject car;
	public GameObject Road1;
	public GameObject Road2;
	public GameObject Road3;
	public GameObject Road4;
	public GameObject Road5;
	static int RoadNum = 5;//单种轨道类型个数为5
	static int ROAD_SINGLE_NUM = 32;//一段轨道长度 = 32 * 轨道单元长度 1000
	public int mileAge;
	public static GameObject road;
	private float r_x;
	private float r_y;
	Vector3 startPos;
	Vector3 endPos;
	private static Vector3 _position;

	// **********************优化代码*********************************
	static Vector3 Pos_1;
	static Vector3 Pos_2;
	static Vector3 Pos_3;
	static Vector3 Pos_4;
	static Vector3 Pos_5;
	/// <summary>
	/// Holds the pieces in track order, oldest first; updateRoad relies on index 0 being the
	/// rearmost piece.
	/// </summary>
	public List<GameObject> roadArr = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		// Must run before any piece is generated, since the Pos offsets place every piece after
		// the first.
		getPos();

		if (GameObject.Find ("Road")) {
			Destroy (GameObject.Find ("Road"));
		}
		
		InitRoad ();
	}
	
	private void InitRoad ()
	{
		generateRoad ();
	}

	public void reset ()
	{
		generateRoad ();
	}

	private void clearRoad ()
	{
		for (int i = 0; i < roadArr.Count; i++) {
			GameObject road = roadArr [i];
			Destroy (road);
		}
	}

	//生成道路
	private void generateRoad ()
	{
		clearRoad ();

		if (roadArr != null) {
			roadArr.Clear ();
		} else {
			roadArr = new List<GameObject> ();
		}


		int j = 0;
		for (int i = 0; i < RoadNum; i++) {

			GameObject[] Rail = new GameObject[ROAD_SINGLE_NUM];

			//  轨道旋转量
			switch (i) {
			// All five cases set zero rotation, so every piece is placed unrotated.
			case 0: 
				r_x = 0;
				r_y = 0;
				break;
			case 1:
				r_x = 0;
				r_y = 0;
				break;
			case 2: 
				r_x = 0;
				r_y = 0;                        
				break;
			case 3: 
				r_x = 0;
				r_y = 0;
				break;
			case 4:
				r_x = 0;
				r_y = 0;
				break;
			}

			//循环生成道路方法
			for (int k = 0; k < ROAD_SINGLE_NUM; k++) {
				//初始位置点
				if (i == 0 && k == 0) {
					// 若第一段轨道未设置有效的起始点, 需要有此初始化
					_position = new Vector3 (0, 0, 0);
				} else {
					// ************获取位置**********************
					if(i == 0){
						// Adding the start-to-origin offset to the previous end lands the new
						// piece's start on that end; e.g. with an offset of 500 on z, an end at z
						// 1000 puts the origin at 1500.
						_position = endPos + Pos_1;
					}
					if(i == 1){
						_position = endPos + Pos_2;
					}
					if(i == 2){
						_position = endPos + Pos_3;
					}
					if(i == 3){
						_position = endPos + Pos_4;
					}
					if(i == 4){
						_position = endPos + Pos_5;
					}
				}

				Quaternion rotation = Quaternion.Euler (r_x, r_y, 0);

				// instantiate
				GameObject roadPre = getRoadByID(i + 1, _position, rotation);
				// SmoothMove later passes type and index back to updateRoad for this piece.
				roadPre.GetComponent<SmoothMove>().type = i + 1;
				roadPre.GetComponent<SmoothMove>().index = k;
				Rail[k] = roadPre;
				j++;

				roadArr.Add(Rail[k]);
			}
		}	
	}

	private GameObject getRoadByID(int id, Vector3 position, Quaternion rotation){
		if(id == 1){
			road = (GameObject)Instantiate (Road1, position, rotation);
		}else if(id == 2){
			road = (GameObject)Instantiate (Road2, position, rotation);			
		}else if(id == 3){
			road = (GameObject)Instantiate (Road3, position, rotation);
		}else if(id == 4){
			road = (GameObject)Instantiate (Road4, position, rotation);
		}else if(id == 5){
			road = (GameObject)Instantiate (Road5, position, rotation);
		}
		// Every call overwrites endPos, so pieces have to be created in track order for the chain
		// to hold.
		endPos = road.transform.FindChild ("end").transform.position;
		return road;
	}

	//更新道路
	public void updateRoad (int id, int index)
	{
		// id 1,2,3,4,5   index 0~31
		//重新排序

		GameObject newRail = roadArr[0];
		// The offset comes from the prefab type passed in as id; index is not read here.
		switch(id){
			case 1:
				newRail.transform.position = endPos + Pos_1;
				break;
			case 2:
				newRail.transform.position = endPos + Pos_2;
				break;
			case 3:
				newRail.transform.position = endPos + Pos_3;
				break;
			case 4:
				newRail.transform.position = endPos + Pos_4;
				break;
			case 5:
				newRail.transform.position = endPos + Pos_5;
				break;	
		}
		// Taking endPos from the moved piece makes the next recycled piece chain after it.
		endPos = newRail.transform.FindChild("end").transform.position;
		// Moving the piece from front to back keeps roadArr in track order for the next call.
		roadArr.RemoveAt(0);
		roadArr.Add(newRail);	
	}

	// 将index取出来
	int[] getNextRoadIndex (int id, int index)
	{
		
		int[] temp;
		// At index 0 it steps back to the last slot of the previous type, with type 1 wrapping to
		// the last type. The first value is zero-based: id 1, index 0 gives {4, 31}, and id 3,
		// index 5 gives {2, 4}.
		if (index == 0) {
			if (id == 1) {
				temp = new int[2]{RoadNum - 1, ROAD_SINGLE_NUM - 1};
			} else {
				temp = new int[2]{id - 2, ROAD_SINGLE_NUM - 1};
			}
		}
		else {
			temp = new int[2]{id - 1, index - 1};
		}
		return temp;
	}

	//******更改优化*********
	void getPos(){
		
		Vector3 start = Road1.transform.FindChild ("start").transform.position;
		Vector3 start2 = Road2.transform.FindChild ("start").transform.position;
		Vector3 start3 = Road3.transform.FindChild ("start").transform.position;
		Vector3 start4 = Road4.transform.FindChild ("start").transform.position;
		Vector3 start5 = Road5.transform.FindChild ("start").transform.position;

		// Origin minus the "start" child is the vector that carries a chosen start point to where
		// the piece's origin must sit.
		Pos_1 = Road1.transform.position - start;
		Pos_2 = Road2.transform.position - start2;
		Pos_3 = Road3.transform.position - start3;
		Pos_4 = Road4.transform.position - start4;
		Pos_5 = Road5.transform.position - start5;

		Debug.Log ("Road1Position" + Road1.transform.position);
		Debug.Log ("start2" + start);
		Debug.Log (Pos_1);

		Debug.Log ("Road2Position" + Road2.transform.position);
		Debug.Log ("start2" + start2);
		Debug.Log (Pos_2);

		Debug.Log (Pos_2);
	}
}
