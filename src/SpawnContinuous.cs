using UnityEngine;

/// <summary>
/// Makes spawnAmount copies of SpawnPrefab at the spawner each spawnFreq seconds; EnemyScript calls
/// Spawn every frame.
/// </summary>
public class SpawnContinuous : MonoBehaviour {

	public Transform SpawnPrefab;
	public int spawnAmount = 1;
	public float spawnFreq = 1;
	float spawnTime;

	public void Spawn () {
		if (spawnTime + spawnFreq < Time.time) {
			for (int i = 0; i < spawnAmount; i++) {
				Transform newGob = Instantiate (SpawnPrefab);
				newGob.position = transform.position;
			}
			spawnTime = Time.time;
		}
	}
}
