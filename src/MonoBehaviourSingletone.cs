using UnityEngine;
/// <summary>
/// Class which made behaviour of others classes singleton
/// </summary>
public class MonoBehaviourSingletone<T> : MonoBehaviour where
    T : MonoBehaviour
{
    protected static T _instance;
    protected static Transform _cachedTransform;
    /// <summary>
    /// Return the instance of the unstance
    /// </summary>
    public static T Instance
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed instance as null, so the
            // instance is looked up again.
            if (_instance == null)
            {
                CacheItSelf();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Return the transform
    /// </summary>
    public static Transform CachedTransform
    {
        get
        {
            if (_instance == null)
            {
                CacheItSelf();
            }
            return _cachedTransform;
        }
    }

    /// <summary>
    /// Stores this object as the instance and caches its transform
    /// </summary>
    public virtual void Awake()
    {
        // Static fields exist separately for each T. The last object of a type to wake overwrites
        // the instance, and earlier ones stay alive.
        _instance = GetComponent<T>();
        _cachedTransform = transform;
    }

    /// <summary>
    /// Cached instance of the selected class
    /// </summary>
    protected static void CacheItSelf()
    {
        if (_instance == null)
        {
            // Finds an active object of type T. The instance stays null when none exists.
            _instance = FindObjectOfType(typeof(T)) as T;
            if (_instance != null)
            {
                _cachedTransform = _instance.transform;
            }
        }
        if (_cachedTransform == null && _instance != null)
        {
            _cachedTransform = _instance.transform;
        }
    }
}
