/*
 * A trigger that takes 20 health from the player each time the collider on the Player-tagged
 * object's own transform enters it. CharController clamps the result and checks it for game over.
 */
using UnityEngine;

public class HealthMinus : MonoBehaviour {


    public Transform _player;
    public CharController charController;

    void Start () {
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        charController = _player.GetComponent<CharController>();
    }
	
	void Update () {
		
	}

    public void OnTriggerEnter(Collider other)
    {
        if(other.transform == _player)
        {
            charController._health -= 20;
        }
    }
}
