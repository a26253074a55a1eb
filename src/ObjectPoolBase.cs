/*
 * Keeps pooled objects in one list and their in-use flags in a parallel list at the same indices;
 * SetUpPool and InitPool are empty hooks for subclasses to override.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolBase : MonoBehaviour
{
    #region Variables
    [Header("Pool Base")]
    public float totalObjectsToPool;
    public Transform parentObj;
    public List<GameObject> pooledObjects = new List<GameObject>();
    public List<bool> pooledObjectsUsage = new List<bool>();
    #endregion Variables

    #region Memebers
    public virtual void SetUpPool()
    {

    }
    public virtual void InitPool()
    {

    }
    /// <summary>
    /// Reparents the object under parentObj and marks its slot free; the index must be valid in
    /// both lists.
    /// </summary>
    public void ReleasePooledObj(int index)
    {
        pooledObjects[index].transform.SetParent(parentObj);
        pooledObjectsUsage[index] = false;
    }
    public void ChoosePooledObj(int index)
    {
        pooledObjectsUsage[index] = true;
    }
    public bool IsIndexTaken(int next)
    {
        if (pooledObjectsUsage[next] == true)
        {
            return true;
        }
        return false;
    }
    #endregion Members
}
