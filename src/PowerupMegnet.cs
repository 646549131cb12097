/*
 * While powerup_megnet is on, pulls this object halfway toward the player's x each frame when it
 * lies 0 to 100 units ahead on z; e.g. x 28 with the player at 1 moves to 14.5.
 */
using UnityEngine;

public class PowerupMegnet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.powerup_megnet){
			GameObject player = GameObject.Find(Constant.Player);
			float Z = gameObject.transform.position.z -player.transform.position.z;
			if(Z < 100 && Z > 0){
				float X = gameObject.transform.position.x - (gameObject.transform.position.x - player.transform.position.x) * 0.5f;	
				gameObject.transform.position = new Vector3(X,gameObject.transform.position.y,gameObject.transform.position.z);
			}
		}
	}
}
