using UnityEngine;

/// <summary>
/// A scene object holding the service references; ReferenceManager.OnReset reads them from
/// whichever UtilityRefrences object exists.
/// </summary>
public class UtilityRefrences : MonoBehaviour
{
    public AdsManager AdsManager;

    public GameCentreManager GameCentreManager;

    public IAPManager IAPManager;

    public RemoteSettingManager RemoteSettingsManager;

    public CameraShake _cameraShake;
}
