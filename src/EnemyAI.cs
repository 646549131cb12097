/*
 * Makes some enemies chase the player sideways. When isAI is set, the AI1 and AI2 children blink.
 * While the enemy is within 300 units ahead of the player and not asleep, it drifts its x toward
 * the player's.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	
	public GameObject player;
	
	public float targetPos;
	public int ID;
	public bool isAI = false;
	private int flash;
	private GameObject _gameObject;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		flash = 0;
		_gameObject = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isAI)return;
		flash ++ ;
		// Children are shown when flash % 20 is 5 or more, so they are hidden for 5 of every 20
		// frames.
		_gameObject.transform.FindChild("AI1").transform.gameObject.active = 5<=flash%20;
		_gameObject.transform.FindChild("AI2").transform.gameObject.active = 5<=flash%20;

		float dis = gameObject.transform.position.z - player.transform.position.z;
		if(dis < 300 && dis > 0)
		{
			if(_gameObject.GetComponent<Move>().isSleep) 
			{
				return;
			}
			// Closes 1% of the x gap per frame, scaled by the time factor; a 20-unit gap moves
			// 0.2.
			float playerPosX = transform.position.x + (player.transform.position.x - _gameObject.transform.position.x) * 0.01f*Player.getTimeDelea();
			transform.position = new Vector3(playerPosX,transform.position.y, transform.position.z);
		}

	}
}
