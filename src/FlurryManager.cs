/*
 * Keeps its object across scene loads. On Start it calls the static Builder method of a Java SDK
 * class through the Android bridge, passing a key string.
 */
using UnityEngine;

public class FlurryManager : MonoBehaviour {

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass flurry = new AndroidJavaClass("com.flurry.android.FlurryAgent");
        flurry.CallStatic("Builder", "YOUR_FLURRY_API_KEY");
    }
}
