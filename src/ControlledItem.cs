/*
 * A selectable unit that carries a list of Animals. Left-clicking it makes it GlobalController's
 * current selection, which shows its _cMarker. Each frame it steers its NavMeshAgent to target,
 * which GlobalController sets on right-click. Awake hides the marker and puts target and _grid at
 * the unit's own position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.AI;

public class ControlledItem : MonoBehaviour, IPointerClickHandler {

    public ControlledItem _selectedItem;
    public Transform _transform;
    public GameObject _cMarker;
    public NavMeshAgent _agent;
    public Vector3 target;
    public Transform _grid;
    public List<Transform> gridPoints = new List<Transform>();
    public List<Animal> animals = new List<Animal>(); 

    public ControlledItem()
    {
        // Refers back to this instance, and OnPointerClick hands it to GlobalController.
        _selectedItem = this;
    }

    private void Awake()
    {
        _transform = transform;
        _cMarker.SetActive(false);
        _agent = GetComponent<NavMeshAgent>();
        target = _transform.position;
        _grid.position = _transform.position;

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            MonoBehaviourSingletone<GlobalController>.Instance.CurrentSelection = _selectedItem;
        }
    }

    private void Update()
    {
        _agent.destination = target;
    }
}
