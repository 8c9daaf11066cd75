/*
 * Spawns enemies, obstacles, power-ups and jewels through Invoke chains that reschedule
 * themselves. Start schedules the first call of each chain. Each Init method spawns one object at
 * a random spawn point, then invokes itself again after a delay that for enemies and obstacles
 * depends on GameManager.instance.currentLevel. Obstacles, power-ups and jewels are parented to
 * scrollingScript.backgroundPart[2] so they scroll with the background, while enemies go under the
 * object tagged GamePlayPanel. Jewels and power-ups are destroyed after fixed lifetimes.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	GameObject[] carsType1;
	GameObject[] carsType2;
	GameObject[] carsType3;
	/// <summary>
	/// Spawn points are used as local positions inside the parent, and each spawn picks one by a
	/// random index.
	/// </summary>
	public Vector3[] enemySpawnPoints;
	public Vector3[] obstacleSpawnPoints;
	public Vector3[] powerUpSpawnPoints;
    public Vector3[] jewelSpawnPoints;
	/// <summary>
	/// Only its length is read here, to pick the velocity index passed to SpawnEnemyFunc.
	/// </summary>
	public float[] enemyVelocities;
	public ScrollingScript scrollingScript;
	GameManager gameMananger;
	float destroyDistance = 3072f;
	// Use this for initialization
	void Start () {
		gameMananger = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		// First spawns are staggered: enemies at 3 s, obstacles at 5 s, and jewels and the
		// optional power-up at 6 s. Invoke delays count scaled time.
		Invoke ("InitEnemy", 3);
		Invoke ("InitObstacle", 5);
		// The power-up chain starts only if the power-up is equipped when Start runs.
		if (GameManager.instance.isInvisiblePowerUpEquipped) {
			Invoke ("InitPowerUp", 6);	
		}
        Invoke("InitJewel", 6);
	}
	void InitEnemy () {
		// Integer Random.Range excludes its upper bound, so the enemy type is 1, 2 or 3 and every
		// type hits a branch in SpawnEnemyFunc.
		SpawnEnemyFunc (Random.Range (0, enemySpawnPoints.Length), Random.Range (1, 4), Random.Range (0, enemyVelocities.Length));
		// Above level 4, enemies come every 0.5 to 1.7 s (a float range). Otherwise they come
		// every 3 s.
		if (GameManager.instance.currentLevel > 4) {
			Invoke ("InitEnemy", Random.Range (0.5f, 1.7f));
		} else {
			Invoke ("InitEnemy", 3);
		}
	}

	void InitObstacle () {
		// The type is 1 or 2, matching the two obstacle prefabs.
		SpawnObstacleFunc (Random.Range (0, obstacleSpawnPoints.Length), Random.Range (1, 3));
		if (GameManager.instance.currentLevel > 4) {
			Invoke ("InitObstacle", Random.Range (1f, 1.8f));
		} else {
			// Above level 4, obstacles come every 1 to 1.8 s. Otherwise they come every 5 to 7 s.
			Invoke ("InitObstacle", Random.Range (5f, 7f));
		}
	}

	void InitPowerUp () {
		// Random.Range(1, 2) with ints excludes 2, so the type is always 1.
		SpawnPowerupFunc (Random.Range (0, powerUpSpawnPoints.Length), Random.Range (1, 2));
		// Integer range, so the next power-up comes after a whole 10 to 19 seconds.
		Invoke ("InitPowerUp", Random.Range (10, 20));
	}

    void InitJewel()
    {
        SpawnJewelFunc(Random.Range(0, jewelSpawnPoints.Length));
        // The next jewel comes after a whole 5 to 12 seconds.
        Invoke("InitJewel", Random.Range(5, 13));
    }

	// Update is called once per frame
	void Update () {

	}

    void SpawnJewelFunc(int spawnPointIndex)
    {
        GameObject jewel = null;
        jewel = Instantiate(Resources.Load("Prefabs/Jewel"), jewelSpawnPoints[spawnPointIndex], Quaternion.identity) as GameObject;
        jewel.transform.SetParent(scrollingScript.backgroundPart[2].transform);
        // SetParent keeps the world position, so the spawn point is reapplied as a local position
        // inside the scrolling background part.
        jewel.transform.localPosition = jewelSpawnPoints[spawnPointIndex];
        jewel.transform.localScale = new Vector3(1f, 1f, 1f);
        // The jewel is removed after 15 s whether or not it was collected.
        Destroy(jewel, 15);
    }

	void SpawnPowerupFunc(int spawnPointIndex, int powerUpType){

		if (powerUpType == 1) {
			GameObject powerUp = null;
			powerUp = Instantiate (Resources.Load ("Prefabs/PowerUps/Powerup_Invisible"), powerUpSpawnPoints [spawnPointIndex], Quaternion.identity) as GameObject;
			powerUp.transform.SetParent (scrollingScript.backgroundPart [2].transform);
			powerUp.transform.localPosition = powerUpSpawnPoints [spawnPointIndex];
			powerUp.transform.localScale = new Vector3 (0.5f, 0.7f, 1f);
			// The power-up is removed after 12 s whether or not it was picked up.
			Destroy (powerUp, 12f);
		}
	}
	/// <summary>
	/// Obstacles get no timed Destroy here and stay under the background part they were parented
	/// to.
	/// </summary>
	void SpawnObstacleFunc(int spawnPointIndex, int obstacleType){
		if (obstacleType == 1) {
			GameObject obstacle=null;
			obstacle = Instantiate (Resources.Load ("Prefabs/Obstacles/Obstacle1"), obstacleSpawnPoints [spawnPointIndex], Quaternion.identity) as GameObject;
			obstacle.transform.SetParent (scrollingScript.backgroundPart [2].transform);
			obstacle.transform.localPosition = obstacleSpawnPoints [spawnPointIndex];
			obstacle.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		if (obstacleType == 2) {
			GameObject obstacle=null;
			obstacle = Instantiate (Resources.Load ("Prefabs/Obstacles/Obstacle2"), obstacleSpawnPoints [spawnPointIndex], Quaternion.identity) as GameObject;
			obstacle.transform.SetParent (scrollingScript.backgroundPart [2].transform);
			obstacle.transform.localPosition = obstacleSpawnPoints [spawnPointIndex];
			obstacle.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}

	}
	
	void SpawnEnemyFunc(int spawnPointIndex, int enemyType, int velocityIndex){

		if (enemyType == 1) {
			GameObject enemy=null;
			enemy = Instantiate (Resources.Load ("Prefabs/Enemies/EnemyCar1"), enemySpawnPoints [spawnPointIndex], Quaternion.identity) as GameObject;
			// Enemies are parented to the panel, not to a background part, so they do not move
			// with the scrolling. The tag lookup runs on each spawn.
			enemy.transform.SetParent (GameObject.FindGameObjectWithTag ("GamePlayPanel").transform);
			enemy.transform.localPosition = enemySpawnPoints [spawnPointIndex];
			enemy.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if (enemyType == 2) {
			GameObject enemy=null;
			enemy = Instantiate (Resources.Load ("Prefabs/Enemies/EnemyCar2"), enemySpawnPoints [spawnPointIndex], Quaternion.identity) as GameObject;
			enemy.transform.SetParent (GameObject.FindGameObjectWithTag ("GamePlayPanel").transform);
			enemy.transform.localPosition = enemySpawnPoints [spawnPointIndex];
			enemy.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if (enemyType == 3) {
			GameObject enemy=null;
			enemy = Instantiate (Resources.Load ("Prefabs/Enemies/EnemyCar3"), enemySpawnPoints [spawnPointIndex], Quaternion.identity) as GameObject;
			enemy.transform.SetParent (GameObject.FindGameObjectWithTag ("GamePlayPanel").transform);
			enemy.transform.localPosition = enemySpawnPoints [spawnPointIndex];
			enemy.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		
	}
}
