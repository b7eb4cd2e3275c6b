/*
 * A singleton that owns the current unit selection and handles mouse input for it. A left-click on
 * a collider not tagged Player clears the selection. Releasing the right button sends the selected
 * unit and its _grid to the point under the cursor, at y 0. While the cursor's world point lies
 * within 0-30 on x and z, holding the cursor within 10 pixels of a screen edge pans the main
 * camera at 8 units per second.
 */
using UnityEngine;

public class GlobalController : MonoBehaviourSingletone<GlobalController> {

    public ControlledItem _currentSelection;

    public Transform _camera;

    private RaycastHit hit;

    public ControlledItem CurrentSelection
    {
        get { return _currentSelection; }
        // The old marker is hidden before switching, so at most one marker shows. Passing null or
        // a destroyed item, which Unity treats as false, clears the selection.
        set
        {
            if (_currentSelection)
                _currentSelection._cMarker.SetActive(false);

            if (value)
            {
                _currentSelection = value;
                _currentSelection._cMarker.SetActive(true);
            }

            else
                _currentSelection = null;
        }
    }

    private void Start()
    {
        _camera = Camera.main.transform;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


            if (Physics.Raycast(ray, out hit))
                if (!hit.collider.CompareTag("Player"))
                    CurrentSelection = null;
        }

        if (CurrentSelection && Input.GetMouseButtonUp(1))
        {
            Vector3 destPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            destPoint.y = 0;
            CurrentSelection._grid.LookAt(destPoint); 
            CurrentSelection._grid.position = CurrentSelection.target = destPoint;


        }
		
        
		var cursorPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if(cursorPosition.x > 0 && cursorPosition.x < 30 && cursorPosition.z > 0 && cursorPosition.z < 30)
        {
            if (Input.mousePosition.x < 10)
                _camera.Translate(-Vector3.right * Time.deltaTime * 8);
            else if (Input.mousePosition.x > Screen.width - 10)
                _camera.Translate(Vector3.right * Time.deltaTime * 8);

            if (Input.mousePosition.y < 10)
                _camera.Translate(-Vector3.up * Time.deltaTime * 8);
            else if (Input.mousePosition.y > Screen.height - 10)
                _camera.Translate(Vector3.up * Time.deltaTime * 8);
        }
    }
}
