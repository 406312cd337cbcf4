using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // Falls back to a scene search when Awake has not run yet; it may still be null,
                // which callers check.
                instance = FindObjectOfType(typeof(T)) as T;

                if (instance == null)
                    Debug.LogWarning("No instance of " + typeof(T).ToString());
            }
            return instance;
        }
    }

    public static bool HasInstance { get { return Instance != null; } }

    /// <summary>
    /// Override this for initialization - guaranteed to only run once
    /// no matter how many instances of this object exist in your scene.
    /// </summary>
    protected virtual void Init() { }

    void Awake()
    {
        // The first instance wins; a later duplicate object is destroyed, which is why
        // AudioManager can be spawned from a prefab without doubling.
        if (instance == null)
        {
            instance = this as T;
            if (instance != null) instance.Init();
        }
        else if (instance == (this as T)) instance.Init();
        else Destroy(gameObject);
    }

    protected virtual void OnDestroy()
    {
        if (instance == (this as T))
            instance = null;
    }

    void OnApplicationQuit()
    {
        // Cleared on quit so no access during shutdown revives a destroyed instance.
        instance = null;
    }
}
