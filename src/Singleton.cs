/*
 * Gives each subclass one lazily resolved instance: the first access searches the scene and adopts
 * a lone match, renaming its object after the type. If several exist, all are destroyed and a
 * fresh object is created.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                T[] objects = FindObjectsOfType<T>();

                if (objects.Length != 0)

                {
                    if (objects.Length == 1)

                    {
                        instance = objects[0];
                        // A scene-found instance is renamed but not marked to survive scene loads
                        // here.
                        instance.gameObject.name = typeof(T).Name;
                        return instance;
                    }
                    else
                    {
                        Debug.LogError("Class " + typeof(T).Name + " exists multiple times in violation of singleton pattern. Destroying all copies");
                        for (int i = 0; i < objects.Length; i++)
                        {
                            Destroy(objects[i].gameObject);
                        }
                    }
                }
                // Reached when none or several were found; the new object carries a T component
                // and persists across scene loads.
                var singleton = new GameObject(typeof(T).Name, typeof(T));
                instance = singleton.GetComponent<T>();
                DontDestroyOnLoad(singleton);
            }
            return instance;
        }

        set
        {
            // Setting null makes the next get search the scene again.
            instance = value;
        }
    }
}
