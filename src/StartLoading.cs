/*
 * Splash screen. It pulses the loading label, waits three seconds, then fades the background and
 * label out together and loads scene index 1. ResizeUI is subscribed to UIResizer.UIResize while
 * enabled and keeps the label at a quarter of the screen width and an eighth of its height.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartLoading : MonoBehaviour
{      
    /// <summary>
    /// Animated loading text
    /// </summary>
    public Text loadingText;
    /// <summary>
    /// Background which create fade effect to Uninntialized sceen
    /// </summary>
    public Image backGround;
    /// <summary>
    /// Animation speed
    /// </summary>
    [Range(0.001f, 0.01f)]
    public float animSpeed;
    /// <summary>
    /// Animation direction
    /// </summary>
    private bool scaleUp;

    void Start()
    {
        ResizeUI();
        StartCoroutine(Load());
    }

    private void OnEnable()
    {
        UIResizer.UIResize += ResizeUI;
    }

    private void OnDisable()
    {
        UIResizer.UIResize -= ResizeUI;
    }
    private void Update()
    {
        // scaleUp starts false, so the label shrinks below 1, then grows until it reaches 1.2, by
        // animSpeed per frame.
        if (scaleUp && loadingText.rectTransform.localScale.x < 1.2f)
        {
            loadingText.rectTransform.localScale += new Vector3(animSpeed, animSpeed);
        }
        else
        {
            scaleUp = false;
            loadingText.rectTransform.localScale -= new Vector3(animSpeed, animSpeed);
            if (loadingText.rectTransform.localScale.x < 1f)
            {
                scaleUp = true;
            }
        }
    }
    /// <summary>
    /// Resize loading text
    /// </summary>
    private void ResizeUI()
    {
        loadingText.rectTransform.sizeDelta = new Vector2((Screen.width/4), (Screen.height/8));
    }

    /// <summary>
    /// Load Menu Scene 
    /// </summary>
    IEnumerator Load()
    {
        // Waits until Unity has counted the first frame.
        while (Time.frameCount <1)
        {
            yield return null;
        }
        // This wait uses scaled time.
        yield return new WaitForSeconds(3);
        // Both alphas drop by 0.01 per frame, so a fully opaque background fades in about 99
        // frames.
        while (backGround.color.a > 0.01f)
        {
            backGround.color -= new Color(0f, 0f, 0f, 0.01f);
            loadingText.color -= new Color(0f, 0f, 0f, 0.01f);
           
            yield return null;
        }

        SceneManager.LoadScene(1);
    }
}
