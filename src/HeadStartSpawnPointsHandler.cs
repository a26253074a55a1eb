/*
 * Holds the destinations a head-start move picks from at random.
 */
using UnityEngine;

public class HeadStartSpawnPointsHandler : MonoBehaviour
{
    public Transform[] SpawnPoints;
}
