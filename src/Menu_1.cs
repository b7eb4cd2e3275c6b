/*
 * Runs the main menu. It counts launches in PlayerPrefs, restores and saves the music volume
 * through a slider, and sizes the logo, three buttons and an options panel to the screen. The
 * options panel slides in and out through coroutines. optionsEnabled records which side the panel
 * rests on, and isWorked stops Options from starting a second slide while one is running. ResizeUI
 * puts the panel back at its closed position, and a click on this object outside the panel closes
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Menu_1 : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Buttons in menu
    /// </summary>
    public Button start, options, quit;

    /// <summary>
    /// Panel with options
    /// </summary>
    public Image optionPanel;

    /// <summary>
    /// Logo 
    /// </summary>
    public Image logo;
    public Slider musicLevel;
    public Text volumeText;
    /// <summary>
    /// Toggles for option panel (graphc, blur, mute)
    /// </summary>
    public Toggle graphic, blur, mute;

    /// <summary>
    /// Option panel status 
    /// </summary>
    public bool optionsEnabled;

    /// <summary>
    /// Status of coroutine for opening/hiding option panel
    /// </summary>
    public bool isWorked;

    /// <summary>
    /// Background music player
    /// </summary>
    public AudioSource musicPlayer;

    private void OnEnable()
    {
        UIResizer.UIResize += ResizeUI;
    }

    private void OnDisable()
    {
        UIResizer.UIResize -= ResizeUI;
    }

    void Start()
    {
        // GetInt returns 0 for a missing key, so the first launch stores 1. LoadGameScene reads
        // this count.
        PlayerPrefs.SetInt("StartsCount", (PlayerPrefs.GetInt("StartsCount") + 1));
        if (PlayerPrefs.GetInt("StartsCount") == 1)
            PlayerPrefs.SetFloat("MusicVolume", 0.33f);
        Debug.Log(PlayerPrefs.GetInt("StartsCount"));

        // Keeps the music player, and its music, alive through later scene loads.
        DontDestroyOnLoad(musicPlayer.gameObject);
        var volume = PlayerPrefs.GetFloat("MusicVolume");
        // The saved value is applied before the listener is added, so this assignment does not
        // write it back.
        musicLevel.value = volume;
        musicPlayer.volume = volume;

        // Every slider change sets the player volume and saves it to PlayerPrefs.
        musicLevel.onValueChanged.AddListener(delegate(float value)
        {
            musicPlayer.volume = value;
            PlayerPrefs.SetFloat("MusicVolume", musicLevel.value);
        });

        ResizeUI();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerCurrentRaycast.gameObject);
        // Any click that lands on something other than the panel image closes an open panel.
        if (!eventData.pointerCurrentRaycast.gameObject.Equals(optionPanel.gameObject))
        {
            if (optionsEnabled)
            {
                StartCoroutine(CloseOptions());
            }
        }
    }

    /// <summary>
    /// Resize buttons to same size, logo and position it is in scene 
    /// </summary>
    public void ResizeUI()
    {
        
        // The logo is offset by half its size, so its corner sits on the anchor point.
        logo.rectTransform.sizeDelta = new Vector2((Screen.width / 4), (Screen.height / 2));
        logo.rectTransform.anchoredPosition = new Vector2((logo.rectTransform.sizeDelta.x / 2), (-logo.rectTransform.sizeDelta.y / 2));
        start.GetComponent<RectTransform>().sizeDelta = new Vector2((Screen.width / 4), (Screen.height / 6));
        // All three buttons share the start button's size.
        options.GetComponent<RectTransform>().sizeDelta = quit.GetComponent<RectTransform>().sizeDelta = start.GetComponent<RectTransform>().sizeDelta;
        // The buttons stack downward one button height apart. On a 1200x600 screen they are
        // 300x100, at (150,250), (150,150) and (150,50).
        start.GetComponent<RectTransform>().anchoredPosition = new Vector2(start.GetComponent<RectTransform>().sizeDelta.x / 2, Screen.height / 2 -  start.GetComponent<RectTransform>().sizeDelta.y / 2);
        options.GetComponent<RectTransform>().anchoredPosition = start.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, options.GetComponent<RectTransform>().sizeDelta.y);
        quit.GetComponent<RectTransform>().anchoredPosition = options.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, quit.GetComponent<RectTransform>().sizeDelta.y);

        optionPanel.rectTransform.sizeDelta = new Vector2(Screen.width / 3, Screen.height);
        // x = +width/2 is the closed position where CloseOptions stops, and OpenOptions slides the
        // panel to -width/2.
        optionPanel.rectTransform.anchoredPosition = new Vector2((optionPanel.rectTransform.sizeDelta.x / 2), 0);

        musicLevel.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - optionPanel.rectTransform.sizeDelta.x*0.2f,
            optionPanel.rectTransform.sizeDelta.y/10);
        musicLevel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,optionPanel.rectTransform.sizeDelta.y/8);

        volumeText.rectTransform.sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - optionPanel.rectTransform.sizeDelta.x * 0.2f,
            optionPanel.rectTransform.sizeDelta.y / 12);
        // Places the volume label above the slider by its own height plus half the slider's
        // height.
        volumeText.rectTransform.anchoredPosition = musicLevel.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, volumeText.rectTransform.sizeDelta.y + musicLevel.GetComponent<RectTransform>().sizeDelta.y / 2);

        graphic.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - optionPanel.rectTransform.sizeDelta.x * 0.2f,
            optionPanel.rectTransform.sizeDelta.y / 10);
        graphic.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -optionPanel.rectTransform.sizeDelta.y / 8);

        blur.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - optionPanel.rectTransform.sizeDelta.x * 0.2f, 
            optionPanel.rectTransform.sizeDelta.y / 10);

        // Each toggle sits one toggle height below the one before it, starting an eighth of the
        // panel height below its centre.
        blur.GetComponent<RectTransform>().anchoredPosition = graphic.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, blur.GetComponent<RectTransform>().sizeDelta.y);

        mute.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - optionPanel.rectTransform.sizeDelta.x * 0.2f,
            optionPanel.rectTransform.sizeDelta.y / 10);
        mute.GetComponent<RectTransform>().anchoredPosition = blur.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, mute.GetComponent<RectTransform>().sizeDelta.y);

        Debug.Log("Resized Options");
        // Matches the panel that was just placed at its closed position.
        optionsEnabled = false;
    }
    /// <summary>
    /// Load game Scene
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene(2);
    }
    /// <summary>
    /// If coroutine not working, works class for show option panel or hide it
    /// </summary>
    public void Options()
    {
        // Neither branch runs while a slide is in progress, so presses during a slide are ignored.
        if (!optionsEnabled && !isWorked)
        {
            isWorked = true;
            StartCoroutine(OpenOptions());
        }
        else
        {
            if (optionsEnabled && !isWorked)
            {
                isWorked = true;
                StartCoroutine(CloseOptions());
            }
        }
    }
    /// <summary>
    /// Slide Animation for Option panel open
    /// </summary>
    IEnumerator OpenOptions()
    {
        // The panel moves 10 units per frame, so it can overshoot the target by up to 10. With a
        // width of 426 it starts at 213 and stops at -217 after 43 frames.
        while (optionPanel.rectTransform.anchoredPosition.x > -optionPanel.rectTransform.sizeDelta.x / 2)
        {
            optionPanel.rectTransform.anchoredPosition -= new Vector2(10,0);
            yield return null;
        }
        optionsEnabled = true;
        isWorked = false;
    }

    /// <summary>
    /// Slide Animation for Option panel hide
    /// </summary>
    IEnumerator CloseOptions()
    {
        while (optionPanel.rectTransform.anchoredPosition.x < optionPanel.rectTransform.sizeDelta.x / 2)
        {
            optionPanel.rectTransform.anchoredPosition += new Vector2(10, 0);
            yield return null;
        }
        // Clearing isWorked lets Options accept the next toggle.
        optionsEnabled = false;
        isWorked = false;
    }
    /// <summary>
    /// Exit func for quit game
    /// </summary>
    public void Quit()
    {
        Application.Quit();
    }
}
