/*
 * Builds a level at Start from the text file Maps/map.txt under the data path. Each line is a row
 * and each character a column, one world unit apart. The letters X, G, P and D instantiate the
 * block, goblin spawner, player and doom prefabs at that cell.
 */
using System;
using System.IO;
using UnityEngine;

public class MapGenerateScript : MonoBehaviour
{
    public Transform blockPrefab;
    public Transform goblinSpawnerPrefab;
    public Transform playerPrefab;
    public Transform doomPrefab;

    private int x;
    private int y;

	// Use this for initialization
	void Start ()
    {
        loadMap();	
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
    void loadMap()
    {
        string map = File.ReadAllText(Application.dataPath + "/Maps/map.txt");
        print(Application.dataPath + "/Maps/map.txt");

        // Rows go downward: the first line sits at y = 0 and the second at y = -1, and blank lines
        // still use up a row.
        y = 0;
        foreach (string row in map.Split('\n'))
        {
            x = 0;
            // Trim drops a trailing carriage return but also leading spaces, which shifts that
            // row's columns left; any other character still advances x and leaves an empty cell.
            foreach (char block in row.Trim())
            {
                if (block.Equals('X'))
                {
                    Transform blockInstance;
                    blockInstance = Instantiate(blockPrefab);
                    blockInstance.position = new Vector3(x, y, 0);
                }
                if (block.Equals('G'))
                {
                    Transform goblinSpawnerInstance;
                    goblinSpawnerInstance = Instantiate(goblinSpawnerPrefab);
                    goblinSpawnerInstance.GetComponent<SpawnContinuous>().spawnAmount = 1;
                    goblinSpawnerInstance.position = new Vector3(x, y, 0);
                }
                if (block.Equals('P'))
                {
                    Transform playerInstance;
                    playerInstance = Instantiate(playerPrefab);
                    playerInstance.position = new Vector3(x, y, 0);
                }
                if (block.Equals('D'))
                {
                    Transform doomInstance;
                    doomInstance = Instantiate(doomPrefab);
                    doomInstance.position = new Vector3(x, y, 0);
                }
                x++;
            }

            y--;
        }
    }
}
