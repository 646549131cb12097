/*
 * Spawns one power-up pickup at a time. ItemId 0 means no pickup is pending; the trigger scripts
 * set it back to 0 on pickup. Spawning is gated on twenty seconds of unpaused play since the last
 * power-up.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	public static int ItemId = 0;
	
	public GameObject Jiasu;
	public GameObject Xitie;
	public GameObject Yinshen;
	public GameObject Bianshen;
	public GameObject Transf;
	public static GameObject itemObject;
	public int ItemNum = 5 ;
	// Use this for initialization
	void Start () {
		// Removes any pickups placed in the scene, so only spawned ones appear.
		Destroy(GameObject.Find("jiasu"));
		Destroy(GameObject.Find("xitie"));
		Destroy(GameObject.Find("yinshen"));
		Destroy(GameObject.Find("bianshen"));
		Destroy(GameObject.Find("transf"));
	}
	
	public static void init()
	{
		if(itemObject != null)
		{
			itemObject.transform.position = new Vector3(0, 5 , 200);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.gameState == Constant.State_Normal)
		{
			if(ItemId == 0)
			{
				// Time spent paused is subtracted so pauses do not count toward the 20 seconds.
				if(Time.time - Player.powerupTime - Player.time_pause > 20)
				{
					// ii is 1–9: pairs 1–2, 3–4, 5–6 and 7–8 each give a 2/9 chance, and only 9
					// reaches the last pickup (1/9). Each spawns at x 0, 1500 units ahead.
					int ii = Random.Range(1 , 10);
					if(ii == 1 || ii == 2)
					{
						itemObject = (GameObject)Instantiate(Yinshen,new Vector3(0 , 0, GameObject.Find("Player").transform.position.z + 1500), Quaternion.Euler(0,0,0));
						ItemId = 2;
					}
					else
					if(ii == 3 || ii == 4)
					{
						itemObject = (GameObject)Instantiate(Xitie,new Vector3(0 , 0, GameObject.Find("Player").transform.position.z + 1500), Quaternion.Euler(0,0,0));
						ItemId = 3;
					}
					else
					if(ii == 5 || ii == 6 )
					{
						itemObject = (GameObject)Instantiate(Bianshen,new Vector3(0 , 0, GameObject.Find("Player").transform.position.z + 1500), Quaternion.Euler(0,0,0));
						ItemId = 4;
					}
					else
					if(ii == 7 || ii == 8 )
					{
						itemObject = (GameObject)Instantiate(Transf,new Vector3(0 , 0, GameObject.Find("Player").transform.position.z + 1500), Quaternion.Euler(0,0,0));
						ItemId = 5;
					}
					else 
					{
						itemObject = (GameObject)Instantiate(Jiasu,new Vector3(0 , 0, GameObject.Find("Player").transform.position.z + 1500), Quaternion.Euler(0,0,0));
						ItemId = 6;
					}
				}
			}
		}
	}
}
