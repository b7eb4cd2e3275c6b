/*
 * Spawns a collectible bonus after a herd delivery. Each frame it checks every ControlledItem, and
 * when one holding at least five animals is within 8 units of the Farm, BonusEnabler waits for
 * that item's animal list to empty and then shows the bonus at a random spot for ten seconds. The
 * started flag stops repeated triggering until the bonus times out or is picked up. A pickup by
 * the Player increments UIData.bonuses and refreshes the BonusesUI display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bonus : MonoBehaviour
{
    public BonusesUI bonusesUI;  
    public bool started;  
    private ControlledItem[] dogs;
    private Transform farm;
    private Transform cachedTransform;
    private SpriteRenderer sprite;
    private Collider _collider;

    private void Start()
    {
        dogs = FindObjectsOfType(typeof(ControlledItem)) as ControlledItem[];

        farm = GameObject.Find("Farm").transform;
        cachedTransform = transform;
        sprite = GetComponent<SpriteRenderer>();
        _collider = GetComponent<BoxCollider>();
        sprite.enabled = false;
        _collider.enabled = false;
    }

    private void Update()
    {
        foreach (var dog in dogs)
        {
            if(Vector3.Distance(dog._transform.position, farm.position) < 8)
                if(dog.animals.Count >= 5 && !started)
                {
                    StartCoroutine(BonusEnabler(dog));
                    started = true;
                }
        }
    }

    IEnumerator BonusEnabler(ControlledItem dog)
    {
        while (dog.animals.Count != 0)
        {
            yield return null;
        }

        // Random.Range with int arguments excludes the maximum, so x and z each land on 10 to 19.
        // A y of 0.01 keeps the sprite just above the ground.
        cachedTransform.position = new Vector3(Random.Range(10, 20), 0.01f, Random.Range(10, 20));
        sprite.enabled = true;
        _collider.enabled = true;
        StartCoroutine(BonusDisabler());
    }

    IEnumerator BonusDisabler()
    {
        yield return new WaitForSeconds(10);
        sprite.enabled = false;
        _collider.enabled = false;
        started = false;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StopAllCoroutines();
            sprite.enabled = false;
            _collider.enabled = false;
            started = false;
            UIData.bonuses++;
            UIData.Show(bonusesUI);
        }
    }
}
