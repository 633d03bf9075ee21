/*
 * Runs endless enemy waves. After a countdown it spawns the wave's count of randomly chosen zombie
 * prefabs at random spawn points, one every 1/rate seconds. It then waits until no Enemy-tagged
 * object is left, and counts down to the next wave, wrapping to the first after the last. The
 * state field stops Update from starting a second spawn coroutine, and from counting down while a
 * wave is alive.
 */
using UnityEngine;
using System.Collections;

public class Wave_Spawner : MonoBehaviour 
{
	public enum SpawnState {SPAWNING, WAITING, COUNTING};

	[System.Serializable]
	public class Wave
	{
		public string name;
		public Transform enemy;
		public int count;
		public float rate;
		public float speedZombie;
	}

	public Wave[] waves;
	private int nextWave = 0;

	public Transform[] spawnPoints;

	public float timeBetweenWaves = 5f;
	private float waveCountdown;

	private float searchCountdown = 1f;

	private SpawnState state = SpawnState.COUNTING;

	public GameObject[] zombies;


	void Start()
	{
		if (spawnPoints.Length == 0) 
		{
			Debug.Log("No spawn points referenced");
		}
		waveCountdown = timeBetweenWaves;
	}

	void Update()
	{

		if (state == SpawnState.WAITING) 
		{
			if (!EnemyIsAlive())
			{
				WaveCompleted ();
				return;
			}
			else 
			{
				return;
			}

		}


		if (waveCountdown <= 0) 
		{
			if (state != SpawnState.SPAWNING) 
			{
				StartCoroutine (SpawnWave (waves [nextWave]));

			}
				
		}
		else 
		{
			waveCountdown -= Time.deltaTime;
		}

	}

	void WaveCompleted()
	{
		Debug.Log ("Wave Completed!");

		state = SpawnState.COUNTING;

		waveCountdown = timeBetweenWaves;

		// With 3 waves, finishing index 2 gives 3 > 2, so the cycle restarts at 0.
		if (nextWave + 1 > waves.Length - 1) 
		{
			nextWave = 0;
		} 
		else 
		{
			nextWave++;
		}
	}

	bool EnemyIsAlive()
	{
		// Searches by tag only once per second and reports alive between searches.
		searchCountdown -= Time.deltaTime;

		if (searchCountdown <= 0f) 
		{
			searchCountdown = 1f;
			if (GameObject.FindGameObjectWithTag ("Enemy") == null) 
			{
				return false;
			}

		}

		return true;

	}




	IEnumerator SpawnWave(Wave _wave)
	{
		state = SpawnState.SPAWNING;

		for(int i = 0; i < _wave.count; i++)
		{
			SpawnEnemy (_wave.enemy, _wave.speedZombie);
			// A rate of 2 waits 0.5 seconds after each enemy.
			yield return new WaitForSeconds (1f / _wave.rate);
		}

		state = SpawnState.WAITING;

		yield break;
	}

	void SpawnEnemy(Transform _enemy, float speedZombie)
	{
		Transform _sp = spawnPoints [Random.Range (0, spawnPoints.Length)];
		GameObject zom = zombies [Random.Range (0, zombies.Length)];
		// The speed is written to the chosen prefab itself, so the new clone starts with it.
		zom.GetComponent<zombieController> ().speedZ = speedZombie;

		Instantiate (zom, _sp.position, _sp.rotation);

	}
}
