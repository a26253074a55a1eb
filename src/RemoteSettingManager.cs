using UnityEngine;

/// <summary>
/// Reads the remote settings each time RemoteSettings.Updated is raised, then raises
/// OnRemoteSettings.
/// </summary>
public class RemoteSettingManager : MonoBehaviour
{
    public delegate void RemoteSettingsAction();
    public static event RemoteSettingsAction OnRemoteSettings;

    public RemoteDataType[] _RemoteSettings;

    public bool HasRecievedRemoteSettings;

    private void OnEnable()
    {
        RemoteSettings.Updated += GotRemoteSettings;
    }

    private void OnDisable()
    {
        RemoteSettings.Updated -= GotRemoteSettings;
    }

    private void GotRemoteSettings()
    {
        // As in SceneSelector: each string setting is split on commas, and a missing key gives
        // the single value "Null".
        for (int i = 0; i < _RemoteSettings.Length; i++)
        {
            if (_RemoteSettings[i].isString)
            {
                _RemoteSettings[i].value = RemoteSettings.GetString(_RemoteSettings[i].Key, "Null").Split(',');
            }
        }

        // The flag is set before the event, so listeners that check it see the settings as read.
        HasRecievedRemoteSettings = true;
        if (OnRemoteSettings != null)
        {
            OnRemoteSettings();
        }
    }
}
