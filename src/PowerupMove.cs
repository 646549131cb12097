/*
 * Places a pickup 1000 units ahead of the player in one of three lanes at height 5. Once it falls
 * 100 units behind, it is destroyed, ItemManager.ItemId is cleared and powerupTime is backdated.
 */
using UnityEngine;

public class PowerupMove : MonoBehaviour {

	public int[] powerUpPosX = new int[3]{-25, 1, 28};
	Transform _transform;

	void Awake(){
		_transform = transform;
	}

	// Use this for initialization
	void Start () {
		transform.position = getPosition ();
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.gameState == Constant.State_Normal){
			if(_transform.position.z <= GameObject.Find("Player").transform.position.z - 100){
				ItemManager.ItemId = 0;
				Player.powerupTime = Time.time - 10;  //此处必须设定为过去, 否则会出现道具失效难以判断问题
				Destroy(gameObject);
			}
		}
	}

	Vector3 getPosition(){
		// Random.Range with int bounds excludes the upper bound, so the index is 0, 1 or 2.
		return new Vector3(powerUpPosX[Random.Range(0,3)],5 , GameObject.Find("Player").transform.position.z + 1000);
	}
}
