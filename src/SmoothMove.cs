/*
 * Attached to each generated road piece. Once the player is more than 200 units past it during
 * normal, non-sleeping play, it asks RoadManager to recycle the front piece, passing this piece's
 * type and index.
 */
using UnityEngine;

public class SmoothMove : MonoBehaviour {
	public int type = 1;
	public int index;
	Transform _transform;
	GameObject _player;

	void Awake(){
		_transform = transform;
		_player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.gameState == Constant.State_Normal && Player.isSleep == false) {
			if(_player){
				if(_player.transform.position.z - _transform.position.z > 200){
					//	重新修改道路生成
					RoadManager roadManager = GameObject.Find("RoadManager").GetComponent<RoadManager>();
					roadManager.updateRoad(type, index);
				}
			}

		}
	}
}
