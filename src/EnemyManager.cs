/*
 * Places the six enemies ahead of the player. reset sets up all six, found by the names
 * Enemy1–Enemy6, and ResetEnemy respawns one enemy. Both give a one-in-five chance of chasing
 * behaviour, re-enable the trigger collider, wake the Move component and pick a random lane and
 * distance.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {
	public static GameObject[] enemyArr = new GameObject[6];
	private static GameObject _Player;
	// Use this for initialization
	void Start () {
		_Player = GameObject.Find("Player");
	}

	public static void reset()
	{
		for(int i = 0 ; i < 6 ; i ++)
		{
			// Random.Range with ints excludes 5, so ii is 0–4 and only 0 (20%) turns AI on.
			int ii = Random.Range(0, 5);
			enemyArr[i] = GameObject.Find("Enemy"+(i+1));
			enemyArr[i].GetComponent<EnemyAI>().isAI = ii <= 0;
			enemyArr[i].transform.FindChild("AI1").gameObject.active = ii <= 0;
			enemyArr[i].transform.FindChild("AI2").gameObject.active = ii <= 0;
			enemyArr[i].collider.isTrigger = true;
			enemyArr[i].collider.enabled = true;
			enemyArr[i].GetComponent<Move>().isSleep = false;
			enemyArr[i].transform.rotation = Quaternion.Euler(270,180,0);
			// x is a float in [-31, 32); z is 300–2799 units past the player, keeping the enemy's
			// current y.
			enemyArr[i].transform.position = new Vector3(Random.Range(-31f , 32f) , enemyArr[i].transform.position.y , GameObject.Find("Player").transform.position.z + 300 + Random.Range(0 , 2500));
			// Half the time a new targetPos is drawn; otherwise the previous value stays.
			if(Random.Range(0, 2) == 1)
			{
				enemyArr[i].GetComponent<EnemyAI>().targetPos = Random.Range(-31f , 32f);
			}
			
		}
	}
	
	private static Vector3 GetPosition(int id)
	{
		// Depends on _Player from Start, so ResetEnemy must not run before this object's Start.
		// Below z 25000 the spread is 2500, up to 35000 it is 2250, beyond that 2000, packing
		// respawns closer together later in a run.
		if(_Player.transform.position.z < 15000)
		{
			return new Vector3(Random.Range(-31f , 32f) , 0 , _Player.transform.position.z + 300 + Random.Range(0 , 2500));
		}
		else
		if(_Player.transform.position.z >= 15000 && _Player.transform.position.z < 25000)
		{
			return new Vector3(Random.Range(-31f , 32f) , 0 , _Player.transform.position.z + 300 + Random.Range(0 , 2500));
		}
		else
		if(_Player.transform.position.z >= 25000 && _Player.transform.position.z < 35000)
		{
			return new Vector3(Random.Range(-31f , 32f) , 0 , _Player.transform.position.z + 300 + Random.Range(0 , 2250));
		}
		return new Vector3(Random.Range(-31f , 32f) , 0 , _Player.transform.position.z + 300 + Random.Range(0 , 2000));
	}
	
	public static void ResetEnemy(GameObject enemy)
	{
		int ii = Random.Range(0, 5);
		bool AI = ii <= 0;
		enemy.GetComponent<EnemyAI>().isAI = AI;
		enemy.transform.FindChild("AI1").transform.gameObject.active = ii <= 0;
		enemy.transform.FindChild("AI2").transform.gameObject.active = ii <= 0;
		enemy.collider.isTrigger = true;
		enemy.collider.enabled = true;
		enemy.GetComponent<Move>().isSleep = false;
		// Unlike reset, y is set to 0 here.
		enemy.transform.position = GetPosition(enemy.GetComponent<EnemyAI>().ID);
		enemy.transform.rotation = Quaternion.Euler(270,180,0);
		if(Random.Range(0, 2) == 1)
		{
			enemy.GetComponent<EnemyAI>().targetPos = Random.Range(-31f , 32f);
		}
	}
}
