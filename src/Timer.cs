using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Timer for the game
/// </summary>
public class Timer : MonoBehaviour, IFace
{
    public Text _timer;
    private void Start()
    {
        // Replaces any value set in the Inspector with the Text on this object.
        _timer = GetComponent<Text>();
    }

    //update the timer on canvas
    public void ShowCount()
    {
        _timer.text = "Time: " + UIData.time.ToString();
    }
}
