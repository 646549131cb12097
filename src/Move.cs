/*
 * Advances enemies along z each frame during normal play, and recycles objects that fall 200 units
 * behind the player: enemies go through EnemyManager.ResetEnemy, and coins with id 5 go through
 * CoinInit.resetPosition.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	public float speed = 90f;
	public bool isEnermy =true;
	public bool isSleep;

	Transform _transform;
	GameObject _player;

	void Awake(){
		_transform = gameObject.transform;
	}
	// Use this for initialization
	void Start () {
		_player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.gameState == Constant.State_Normal){
			// Recycling triggers once the object trails by more than 200, e.g. an object at z 300
			// with the player at 520.
			if(_transform.position.z < _player.transform.position.z - 200){
				// 当前道具或敌人超出屏幕后, 重新初始化
				if(isEnermy){
					EnemyManager.ResetEnemy(gameObject);
				}else if(_transform.tag == "Coin" && _transform.GetComponent<CoinTrigger>().id == 5){
					Debug.Log("move_coin");
					CoinInit.resetPosition();
					return;
				}
				
			}
			if(!isSleep && _transform.tag == "Enemy"){
				// Stays 0 for any ID outside 0 to 5, which leaves such an enemy standing still.
				float speedFactor = 0;
				// 1号 - 0.85;
				if(_transform.GetComponent<EnemyAI>().ID == 0)
					speedFactor =0.85f;
				if(_transform.GetComponent<EnemyAI>().ID == 1)
					speedFactor =0.85f;
				if(_transform.GetComponent<EnemyAI>().ID == 2)
					speedFactor =0.9f;
				if(_transform.GetComponent<EnemyAI>().ID == 3)
					speedFactor =0.85f;
				if(_transform.GetComponent<EnemyAI>().ID == 4)
					speedFactor =0.9f;
				if(_transform.GetComponent<EnemyAI>().ID == 5)
					speedFactor =0.9f;
				
				// The step is per frame, not per second: speed 90 with factor 0.9 adds 90 * 0.04 *
				// 0.9 = 3.24 units each frame.
				float Z = _transform.position.z + speed * 0.04f * speedFactor ;
				_transform.position = new Vector3(_transform.position.x ,_transform.position.y,Z);
			}
		}
				
	}
	
}
