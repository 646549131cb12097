/*
 * Moves followers in LateUpdate, after the Update calls that move their targets. An object named
 * RailL copies its target's z, and other non-Police objects sit 50 units behind their target.
 * Police-tagged objects chase the player along z at a rate scaled by Player.getRatio and
 * Player.getTimeDelea, ease toward the player's x, and switch the police sound by distance.
 */
using UnityEngine;

public class ObjectFllow : MonoBehaviour {
	
	public GameObject target;
	public float speed = 90f;
	Transform _transform;
	GameObject _player;

	void Awake(){
		_transform = gameObject.transform;
		_player = GameObject.Find ("Player");
	}

	void Start(){
		// Starts 200 units behind the player, the same offset the catch-up snap uses.
		_transform.position = new Vector3(_transform.position.x,_transform.position.y,_player.transform.position.z - 200);
	}
	void LateUpdate(){
		// Pause.Begin clears this flag, so every follower freezes until control is restored.
		if(Controller.isControlAble == false) return;
		
		if(Player.gameState == Constant.State_Normal){
			if (_transform.name != "RailL") {
				if(_transform.tag == "Police"){
					// 小于500米不加速
					if(_player.transform.position.z > 500){
						
						if(Player.powerup_invisible || Player.powerup_invincible){
							return;
						}
						// **********↓防止卡Bug*************
						if(_transform.position.z < _player.transform.position.z - 300){
							_transform.position = new Vector3(_transform.position.x,_transform.position.y,_player.transform.position.z - 200);
						}
						// **********↑防止卡Bug*************
						
						if(Player.getRatio() < 0.8f){
							// Below a ratio of 0.8, the step scales with the ratio itself.
							float Z = _transform.position.z + Constant.PLAYR_SPEED * 1.25f * 0.02f* Player.getRatio() * Player.getTimeDelea();
							_transform.position = new Vector3(_transform.position.x,_transform.position.y,Z);
						}else if(Player.getRatio() + 0.01f > 1.015f){
							float Z = _transform.position.z + Constant.PLAYR_SPEED * 1.25f * 0.02f * Player.getTimeDelea();
							_transform.position = new Vector3(_transform.position.x,_transform.position.y,Z);
						}else{
							float Z = _transform.position.z + Constant.PLAYR_SPEED * 1.65f * 0.02f * (Player.getRatio() + 0.02f) * Player.getTimeDelea();
							_transform.position = new Vector3(_transform.position.x,_transform.position.y,Z);
						}
						// 横向跟踪
						float X = _transform.position.x + (_player.transform.position.x - _transform.position.x) * 0.05f;
						// X closes 5% of the lateral gap per frame, e.g. a 20-unit gap shrinks to
						// 19.
						_transform.position = new Vector3(X,_transform.position.y,_transform.position.z);
						
						// 必须在PolicePolice.prefab下面添加AudioSource
						if(_transform.position.z +70 > _player.transform.position.z)
						{
							// Plays while the police are less than 70 units behind the player, and
							// pauses once they drop farther back.
							Sounds.instance.PoliceSound();
						}else{
							Sounds.instance.PoliceSoundPause();
						}
					}
				}else{
					// 组合物体Fllow
					_transform.position = new Vector3(_transform.position.x,_transform.position.y,target.transform.position.z - 50);
				}
			}
			else{
				// 跟踪生成的轨道
				_transform.position = new Vector3(_transform.position.x,_transform.position.y,target.transform.position.z);
			}
		}
		
	
	}
}
