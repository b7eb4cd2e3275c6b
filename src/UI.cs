using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Canvas UI how many pony collected
/// </summary>
public class UI : MonoBehaviour, IFace
{
    public Text _ponyCount;

    private void Start()
    {
        // Replaces any value set in the Inspector with the Text on the object named counter.
        _ponyCount = GameObject.Find("counter").GetComponent<Text>();

    }

    public void ShowCount()
    {
        _ponyCount.text = "Pony: " + UIData.ponyCount.ToString();
    }
}
