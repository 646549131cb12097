/*
 * Handles triggers on obstacle cars. A Police-tagged object that the player hits costs one life,
 * pauses the game, and spins the player while sliding it forward. Other objects cost a life and
 * launch both cars, unless the player has some protection. Under the invincible powerup, only this
 * car is flung away. When two Enemy-tagged objects touch, this one is put to sleep and reset
 * through EnemyManager.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour
{
		public bool isBonus = false;
		public int BonusType = 1;
		private GameObject _gameObject;
		private void Awake ()
		{
				collider.isTrigger = true;
				_gameObject = gameObject;
		}
	
		/// <summary>
		/// This is declared as an IEnumerator, which Unity runs as a coroutine, so the Police
		/// branch can wait between animation steps.
		/// </summary>
		private IEnumerator OnTriggerEnter (Collider other)
		{
				//防止碰撞处理顺序问题导致的触发了武装车门碰撞
				if (other.gameObject.tag == "Player") {
						if (_gameObject.tag == "Police") {
								print ("Player.life 1: " + Player.life);
								// flag is 1 when the player is to the right of this object and -1
								// otherwise. It sets both the spin direction and the sideways
								// drift.
								int flag = other.gameObject.transform.position.x > _gameObject.transform.position.x ? 1 : -1;
								Player.life--;
								Pause.Begin ();
								// i goes 0, 8, and so on up to 352, giving 45 steps. Each step
								// turns the player to i degrees about Y and moves it 0.1 sideways
								// and 0.25 forward, for 4.5 and 11.25 in total.
								for (int i = 0; i < 360; i += 8) {
										yield return new WaitForSeconds (0.01f);
										other.gameObject.transform.rotation = Quaternion.AngleAxis (i * flag, new Vector3 (0, 1, 0));
										float tempX = other.gameObject.transform.position.x + 0.1f * flag;
										float tempZ = other.gameObject.transform.position.z + 0.25f;
										other.gameObject.transform.position = new Vector3 (tempX, other.gameObject.transform.position.y, tempZ);
								}
								// The loop stops at 352 degrees, not a full turn, so the rotation
								// is reset here.
								other.gameObject.transform.rotation = Quaternion.identity;
								yield break;
						}
			
						if (!Player.invincible && !Player.powerup_invincible && !Player.powerup_invisible) {
								//Death
								print ("Player.life 2: " + Player.life);
                                Player.life--;
								Pause.Begin ();
                                // The crash animation runs as its own coroutine. This object's
                                // Move has isSleep set right away rather than after the animation.
                                StartCoroutine(CollideAnimation (other.gameObject, _gameObject));
								_gameObject.GetComponent<Move> ().isSleep = true;
								yield break;
						} else if (Player.powerup_invincible) {
								StartCoroutine (collideAnimation (other.gameObject, _gameObject));
								yield break;
						}
			
				} else if (checkIsEnemy (other.gameObject)) {
						_gameObject.GetComponent<Move> ().isSleep = true;
						EnemyManager.ResetEnemy (_gameObject);
				}
		}

		private bool checkIsEnemy(GameObject other)
		{
				// Both objects must be tagged Enemy; any other pair returns false.
				if (other.tag == "Enemy" && this._gameObject.tag == "Enemy") {
						return true;
				}
				return false;
		}
	
		//触发武装车门碰撞
        IEnumerator collideAnimation (GameObject target1, GameObject target2)
        {
                Debug.Log ("zhuang dao la 2222");
                print (target1.name);
                print (target2.name);
                int flag = 1;
                if (target1.transform.position.x > target2.transform.position.x) {
                        flag = 1;
                } else {
                        flag = -1;
                }
                // i runs from 0 to 296 in steps of 8, giving 38 steps, each preceded by a short
                // wait.
                for (int i = 0; i < 300; i+=8) {
						yield return new WaitForSeconds(0.001f);
                        target2.transform.rotation = Quaternion.Euler (270, -i*flag, -i*flag*0.1f);
                        float _x = target2.transform.position.x + 0.5f*flag*Player.ratio;
                        // 0.8 times 5 means each step pushes the car forward by 4 times
                        // Player.getRatio().
                        float _z = target2.transform.position.z + 0.8f * Player.getRatio () * 5 ;
                        target2.transform.position = new Vector3 (_x , target2.transform.position.y, _z);
                }

                // After the fling the car is reset and its Move has isSleep cleared again.
                EnemyManager.ResetEnemy (target2);
                target2.GetComponent<Move>().isSleep = false; 
        }

        //触发武装车碰撞
        IEnumerator CollideAnimation (GameObject target1, GameObject target2)
		{
				Debug.Log ("zhuang dao la 1111");
				print (target1.name);
				print (target2.name);
				int flag = 1;
				if (target1.transform.position.x > target2.transform.position.x) {
						flag = 1;
				} else {
						flag = -1;
				}
				// These are the same 45 steps as the Police spin. The player drifts 0.1 sideways
				// and 0.5 forward per step. This car tilts and moves opposite in x, scaled by
				// getRatio, and forward by 4 times getRatio.
				for (int i = 0; i < 360; i+=8) {
						yield return new WaitForSeconds (0.001f);
						target1.transform.rotation = Quaternion.AngleAxis (i * flag, new Vector3 (0, 1, 0));
						float target1_x = target1.transform.position.x + 0.1f * flag;    
						float target1_y = target1.transform.position.y;
						float target1_z = target1.transform.position.z + 0.5f;
						target1.transform.position = new Vector3 (target1_x, target1_y, target1_z);
						target2.transform.rotation = Quaternion.Euler (new Vector3 (270, -i*flag, -i*flag*0.1f));
						float target2_x = target2.transform.position.x - 0.1f*flag*Player.getRatio ();
                        float target2_y = target2.transform.position.y;
                        float target2_z = target2.transform.position.z + 0.8f * Player.getRatio () * 5 ;
						target2.transform.position = new Vector3 (target2_x, target2_y, target2_z);
				}
				target1.transform.rotation = Quaternion.identity;
				// The player's rotation is already restored; the short pause delays only the reset
				// of the car.
				yield return new WaitForSeconds(0.2f);
                EnemyManager.ResetEnemy (target2);
		}
}
