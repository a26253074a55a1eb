/*
 * Builds and recycles a row of environment patches. On the start click, SpawnOnInitialize resets
 * the difficulty table and counters, spawns the sheep and InitialSpawnCount patches, and arms the
 * first patch's trigger. Each trigger calls ProgressSpawning, which arms the next patch. Once half
 * the initial count has been passed, it destroys that many old patches and spawns the same number
 * ahead. Every spawn draws a 1-based bracket from the cumulative percentages in DifficultyChance
 * and may then shift those percentages toward harder brackets.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One difficulty bracket, where chance is its percent share of picks. Once chance reaches cap,
/// hasReachedCap makes the bracket shed share on each shift, and the next inactive bracket is
/// switched on.
/// </summary>
[System.Serializable]
public class DifficultyChanceType
{
    public float chance = 0;
    public float cap;

    public bool hasReachedCap=false;
    public bool isActive=false;
}
public class EnvironmentSpawnManager : MonoBehaviour
{
    public List<EnvironmentPrefabDiffBracket> EnvironmnetPatchPrefabs;
    public Transform sheep;
    public Transform enviroment;

    [Header("Runtime")]
    public EnvironmentPatch lastSpawnedPatch;
    public int currentPatchCount;
    bool hasAlreadySpawned = false;

    [Header("Difficulty Control")]
    public float difficultyShiftChance = 0f;
    public float difficultyShiftAmount = 0f;

    public int enviromentsCompleted;
    /// <summary>
    /// Index into patches of the patch whose trigger is armed. ProgressSpawning advances it and
    /// pulls it back after trimming.
    /// </summary>
    int envirosPassed = 0;



    public float PatchLength=48;
    public int InitialSpawnCount = 2;
    public List<DifficultyChanceType> DifficultyChance;

    List<EnvironmentPatch> patches = new List<EnvironmentPatch>();
    List<DifficultyChanceType> DifSavedForReset = new List<DifficultyChanceType>();


    private void OnEnable()
    {
       UIManager.OnStartClicked += SpawnOnInitialize;
    }
    private void OnDisable()
    {
        UIManager.OnStartClicked -= SpawnOnInitialize;
    }

    /// <summary>
    /// Puts all 100 percent in the first of four brackets, so the opening patches come from bracket
    /// 1 until shifts begin.
    /// </summary>
    void ResetDifficulty()
    {
        DifficultyChance.Clear();
        for (int i = 0; i < 4; i++)
        {
            DifficultyChanceType d;
            if (i == 0)
            {
                d = new DifficultyChanceType { chance = 100f, cap = 100f, isActive = true,hasReachedCap = false };
            }
            else
            {
                d = new DifficultyChanceType { chance = 0f, cap = 100f, isActive = false, hasReachedCap = false};
            }
            DifficultyChance.Add(d);
        }
    }




    void SpawnOnInitialize()
    {
        if (GameManager.instance.isContinued)
        {
            GameManager.instance.DestroyAllAssets();
        }
        ResetDifficulty();
        patches.Clear();
        currentPatchCount = 0;
        envirosPassed = 0;
        enviromentsCompleted = 0;
        Instantiate(sheep, enviroment);
        SpawnLoop(InitialSpawnCount);
        // Only the first patch's trigger starts running, and ProgressSpawning hands it on one
        // patch at a time.
        patches[0].myProxyTrigger.isRunning = true;
    }

    void SpawnLoop(int loopCount)
    {
        
        int index;

        if (lastSpawnedPatch == null)
        {
            index = -1;
        }
        else
        {
            index = lastSpawnedPatch.spawnerArrayIndex;
        }

        for (int i = 0; i < loopCount; i++)
        {
            int difficulty = GetDifficultyBracket();
            ShiftDiffChances();
            // difficulty is 1-based, so EnvironmnetPatchPrefabs needs one entry per bracket in
            // DifficultyChance.
            int spawnerIndex=  Random.Range(0, EnvironmnetPatchPrefabs[difficulty - 1].environList.Count);
            // Rerolls so the same prefab is not spawned twice in a row, unless the bracket holds a
            // single prefab. On the very first spawn index is -1, so lastSpawnedPatch is not read.
            while (spawnerIndex == index && difficulty == (int)lastSpawnedPatch.myDiffRating && EnvironmnetPatchPrefabs[difficulty - 1].environList.Count > 1)
            {
                spawnerIndex = Random.Range(0, EnvironmnetPatchPrefabs[difficulty - 1].environList.Count);
            }
            index = spawnerIndex;
            lastSpawnedPatch = Instantiate(EnvironmnetPatchPrefabs[difficulty - 1].environList[index]);
            lastSpawnedPatch.OnSpawn();
            lastSpawnedPatch.spawnerArrayIndex = index;
            patches.Add(lastSpawnedPatch);
            currentPatchCount++;
        }
    }

    private int GetDifficultyBracket()
    {
        // Range(1, 10000) yields 1 to 9999, and integer division turns that into 0 to 99. With
        // chances 70, 30, 0, 0 and a roll of 85, only the first running total (70) is below the
        // roll, so bracket 2 is returned.
        int rnd = UnityEngine.Random.Range(1, 10000);
        float chance = rnd / 100;
        int difficulity = 1;
        float chanceCount = 0;
        for (int i = 0; i < DifficultyChance.Count; i++)
        {

            chanceCount += DifficultyChance[i].chance;
            if (chance > chanceCount)
            {
                difficulity++;
            }            
        }
        // Keeps the result a valid bracket when the roll is above the sum of all chances.
        if(difficulity > DifficultyChance.Count)
        {
            difficulity = DifficultyChance.Count;
        }
        return difficulity;

    }

    void ShiftDiffChances()
    {
        int rnd = Random.Range(1, 10000);
        float chance = rnd / 100;
        // A shift happens when the 0 to 99 roll is below difficultyShiftChance, so a value of 25
        // gives roughly one shift per four spawns.
        if(chance < difficultyShiftChance)
        {
           
            for(int i = 0; i < DifficultyChance.Count; i++)
            {
                if (DifficultyChance[i].chance >= DifficultyChance[i].cap)
                {
                    DifficultyChance[i].hasReachedCap = true;
                    bool canActivate = false;
                    // Switches on only the first inactive bracket at or after i.
                    for (int j = i; j < DifficultyChance.Count; j++)
                    {                       
                        if (!DifficultyChance[j].isActive && !canActivate)
                        {
                            DifficultyChance[j].isActive = true;
                            canActivate = true;
                        }
                    }
                }

             
                // Example with difficultyShiftAmount 10 from the reset table: bracket 1 hits its
                // cap of 100 and activates bracket 2, then drops to 90. In the same pass, bracket
                // 2 rises to 10.
                if (DifficultyChance[i].hasReachedCap)
                {            
                    DifficultyChance[i].chance -= difficultyShiftAmount;       
                }
                else if(!DifficultyChance[i].hasReachedCap && DifficultyChance[i].isActive)
                {
                    DifficultyChance[i].chance += difficultyShiftAmount;
                }

                // A bracket drained to zero is clamped there and switched off.
                if(DifficultyChance[i].chance <= 0)
                {
                    DifficultyChance[i].chance = 0;
                    DifficultyChance[i].isActive = false;
                }


            }
        }
    }

    public void ProgressSpawning()
    {
        // Disarms the current patch's trigger and arms the next one, so patches must already hold
        // envirosPassed + 1 entries.
        patches[envirosPassed].myProxyTrigger.isRunning = false;
        enviromentsCompleted++;
        envirosPassed++;
        patches[envirosPassed].myProxyTrigger.isRunning = true;
       
        // This is integer division, so InitialSpawnCount 2 or 3 gives 1. With 2, each pass
        // destroys the oldest patch, moves envirosPassed back to 0 and spawns one more, which
        // keeps two patches alive.
        float half = InitialSpawnCount / 2;
        if(envirosPassed >= half)
        {
            for(int i = 0; i < half; i++)
            {
                Destroy(patches[i].gameObject);
            }

            for(int i = 0; i < half; i++)
            {
                patches.RemoveAt(0);
            }
            envirosPassed -= (int)half;

            SpawnLoop((int)half);
        }
        
       
    }

}
