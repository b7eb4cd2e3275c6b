/*
 * Plays this scene's music, fills a loading bar while a label pulses, then loads scene index 3.
 * Start reuses an AudioSource found in the scene and picks one of two fill coroutines from the
 * launch count that Menu_1 stores in PlayerPrefs. ResizeUI is subscribed to UIResizer.UIResize
 * while the component is enabled, so the layout follows screen size changes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadGameScene : MonoBehaviour
{
    /// <summary>
    /// Animated loading text
    /// </summary>
    public Text loadingText;
    /// <summary>
    /// Load bar
    /// </summary>
    public Slider loadBar; 
    /// <summary>
    /// Animation speed
    /// </summary>
    [Range(0.001f, 0.01f)]
    public float animSpeed;  
    /// <summary>
    /// Background music
    /// </summary>
    public AudioClip clip; 
    /// <summary>
    /// Text output connection status
    /// </summary>
    public Image checkConnection;  
    /// <summary>
    /// Animation direction
    /// </summary>
    private bool scaleUp;    
    /// <summary>
    /// Background music player
    /// </summary>
    private AudioSource audioSource;

    private void Start()
    {
        checkConnection.gameObject.SetActive(false);
        // Reuses an AudioSource that already exists in the scene and swaps in this scene's clip.
        audioSource = FindObjectOfType(typeof(AudioSource)) as AudioSource;
        audioSource.clip = clip;
        audioSource.Play();

        ResizeUI();

        loadBar.value = 0;

        // Menu_1.Start stores 1 only on the first launch, so the first run gets the fixed-step
        // fill and later runs get the random fill.
        if (PlayerPrefs.GetInt("StartsCount") == 1)
            StartCoroutine(LoadProgress());
        else
            StartCoroutine(LoadProgressSecond());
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
        // scaleUp starts false, so the label first shrinks until its scale drops below 1, then
        // grows until it reaches 1.2. At animSpeed 0.005 each half of the pulse takes about 40
        // frames, and the speed depends on frame rate.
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
    /// Method for resizing loading bar
    /// </summary>
    public void ResizeUI()
    {
        // The bar is 80% of the screen width and a tenth of its height, raised by an eighth of the
        // height. Screen.height / 10 is integer division.
        loadBar.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width - Screen.width * 0.2f, (Screen.height / 10));
        loadBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,(Screen.height / 8));
        loadingText.rectTransform.sizeDelta = new Vector2((Screen.width / 4),(Screen.height / 8));
        // Lines up the label's left edge with the bar's left edge and puts it above the bar. On a
        // 1000x800 screen the bar is 800x80 at (0,100) and the label is 250x100, so the label goes
        // to (0-400+125, 100+120) = (-275, 220).
        loadingText.rectTransform.anchoredPosition = new Vector2(
            loadBar.GetComponent<RectTransform>().anchoredPosition.x - loadBar.GetComponent<RectTransform>().sizeDelta.x / 2 +
            loadingText.rectTransform.sizeDelta.x / 2,
            loadBar.GetComponent<RectTransform>().anchoredPosition.y + loadingText.rectTransform.sizeDelta.y * 1.2f);
    }
    /// <summary>
    /// Method for filling loading bar to 100 percent with a pause at 50 percent
    /// </summary>
    private IEnumerator LoadProgress()
    {
        loadBar.value += 5f;
        // A realtime wait ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(5f);
        // The loop yields only once, at 50, so the bar jumps from 5 to 50 and from 50 to 100
        // within single frames. Random.Range with int arguments excludes its maximum, so the pause
        // is 0 or 1 second.
        while (loadBar.value < 100)
        {
            loadBar.value += 5f;
            if (loadBar.value == 50)
                yield return new WaitForSecondsRealtime(Random.Range(0, 2));
        }
        SceneManager.LoadScene(3);
    }

    /// <summary>
    /// Method for loading bar to 100 percent
    /// </summary>
    private IEnumerator LoadProgressSecond()
    {

        while (loadBar.value < 100)
        {
            // Each step adds 0 to 9 and then waits 0 or 1 second. At about 4.5 per step on
            // average, it takes roughly 23 steps to reach 100.
            loadBar.value += Random.Range(0, 10);
            yield return new WaitForSecondsRealtime(Random.Range(0, 2));
        }

        SceneManager.LoadScene(3);

    }

    /// <summary>
    ///  Makes object false 
    /// </summary>
    public void DisableCheckConnect()
    {
        checkConnection.gameObject.SetActive(false);
    }

}
