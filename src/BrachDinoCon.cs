/*
 * A DinoCOntroller variant that repeats the base setup in its own Start. Its Update runs just the
 * idle/wander cycle, starting Timer and TaskGenerator whenever started is false, with no pursuit
 * or attack checks.
 */
using UnityEngine;

public class BrachDinoCon : DinoCOntroller {


    void Start()
    {
        _sight = GetComponent<EnemySight>();
        _agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        _agent.speed = speed;
        _transform = transform;
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        charCon = _player.GetComponent<CharController>();
        _animator = GetComponent<Animator>();
    }

    void Update () {
        

        if (!started)
        {
            StartCoroutine(Timer(Time.time));
            StartCoroutine(TaskGenerator());
        }
    }
}
