/*
 * Makes an animal wander on a NavMesh. Awake caches its components, sets a rectangular roaming
 * area and starts Move toward a random point inside it. Move sets the agent destination every
 * frame, and when it arrives it chains a new Move to another random point unless _controlled is
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Animal : MonoBehaviour
{
    public Transform _cachedTransform;
    public Animator _anim;
    public bool _controlled;
    public NavMeshAgent _agent;
    public Transform farm;
    /// <summary>
    /// These are roaming bounds, and the Y pair bounds the world z axis, because destinationPoint
    /// feeds minY and maxY into z.
    /// </summary>
    protected float minX, maxX, minY, maxY;


    public Func<float, float, float, float, Vector3> destinationPoint = (_minX, _maxX, _minY, _maxY) =>
    {
        return new Vector3(UnityEngine.Random.Range(_minX, _maxX), 0, UnityEngine.Random.Range(_minY, _maxY));
    };
    
    private void Awake()
    {
        _cachedTransform = transform;
        farm = GameObject.Find("Farm").transform;
        _anim = GetComponentInChildren<Animator>();
        _controlled = false;
        _agent = GetComponent<NavMeshAgent>();
        minX = 1;
        maxX = 29;
        minY = 11;
        maxY = 29;

        StartCoroutine(Move(destinationPoint(minX, maxX, minY, maxY)));
    }

    public virtual Vector3 GridPosition() { return default(Vector3); }

    public IEnumerator Move(Vector3 endPoint)
    {
        while (_cachedTransform.position.x != endPoint.x || _cachedTransform.position.z != endPoint.z)
        {
            _agent.destination = endPoint;

            // The loop only ends on exact float equality, so within 0.1 on both x and z the
            // position is snapped onto the target (with y set to 0).
            if (Mathf.Abs(_cachedTransform.position.x - endPoint.x) < 0.1f)
                if(Mathf.Abs(_cachedTransform.position.z - endPoint.z) < 0.1f) _cachedTransform.position = new Vector3(endPoint.x, 0, endPoint.z);
            yield return null;
        }

        if (!_controlled) StartCoroutine(Move(destinationPoint(minX, maxX, minY, maxY)));
    }
}
