using UnityEngine;

/// <summary>
/// Adds nothing of its own; pooling behaviour comes from ObjectPoolBase.
/// </summary>
public class ObstaclePool : ObjectPoolBase
{
    #region Variables
    #endregion Variables
    #region Members
    #endregion Members

}
