using UnityEngine;

/// <summary>
/// Adds nothing of its own; pooling behaviour comes from ConstantObjectPool.
/// </summary>
public class ObstaclePool : ConstantObjectPool
{
    #region Variables
    #endregion Variables
    #region Members
    #endregion Members

}
