/*
 * Makes this object's collider a trigger, and turns a non-invincible Player-tagged object that
 * enters it partway back toward zero rotation.
 */
using UnityEngine;

public class RailTrigger : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		gameObject.collider.isTrigger = true;
	}
	
	// 踏上轨道的坡面时自动调正方向
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player" && Player.invincible == false){
			// Lerping by Time.deltaTime * 5 is a partial step, about 0.08 at 60 fps, and it is
			// applied once per entry, not every frame.
			other.gameObject.transform.rotation = Quaternion.Lerp(other.gameObject.transform.rotation, Quaternion.Euler(0,0,0),Time.deltaTime * 5);
		}
	}

	// 旋转动画，效果不好
	void CollideAnimation(GameObject target1){
		int speen = 1;
		if(target1.transform.position.x < 0){
			speen = 1;
		}else{
			speen = -1;
		}
		for(int i = 0;i < 80;i = i + 8)
		{
			Controller.Wait(0.05f);
			target1.transform.rotation = Quaternion.AngleAxis(i * speen, new Vector3(0, 1, 0));
			float X = target1.transform.position.x + 2 * speen;
			float Z = target1.transform.position.z + 0.5f;
			target1.transform.position = new Vector3(X, target1.transform.position.y,Z);
			
		}
	}

}
