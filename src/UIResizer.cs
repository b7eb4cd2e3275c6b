/*
 * Persists across scenes and compares the screen size with the last recorded size every frame. On
 * a change it raises UIResize so that subscribed layouts recompute, then records the new size.
 */
using UnityEngine;

public class UIResizer : MonoBehaviour
{
    private Rect res = new Rect();
    public delegate void UIChanges();
    public static event UIChanges UIResize;

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
        res.width = Screen.width;
        res.height = Screen.height;
    }

    private void Update()
    {
        if (res.width != Screen.width || res.height != Screen.height)
        {
            // The event is null when nothing has subscribed.
            if (UIResize != null)
                UIResize();

            res.width = Screen.width;
            res.height = Screen.height;
        }
    }
}
