/*
 * Pairs a bracket name with a list of environment patches, serializable so it can be edited in the
 * Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct EnvironmentPrefabDiffBracket
{
    public string bracketName;
    public List<EnvironmentPatch> environList;
}
