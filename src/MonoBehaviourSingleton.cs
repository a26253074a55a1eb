/*
 * On first access, finds the scene's instance of T and logs an error if there are several; if
 * there is none, it creates a hidden, unsaved GameObject with a new T.
 */
using UnityEngine;
public class MonoBehaviourSingleton<T> : MonoBehaviour where T : Component
{
	private static T _instance;
	public static T Instance {
		get {
			if (_instance == null) {
				T[] objs = FindObjectsOfType<T> ();
				if (objs.Length > 0) {
					_instance = objs [0];
				}
				if (objs.Length > 1) {
					Debug.LogError ("There is more than one " + typeof(T).Name + " in the scene.");
				}
				if (_instance == null) {
					GameObject obj = new GameObject ();
					obj.hideFlags = HideFlags.HideAndDontSave;
					_instance = obj.AddComponent<T> ();
				}
			}
			return _instance;
		}
	}
}
