/*
 * Places a newly spawned environment patch in the spawn manager's row. Its proximity trigger calls
 * back into the manager so the next patch gets spawned.
 */
using UnityEngine;

public class EnvironmentPatch : MonoBehaviour
{
    public Constants.EnvironmentDifficultyRating myDiffRating;
    public ProximityTrigger myProxyTrigger;
    public int spawnerArrayIndex;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnSpawn()
    {
        transform.parent = ReferenceManager.instance.environmentSpawnManager.gameObject.transform;
        // SpawnLoop calls OnSpawn before it increments currentPatchCount. With PatchLength 48,
        // patches therefore land at x 0, -48 and -96.
        transform.position = new Vector3(ReferenceManager.instance.environmentSpawnManager.currentPatchCount * ReferenceManager.instance.environmentSpawnManager.PatchLength * -1, 0, 0);
        gameObject.SetActive(true);
    }

    public void OnReset()
    {

    }

    public void ProxyTrigger()
    {
        ReferenceManager.instance.environmentSpawnManager.ProgressSpawning();
    }
}
