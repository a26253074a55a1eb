using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sheep mode's levels: each level spawns its platform, whose HurdleSpawner starts the
/// hazards, and after levelTime seconds the next level replaces it. Also picks the grid cells
/// where sheep and lava appear.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public delegate void LevelAction();
    public static event LevelAction OnLevelUpdate;

    public static LevelManager instance;

    public int level = 1;

    public List<GameObject> sheeps = new List<GameObject>();

    [Header("Level Settings")]
    public GameObject platformPrefab;

    public float levelTime = 30f;

    [Header("Grid")]
    public float distanceDiff;

    public float posLimitinAxis;

    private int randPositionValueX;
    private int randPositionValueZ;

    private int oldRandPositionValueX;
    private int oldRandPositionValueZ;

    private GameObject currentPlatform;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Without a platform prefab nothing is spawned and no hazards start, but the next level is
    /// still scheduled.
    /// </summary>
    public void SpawnPlatform()
    {
        if (platformPrefab != null)
        {
            // FindWithTag needs the same tags GameManager uses, spelled exactly as written.
            string environmentTag = Constants.IsArMode ? "AR_Environment" : "Enviroment";
            currentPlatform = Instantiate(platformPrefab, GameObject.FindWithTag(environmentTag).transform);
            // The platform's HurdleSpawner reads the level in its Start, so each platform spawns
            // the hazards of its own level, from the next frame on.
            StartCoroutine(StartHurdles(currentPlatform.GetComponent<HurdleSpawner>()));
        }
        Invoke("LevelUp", levelTime);
    }

    private void LevelUp()
    {
        level++;
        if (OnLevelUpdate != null)
        {
            OnLevelUpdate();
        }
        ReferenceManager.instance.uiManager.ShowLevelNumber(level);
        // The old platform goes with its hazards before the next level's platform arrives.
        if (currentPlatform != null)
        {
            Destroy(currentPlatform);
        }
        SpawnPlatform();
    }

    private IEnumerator StartHurdles(HurdleSpawner spawner)
    {
        yield return null;
        // A continue clears the track, this platform with it, in the same start.
        if (spawner != null)
        {
            spawner.StartSpawningHurdles();
        }
    }

    public void CancelLevelUpInvoke()
    {
        CancelInvoke("LevelUp");
    }

    public void EndGame()
    {
        CancelLevelUpInvoke();
    }

    public void SpawnSheep()
    {
        FindRandPosValues();
        GameManager.instance.SpawnSheep(FindRandValueX(), FindRandValueZ());
    }

    /// <summary>
    /// Picks a cell of the 4 by 4 grid whose row and column both differ from the previous pick, as
    /// GrassSpawner does.
    /// </summary>
    public void FindRandPosValues()
    {
        randPositionValueX = Random.Range(0, 4);
        randPositionValueZ = Random.Range(0, 4);
        if (randPositionValueX != oldRandPositionValueX && randPositionValueZ != oldRandPositionValueZ)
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

    /// <summary>
    /// Cell 0 sits at posLimitinAxis and each step moves distanceDiff inward; with a limit of 6 and
    /// a spacing of 4, cell 3 is at -6.
    /// </summary>
    public float FindRandValueX()
    {
        return posLimitinAxis - distanceDiff * randPositionValueX;
    }

    public float FindRandValueZ()
    {
        return posLimitinAxis - distanceDiff * randPositionValueZ;
    }
}
