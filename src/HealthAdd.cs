/*
 * Clicking this object spends one of the player's mushrooms to add one health point and updates
 * the mushroom counter. Nothing happens when the player has no mushrooms, and
 * CharController.Update clamps health above 100 back to 100.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HealthAdd : MonoBehaviour, IPointerClickHandler {
    private CharController _charController;

    void Start () {
        _charController = FindObjectOfType<CharController>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(_charController._mushRes > 0)
        {
            _charController._health++;
            _charController._mushRes--;
            _charController._mushCounter.text = _charController._mushRes.ToString();
        }
    }
}
