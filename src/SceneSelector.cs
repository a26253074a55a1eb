/*
 * Chooses between the Main and Main_Halloween scenes and loads the choice asynchronously. Offline,
 * it decides at once from whether Halloween was bought. Online, it waits for Unity Remote
 * Settings, copies comma-split string values into _RemoteSettings, then loads Halloween if the
 * first value is True or it was bought. HasCalledLoading ensures only one load is started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSelector : MonoBehaviour { 

    public RemoteDataType[] _RemoteSettings;

    public bool HasRecievedRemoteSettings;

    private bool HasCalledLoading;

    private string sceneTLoad;

    void Start () {
        RemoteSettings.Updated += GotRemoteSettings;
        // When online, or offline with a purchase value other than 0 or 1, neither branch runs and
        // loading waits for RemoteSettings.Updated.
        if (IsConnectionAvailable() == false && PreferenceManager.HasBoughtHalloween == 0) {
            HasCalledLoading = true;
            sceneTLoad = "Main";
            StartCoroutine(LoadYourAsyncScene());
        }
            
        else if (IsConnectionAvailable() == false && PreferenceManager.HasBoughtHalloween == 1) {
            HasCalledLoading = true;
            sceneTLoad = "Main_Halloween";
            StartCoroutine(LoadYourAsyncScene());
        }
           
    }

    /// <summary>
    /// Unsubscribes from the static event so a destroyed selector is not called back.
    /// </summary>
    void OnDestroy () {
        RemoteSettings.Updated -= GotRemoteSettings;
    }

    private void GotRemoteSettings() {
        HasRecievedRemoteSettings = true;
		for(int i=0; i < _RemoteSettings.Length; i++)
		{
			if(_RemoteSettings[i].isString)
			{
				// A missing key yields the default "Null"; a value such as "True,x" splits into
				// "True" and "x".
				_RemoteSettings[i].value = RemoteSettings.GetString(_RemoteSettings[i].Key, "Null").Split(',');
                       
			}
			else if(_RemoteSettings[i].isInt)
			{
				
			}
		}

        LoadScene();
    }


    private void LoadScene() 
    {
        if (!HasCalledLoading)
        {
            HasCalledLoading = true;
            // Needs _RemoteSettings[0] to be a string entry with at least one value.
            if (_RemoteSettings[0].value[0].Equals("True") || PreferenceManager.HasBoughtHalloween == 1)
            {
                sceneTLoad = "Main_Halloween";
                StartCoroutine(LoadYourAsyncScene());

            }
            else
            {
                sceneTLoad = "Main";
                StartCoroutine(LoadYourAsyncScene());
            }
        }
    }


    IEnumerator LoadYourAsyncScene()
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneTLoad);

        // Polls once per frame until the load finishes.
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
    public bool IsConnectionAvailable()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable )
        {
            return false;
        }
        return true;
    }
    



}
