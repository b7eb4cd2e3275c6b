/*
 * Click-to-move for the player. At Start it points the player's AICharacterControl at the
 * playerTarget transform and places that transform on the player. Each click on this object moves
 * the target to the clicked world point. The click also stops all of CharController's coroutines
 * and clears the Crouch animation, which cancels any mushroom collection or intro in progress.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UnityStandardAssets.Characters.ThirdPerson;

public class TerrainPointer : MonoBehaviour, IPointerClickHandler {

    public Vector3 destPoint;
    public Transform _target;
    public Transform player;
    private CharController _charController;

    private AICharacterControl _aiControl;
	
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        _aiControl = player.GetComponent<AICharacterControl>();
        _charController = player.GetComponent<CharController>();
        _target = GameObject.Find("playerTarget").transform;
        _aiControl.target = _target;
        _target.position = destPoint = player.position;

	}

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Click");
        _target.position = destPoint = eventData.pointerCurrentRaycast.worldPosition;
        _charController.StopAllCoroutines();
        _charController._anim.SetBool("Crouch", false);
    }
}
