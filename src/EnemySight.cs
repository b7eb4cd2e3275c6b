/*
 * Decides whether the dino on this object sees the player while the player stays inside its
 * trigger sphere. The player must lie within half of viewAngle of the dino's forward direction,
 * which is 55 degrees with the default. A ray cast from agent height, up to the sphere radius
 * long, must also hit the player first. A seen player who is not hiding sets playerInSight and
 * lastPlayerSightPos, which DinoCOntroller reads.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemySight : MonoBehaviour {

    public bool playerInSight;

    private SphereCollider sphereCollider;
    public DinoCOntroller _dinoCon;

    public float viewAngle = 110f;

    public Vector3 lastPlayerSightPos;

    void Start () {
        sphereCollider = GetComponent<SphereCollider>();
        _dinoCon = GetComponent<DinoCOntroller>();
    }
	
	
	void Update () {
		
	}

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Cleared on each stay call, so the flag holds true just while this step's checks
            // pass.
            playerInSight = false;
            Vector3 direction = (_dinoCon._player.position - (_dinoCon._transform.position + _dinoCon._transform.up * _dinoCon._agent.height));

            float angle = Vector3.Angle(direction, _dinoCon._transform.forward);
            RaycastHit hit;
            if (angle < 0.5f * viewAngle)
            {

                if (Physics.Raycast(_dinoCon._transform.position + _dinoCon._transform.up * _dinoCon._agent.height,
                    direction.normalized * sphereCollider.radius, out hit, sphereCollider.radius))
                {
                    
                    if (hit.collider.gameObject == _dinoCon._player.gameObject)
                    {
                        Debug.Log("Player");
                        if (!_dinoCon.charCon._hide)
                        {
                            playerInSight = true;
                            lastPlayerSightPos = _dinoCon._player.position;
                        }
                    }
                        
                }
            }
        }
        
    }
}
