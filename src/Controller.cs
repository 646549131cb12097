/*
 * Drives the player each frame while control is enabled and the state is Normal. It moves the
 * player forward by a speed ratio and raises or lowers that ratio from the up arrow on desktop, or
 * from touch on Android. It steers with the arrow keys or with accelerometer tilt and keeps x
 * within ±32. The transform and steering values are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;

public class Controller : MonoBehaviour {
	public bool isAcceleration = false;
	public bool isPc = false;
	
	public static bool isControlAble= true;
	public static float _gravity;
	private static float roto_Max = 45;
	private static float roto;
	private static Transform _transform;
	
	void Awake()
	{
		// Stored statically so the static fields and private helpers all work on the same
		// transform; the last Awake to run sets it.
		_transform = transform;
	}
	void Start () {
		// Every platform except Android takes the keyboard branch.
		isPc = Application.platform != RuntimePlatform.Android;
	}
	
	void Update () 
	{
		if(isControlAble&&Player.gameState == Constant.State_Normal)
		{
			Sounds.instance.RunSound();
			// Forward step per frame is 150 × 0.03 × the ratio × the time factor, e.g. 4.5 units
			// when both factors are 1.
			float playerPosZ = _transform.position.z+Constant.PLAYR_SPEED*0.030f*Player.getRatio()*Player.getTimeDelea();
			_transform.position = new Vector3(_transform.position.x,_transform.position.y,playerPosZ);


	
			if (isPc)
			{
				if (Input.GetKey(KeyCode.UpArrow))
				{
					Sounds.instance.AccSound();
					Player.isAcc = true;
					// Holding accelerate adds 0.005 × aSpeed per frame, capped at 3; with aSpeed 2
					// it takes 200 frames to go from 1 to 3.
					Player.ratio+=0.005f *Player.aSpeed;
					if(Player.ratio>3)Player.ratio = 3;
				}
				else
				{
					Sounds.instance.AccSoundStop();
					Player.isAcc = false;
					// Releasing decays the ratio by 0.015 × aSpeed per frame, snapping to 1 once
					// it is at or below 1.015.
					if (Player.ratio >1.015f)Player.ratio-=0.015f*Player.aSpeed;
					else Player.ratio = 1;
				}
				
				if (Input.GetKey(KeyCode.LeftArrow))
				{
					// 0.4 is clamped to 0.3 inside the turn helpers, giving a 1.5-unit sideways
					// step per frame.
					turnLeft(0.4f);
				}
				else
				if(Input.GetKey(KeyCode.RightArrow))
				{
					turnRight(0.4f);
				}
				else
				{
					_transform.rotation = new Quaternion(0, 0, 0, 0.5f);
				}
			}
			if(!isPc)
			{
				turn();
				// With no touch, the ratio decays as on desktop, except while invincible, when it
				// is pinned at 3 and isAcc stays false.
				if(Input.touchCount == 0)
				{
					if(!Player.powerup_invincible)
					{
						Sounds.instance.AccSoundStop();
						Player.isAcc = false;
						if (Player.ratio >1.015f)
						{
							Player.ratio-=0.015f*Player.aSpeed;
						}
						else
						{
							Player.ratio = 1;
						}
					}
					if(Player.powerup_invincible)
					{
						Sounds.instance.AccSound();
						Player.isAcc = false;
						Player.ratio = 3;
					}
				}
				else
				if(Input.GetTouch(0).phase == TouchPhase.Moved||Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					Sounds.instance.AccSound();
					Player.isAcc = true;
					Player.ratio+=0.005f *Player.aSpeed;
					if(Player.ratio>3)Player.ratio = 3;
				}
			}

		}
		else 
		if(Time.time>Player.colliderTime+2 &&Player.gameState == Constant.State_Normal)
		{
			isControlAble = true;
		}
		else
		{
			Sounds.instance.RunSoundStop();
		}
	}
	
	private void turnRight(float dis)
	{
		if(Player.isSleep)
		{
			return;
		}

		if(dis>0.3f)dis = 0.3f;

		// The yaw step uses the quaternion's y component, not an angle, so it shrinks as the bike
		// turns further right.
		_transform.Rotate(0 , (dis - _transform.rotation.y)*3 , 0);
		_transform.Translate(new Vector3(dis * 5 , 0 , 0));
		
		// Hitting the right edge pins x at 32, eases the bike back toward straight and costs 0.015
		// of ratio per frame.
		if(_transform.position.x>32)
		{
			_transform.position = new Vector3(32, _transform.position.y ,_transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			if (Player.ratio >1.015f)Player.ratio-=0.015f;
		}
	}
	
	private void turnLeft(float dis)
	{
		if(Player.isSleep)
		{
			return;
		}
		if(dis>0.3f)dis = 0.3f;
		_transform.Rotate(0 , (-dis - _transform.rotation.y)*3 , 0);
		_transform.Translate(new Vector3(-dis * 5 , 0 , 0));

		if(_transform.position.x<-32)
		{
			_transform.position = new Vector3(-32, _transform.position.y ,_transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			if (Player.ratio >1.015f)Player.ratio-=0.015f;
		}
	}
	
	private void turn()
	{
		if(Player.isSleep)
		{
			return;
		}
		StartCoroutine("Wait" ,0.1f);
		
		_gravity = Input.acceleration.x;
		// Truncates tilt to two decimals: 0.237 becomes 23.7, then 23, then 0.23.
		_gravity = (int)(_gravity*100);
		_gravity/=100;

		if(_gravity>0.5f)_gravity = 0.5f;
		if(_gravity<-0.5f)_gravity = -0.5f;
		
		// Tilt clamped to ±0.5 gives roto up to ±22.5, and the target yaw roto × 2 reaches ±45
		// degrees.
		roto = _gravity * roto_Max;
		if(_transform.position.x >= -32 && _transform.position.x <= 32)
		{
			R_L();
		}
		else
		{
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
		}
		
		if(_transform.position.x<-32)
		{
			_transform.position = new Vector3(-32, _transform.position.y ,_transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			if (Player.ratio >1.015f)Player.ratio-=0.015f;
		}
		else
		if(_transform.position.x>32)
		{
			_transform.position = new Vector3(32, _transform.position.y ,_transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);
			if (Player.ratio >1.015f)Player.ratio-=0.015f;
		}
		

	}
	
	public static IEnumerator Wait(float time) {
		yield return new WaitForSeconds(time);
	}
	
	private void R_L()
	{
		// Exactly at a wall, the bike only steers when the tilt points away from that wall,
		// meaning x × gravity is negative; otherwise it straightens.
		if(_transform.position.x == -32 || _transform.position.x == 32)
		{
			if(_transform.position.x * _gravity < 0)
			{
				_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto * 2,0),Time.deltaTime*5);
				// Lateral step is roto × deltaTime × 4, e.g. 22.5 × 0.02 × 4 = 1.8 units.
				_transform.position += _transform.right * roto * Time.deltaTime * 4;
			}
			else
			if(_transform.position.x * _gravity >= 0)
			{
				_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*3);
			}		
		}
		else
		if(_transform.position.x > -32 || _transform.position.x < 32)
		{
			// Nearly straight (quaternion y within ±0.1) follows the tilt directly.
			if(_transform.rotation.y >= -0.1f && _transform.rotation.y <= 0.1f)
			{
				_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto * 2,0),Time.deltaTime*5);
				_transform.position += _transform.right * roto * Time.deltaTime * 4;
			}
			else
			if(_transform.rotation.y > 0.1f)
			{
				// Turned right while tilting left or level: the bike straightens with a slow 0.5
				// drift instead of the full ×4 step; tilting further right keeps steering.
				if(_gravity <= 0)
				{
					_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*3);
					_transform.position += _transform.right * roto * Time.deltaTime * 0.5f;
				}
				else
				if(_gravity > 0)
				{
					_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto * 2,0),Time.deltaTime*5);
					_transform.position += _transform.right * roto * Time.deltaTime * 4;
				}
			}
			else
			if(_transform.rotation.y < -0.1f)
			{
				// Mirror of the right-turn case for a bike already turned left.
				if(_gravity >= 0)
				{
					_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*3);
					_transform.position += _transform.right * roto * Time.deltaTime * 0.5f;
				}
				else
				if(_gravity < 0)
				{
					_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto * 2,0),Time.deltaTime*5);
					_transform.position += _transform.right * roto * Time.deltaTime * 4;
				}
			}
		}
	}
}
