/*
 * Controls a boss that moves around its start point and plays a random clip from its EnemyScript's
 * awake array every soundFreq seconds. It also spawns a minion about once a second. Update picks
 * the behaviour from stage, and Intro moves straight to stage 2. Die spawns particles and loads
 * the Win scene.
 */
using UnityEngine;

public class WitchScript : MonoBehaviour {

	HealthScript Hp;

	public float StartPosy;
	float StartPosx;
	float nowx;
	float nowy;
	bool noiseOnce = true;
	public AudioClip[] noises;
	public float soundFreq = 2;
	float time;
	float enemyFreq = 1;
	float spawnAmount = 4;

	bool SpawnOnce;
	float SpawnTime;
	bool maySpawn;

	public Transform Goblin;
	public Transform SpookySkeleton;
	public Transform Duck;

	public Transform DeathParticles;

	Transform newEnemy;

	int spawnWhat;

	GameObject DoshPool;

	public int stage;

	void Start () {
		DoshPool = GameObject.FindGameObjectWithTag ("Dosh");
		noises = GetComponent<EnemyScript> ().awake;
		StartPosx = transform.position.x;
		StartPosy = transform.position.y;
		Hp = GetComponent<HealthScript> ();
	}
	
	void Update () {
		if (stage == 0) {
			Intro ();
		}
		if (stage == 1) {
			StaticFly ();
			MakeNoise ();
		}
		if (stage == 2) {
			StaticFly ();
			MakeNoise();
			SpawnEnemies ();
		}
	}

	void Intro (){
		stage = 2;
	}

	void StaticFly(){
		// The integer overload of Random.Range leaves out its maximum, so the x factor is always
		// 1. That gives x a swing of ±2 at rate t and y a swing of ±3 at rate 3t.
		nowy = Time.time*3;
		nowx = Time.time*Random.Range(1,2);
		transform.position = new Vector3 (2 * Mathf.Sin(nowx) + StartPosx, 3 * Mathf.Sin (nowy) + StartPosy, transform.position.z);
	}

	void MakeNoise (){
		if(noiseOnce){
			time = Time.time;
			noiseOnce = false;
		}

		if(time+soundFreq < Time.time){
			GetComponent<AudioSource> ().PlayOneShot (noises [Random.Range (0, noises.Length)]);
			noiseOnce = true;
		}
	}

	void SpawnEnemies(){
		// SpawnOnce starts false, so the first wait measures from SpawnTime 0 and the first spawn
		// comes once Time.time passes 1.
		if(SpawnOnce){
			SpawnTime = Time.time;
			SpawnOnce = false;
		}

		if(SpawnTime+enemyFreq < Time.time){
			maySpawn = true;
		}

		if(maySpawn){
			// The value runs from 0 to 4: 0 spawns a skeleton, 1 a duck, and 2 to 4 a goblin, so
			// goblins come three times in five.
			spawnWhat = Random.Range (0, 5);
			if(spawnWhat == 0){
				newEnemy = Instantiate(SpookySkeleton);
			}else if(spawnWhat == 1){
				newEnemy = Instantiate(Duck);
			}else{
				newEnemy = Instantiate(Goblin);
			}			

			newEnemy.position = transform.position;
			SpawnOnce = true;
			maySpawn = false;
		}
	}

	public void Die(){
		Transform particles;
		particles = Instantiate (DeathParticles);
		particles.position = transform.position;

		Application.LoadLevel ("Win");
	}

	public void Damage(){
		DoshPool.GetComponent<DoshPoolScript> ().GetDosh (transform.position, 1);
	}
}
