/*
 * Shows the end-of-level panel once the collected pony count equals PonyGenerator's count on the
 * same object. It freezes time, and RestartLevel resets the static counters before reloading scene
 * 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Created the restart menu, show score how many
/// pony in collected and restart
/// </summary>
public class Restart : MonoBehaviour
{
    public GameObject restartPanel;
    public Text score;
    private int ponyNums;
    private void Start()
    {
        restartPanel.SetActive(false);
        ponyNums = GetComponent<PonyGenerator>().ponyNumbers;

    }
    private void Update()
    {
        // The check is an equality test, so a ponyNumbers of 0 shows the panel on the first frame.
        if (UIData.ponyCount == ponyNums)
        {
            restartPanel.SetActive(true);
            score.text = "Time: " + UIData.time + " sec. \n" +
                "Bonuses: " + UIData.bonuses;
            Time.timeScale = 0f;
        }
    }

    public void RestartLevel()
    {
        // UIData's statics survive scene loads, so they must be cleared here.
        UIData.ponyCount = 0;
        UIData.bonuses = 0;
        UIData.time = 0;
        // Undoes the freeze set in Update, or the reloaded scene would stay paused.
        Time.timeScale = 1;
        restartPanel.SetActive(false);
        SceneManager.LoadScene(0);

    }
}
