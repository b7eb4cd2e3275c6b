/*
 * Keeps its object across scene loads and, on Start, passes the current Android activity to the
 * static init method of a Java ads SDK class.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass adsSdk = new AndroidJavaClass("ru.system7a.sdk.MobileAdsSdk");
        adsSdk.CallStatic("init", activity);
    }
}
