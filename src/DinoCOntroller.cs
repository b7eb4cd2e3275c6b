/*
 * Drives an enemy in three modes: idle/wander, pursuit and attack. While none of these is active,
 * Update starts Timer, which holds started true for 10 to 29 seconds. It also starts
 * TaskGenerator, which randomly either plays a walk animation and picks a random destination, or
 * stops and plays an idle animation. Coming within the agent radius plus one unit of a living
 * player cancels these and runs a two-second Attack. Seeing the player through EnemySight switches
 * to pursuit of the last seen position, which ends when the player is dead, or is out of sight
 * with that position within 3 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(Animator))]
public class DinoCOntroller : MonoBehaviour {
    public Transform _transform;
    public NavMeshAgent _agent;
    public Transform _player;
    public Animator _animator;
    public EnemySight _sight;

    public int speed;
    public int idleValue;
    public int stateValue;
    public int attackValue;

    public CharController charCon;
    public float dist;

    public bool started;
    public bool pursuit;
    public bool attack;

    void Start()
    {
        _sight = GetComponent<EnemySight>();
        _agent = GetComponent<NavMeshAgent>();
        _agent.speed = speed;
        _transform = transform;
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        charCon = _player.GetComponent<CharController>();
        _animator = GetComponent<Animator>();
    }

	void Update () {
        // Timer sets started before its first yield, so the next frame does not start a second
        // pair of coroutines.
        if (!started && !pursuit && !attack)
        {
            StartCoroutine(Timer(Time.time));
            StartCoroutine(TaskGenerator());
        }

        dist = Vector3.Distance(_player.position, _transform.position);


        if (!attack && dist < _agent.radius + 1 && charCon._health > 0)
        {
            // StopAllCoroutines also cancels a running Timer, so started is reset here by hand;
            // this lets wandering resume once Attack clears attack.
            StopAllCoroutines();
            attack = true;
            _agent.destination = _player.position;
            _animator.SetInteger("Idle", 0);
            _animator.SetInteger("State", 0);
            started = false;
            StartCoroutine(Attack());
        }
        else if(dist > _agent.radius + 1 && _sight.playerInSight)
        {
            attack = false;
            _agent.destination = _sight.lastPlayerSightPos;
        }


        if (!attack && !pursuit && _sight.playerInSight && charCon._health > 0)
        {
            StopAllCoroutines();
            pursuit = true;
            started = false;
            _animator.SetInteger("Idle", 0);
            _animator.SetInteger("State", stateValue);
            _agent.destination = _sight.lastPlayerSightPos;
        }
        else if ((!_sight.playerInSight && Vector3.Distance(_sight.lastPlayerSightPos, _transform.position) < 3) || charCon._health <= 0)
        {
            pursuit = false;
        }



    }

    public IEnumerator Timer(float curTime)
    {
        started = true;
        yield return new WaitForSeconds(Random.Range(10, 30));
        started = false;
    }

    public IEnumerator TaskGenerator()
    {
        // The integer overload excludes 3, so the result is 1 or 2, which picks walk or idle with
        // equal chance.
        int variants = Random.Range(1, 3);

        if (variants == 1)
        {
            _animator.SetInteger("Idle", 0);
            yield return new WaitForSeconds(1);
            _animator.SetInteger("State", stateValue);
            yield return new WaitForSeconds(1);
            _agent.destination = new Vector3(Random.Range(0, 1000), 0, Random.Range(0, 1000));
        }
        else
        {
            _agent.ResetPath();
            yield return new WaitForSeconds(1);
            _animator.SetInteger("State", 0);
            _animator.SetInteger("Idle", idleValue);
        }
    }

    public IEnumerator Attack()
    {
        _animator.SetInteger("Attack",attackValue);
        yield return new WaitForSeconds(2);
        _animator.SetInteger("Attack", 0);
        attack = false;
    }
}
