/*
 * Spawns one random prefab from Stuff roughly every two seconds at the spawner's x, with an
 * integer y offset from -3 to 2. It turns off the spawn's Rigidbody2D gravity and sets its
 * PropScript.gravity to 40.
 */
using System;
using UnityEngine;

public class ShitSpawnBoss : MonoBehaviour
{
    public Transform[] Stuff;
    private bool maySpawn;
    private float spawnTime;
    private bool doOnce = true;
    private float spawnFreq = 2;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(doOnce)
        {
            maySpawn = true;
            spawnTime = Time.time;

            doOnce = false;
        }
        // After a spawn, doOnce makes the next Update restart the timer, so spawns come every two
        // seconds plus a frame; Stuff must not be empty.
        if(maySpawn && spawnTime + spawnFreq < Time.time)
        {
            print("new");
            Transform propInstance;
            propInstance = Instantiate(Stuff[UnityEngine.Random.Range(0, Stuff.Length)]);
            propInstance.position = new Vector3(transform.position.x, transform.position.y + UnityEngine.Random.Range(-3, 3), transform.position.z);
            propInstance.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            propInstance.gameObject.GetComponent<PropScript>().gravity = 40f;
            maySpawn = false;
            doOnce = true;


        }
	}
}
