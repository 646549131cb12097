/*
 * Scrolls three menu road segments toward negative z by 5 units per frame and loops them. Start
 * records their starting positions and plays the menu music. Each frame, any segment more than 150
 * units behind segment 3's start is moved back to segment 1's start.
 */
using UnityEngine;

public class Main_RoadManager : MonoBehaviour {
    public GameObject M_Road_1,M_Road_2,M_Road_3;
	private Vector3 Pos1,Pos2,Pos3;
	private int _speed = 5;
	// Use this for initialization
	void Start () {
		get_Pos();
		Main_music.instance_m.MainBg_sound();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked before moving, so a segment is moved back the frame after it passes the 150-unit
		// mark.
		if(Pos3.z - M_Road_3.transform.position.z > 150)M_Road_3.transform.position = Pos1;
		if(Pos3.z - M_Road_2.transform.position.z > 150)M_Road_2.transform.position = Pos1;
		if(Pos3.z - M_Road_1.transform.position.z > 150)M_Road_1.transform.position = Pos1;
		
		M_Road_1.transform.position = new Vector3(M_Road_1.transform.position.x , M_Road_1.transform.position.y , M_Road_1.transform.position.z - _speed);
		M_Road_2.transform.position = new Vector3(M_Road_2.transform.position.x , M_Road_2.transform.position.y , M_Road_2.transform.position.z - _speed);
		M_Road_3.transform.position = new Vector3(M_Road_3.transform.position.x , M_Road_3.transform.position.y , M_Road_3.transform.position.z - _speed);
	}
	
	private void get_Pos()
	{
		Pos1 = M_Road_1.transform.position;
		Pos2 = M_Road_2.transform.position;
		Pos3 = M_Road_3.transform.position;
	}
}
