/*
 * When ShowCount is called, writes UIData.bonuses into the Text of the object named "bonuses".
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusesUI : MonoBehaviour, IFace {

    public Text _bonuses;

    private void Start()
    {
        _bonuses = GameObject.Find("bonuses").GetComponent<Text>();
    }

    public void ShowCount()
    {
        _bonuses.text = "Bonuses: " + UIData.bonuses;
    }
}
