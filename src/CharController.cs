/*
 * Holds the player's state and HUD. Start finds the UI objects by name, sets them up and plays a
 * typewriter intro. Each frame Update clamps health to 0-100, mirrors it on the slider, and
 * freezes time with the game-over image once health reaches zero. Triggers tagged Hide set _hide,
 * which EnemySight reads. Triggers tagged Mush show a collect button whose CollectMushrooms
 * handler arms collectMush, so the next OnTriggerStay starts Collect, which adds one mushroom
 * after a two-second crouch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class CharController : MonoBehaviour {

    public Animator _anim;
    public NavMeshAgent _agent;

    public bool _hide;

    public Slider _slider;
    public Image _gameOver;
    public Text _mushCounter;
    public Text _findMush;
    public Button _collectMushrooms;
    public GameObject _pausePanel;
    public Image _startPanel;
    public Text startText;

    public int _health;
    public int _mushRes;


    private bool collectMush;

    public string introText;
    private char[] introArr;

    void Start () {
        _anim = GetComponent<Animator>();
        _agent = GetComponent<NavMeshAgent>();

        _slider.value = _health;

        _gameOver = GameObject.Find("gameOver").GetComponent<Image>();
        _gameOver.gameObject.SetActive(false);
        _mushCounter = GameObject.Find("mushCounter").GetComponent<Text>();
        _findMush = GameObject.Find("findMush").GetComponent<Text>();
        _findMush.gameObject.SetActive(false);
        _collectMushrooms = GameObject.Find("collectMushrooms").GetComponent<Button>();
        _collectMushrooms.gameObject.SetActive(false);
        _pausePanel = GameObject.Find("pausePanel");
        _pausePanel.SetActive(false);
        _startPanel = GameObject.Find("startPanel").GetComponent<Image>();
        _startPanel.gameObject.SetActive(true);
        startText = _startPanel.GetComponentInChildren<Text>();

        StartCoroutine(Intro());

    }
	
	void Update () {
		// This check runs before the clamp, so health pushed below zero by damage still triggers
		// game over in the same frame.
		if(_health <= 0)
        {
            Time.timeScale = 0;
            _gameOver.gameObject.SetActive(true);
        }

        _health = Mathf.Clamp(_health, 0, 100);

        _slider.value = _health;
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Hide"))
            _hide = true;
        if (collision.CompareTag("Mush"))
        {
            _findMush.gameObject.SetActive(true);
            _collectMushrooms.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Collect clears collectMush before its first yield, so one button press starts a single
    /// Collect even though OnTriggerStay fires every physics step.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if(collectMush)
        {
            StartCoroutine(Collect(other));
        }
    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.CompareTag("Hide"))
            _hide = false;
        if (collision.CompareTag("Mush"))
        {
            _findMush.gameObject.SetActive(false);
            _collectMushrooms.gameObject.SetActive(false);
            collectMush = false;
        }
    }

    public void MainMenu()
    {
        Time.timeScale = 1;
        // Time.timeScale is global, so it is reset here; otherwise a 0 set by pause or game over
        // would carry into the loaded scene.
        SceneManager.LoadScene(1);
    }

    public void CollectMushrooms()
    {
        collectMush = true;
    }

    public IEnumerator Collect(Collider other)
    {
        collectMush = false;
        transform.LookAt(other.transform);
        yield return new WaitForSeconds(1);
        _collectMushrooms.interactable = false;
        _anim.SetBool("Crouch", true);
        yield return new WaitForSeconds(1);
        _mushRes++;
        _mushCounter.text = _mushRes.ToString();
        _collectMushrooms.interactable = true;
        _anim.SetBool("Crouch", false);
    }

    public void Pause()
    {
        _pausePanel.SetActive(!_pausePanel.activeSelf);
        if (_pausePanel.activeSelf)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

    public IEnumerator Intro()
    {
        // Shows one more character every 0.1 seconds, so a 30-character introText takes 3 seconds
        // to appear.
        introArr = new char[introText.Length];

        for(int i = 0; i < introText.Length;i++)
        {
            introArr[i] = introText[i];
            startText.text = new string(introArr);
            yield return new WaitForSeconds(0.1f);
        }
        // Alpha drops by 0.001 per frame, not scaled by time, so a fade from full opacity takes
        // 1000 frames, about 17 s at 60 fps.
        while(_startPanel.color.a > 0)
        {
            startText.color -= new Color(0, 0, 0, 0.001f);
            _startPanel.color -= new Color(0, 0, 0, 0.001f);
            yield return null;
        }

        _startPanel.gameObject.SetActive(false);
    }
}
