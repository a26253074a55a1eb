/*
 * Spawns a random grass patch prefab on a 4-by-4 grid under this object every 5 seconds, starting
 * after 3 seconds, until CancelGrassSpawn is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrassSpawner : MonoBehaviour {

    public float distanceDiff;

    public float posLimitinAxis;

    private int randPositionValueX;
    private int randPositionValueZ;

    private int oldRandPositionValueX;
    private int oldRandPositionValueZ;


    public List<GameObject> grassPatches = new List<GameObject>();

    void Start () {
        InvokeRepeating("SpawnGrass",3,5);

    }

    private void SpawnGrass()
    {
        // Integer Random.Range excludes 4, so grassPatches needs at least four entries.
        int grassIndex = Random.Range(0,4);
        FindRandPosValues();
        // Grid index 0 to 3 counts down from posLimitinAxis; with limit 3 and step 2 the positions
        // are 3, 1, -1, -3.
        float t_posx = posLimitinAxis - distanceDiff * randPositionValueX;
        float t_posz = posLimitinAxis - distanceDiff * randPositionValueZ;
        GameObject newGrass =Instantiate(grassPatches[grassIndex], new Vector3(t_posx,1, t_posz), Quaternion.identity);
        SoundManager.instance.PlaySound("GrassGrows");
        newGrass.transform.parent = gameObject.transform;
        // Overwrites the world position with the same numbers as a local one, so the grid is
        // relative to this spawner.
        newGrass.transform.localPosition = new Vector3(t_posx, 1, t_posz);
    }


    void FindRandPosValues()
    {
        randPositionValueX = Random.Range(0, 4);
        randPositionValueZ = Random.Range(0, 4);
        // Rerolls until both axes differ from the previous patch's, so consecutive patches never
        // share a row or a column.
        if (randPositionValueX!=oldRandPositionValueX && randPositionValueZ!=oldRandPositionValueZ )
        {
            oldRandPositionValueX = randPositionValueX;
            oldRandPositionValueZ = randPositionValueZ;
            return;
        }
        else
        {
            FindRandPosValues();
        }
       
    }
    public void CancelGrassSpawn()
    {
        CancelInvoke("SpawnGrass");
    }

}
