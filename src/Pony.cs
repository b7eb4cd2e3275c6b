using UnityEngine;

/// <summary>
/// Created Pony derived from animal
/// </summary>
public class Pony : Animal
{
    /// <summary>
    /// For static delegate cached the Controlled Item
    /// </summary>
    public ControlledItem _dog;

    /// <summary>
    /// Comone for UI
    /// </summary>
    public UI _ui;

    //cached the dog position and store the index of the grid position 
    private int gridIndex;

    //Zone Farm checker
    private bool inFarm;
    //the pony position became availible
    //for control
    public Vector3 DogPosition
    {
        get { return _dog._transform.position; }
        set
        {
            _dog._transform.position = value;
            GridPosition();
        }
    }
    /// <summary>
    /// If the pony catches up with the
    /// dog it becomes its slave
    /// dog we make controlled
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        // Joins only a Player that it has no owner for yet, and only outside the farm. A dog holds
        // at most six animals.
        if (other.CompareTag("Player") && !_dog && !inFarm)
        {
            ControlledItem dog = other.GetComponent<ControlledItem>();
            if (dog.animals.Count >= 6) return;
            _dog = dog;
            _controlled = true;
            _agent.speed = 3;
            // The index is the count before adding, so each pony takes the next grid point in join
            // order.
            gridIndex = _dog.animals.Count;

            _dog.animals.Add(this);
            
        }
    }
    /// <summary>
    /// Enlists itself in the human
    /// dog and activation of the slavery position
    /// </summary>
    public override Vector3 GridPosition()
    {
        Vector3 gridVector = _dog.gridPoints[gridIndex].position;
        // Stops the previous move so that only one Move coroutine runs at a time.
        StopAllCoroutines();
        StartCoroutine(Move(gridVector));
        return gridVector;
    }

    private void Update()
    {
        _anim.SetFloat("speed", _agent.velocity.magnitude);
        //control slave relationship
        if (_dog)
        {
            //update slave transform
            DogPosition = _dog._transform.position;

        }
        //detect farm
        if (!inFarm && Vector3.Distance(_cachedTransform.position, farm.position) < 5)
        {

            StopAllCoroutines();
            _controlled = false;
            _agent.speed = 1;


            if (_dog) _dog.animals.Remove(this);
            _dog = null;
            inFarm = true;

            minX = farm.position.x - 4;
            maxX = farm.position.x + 4;
            minY = farm.position.z - 4;
            maxY = farm.position.z + 4;

            destinationPoint(minX, maxX, minY, maxY);
            StartCoroutine(Move(destinationPoint(minX, maxX, minY, maxY)));

            // inFarm ensures each pony is counted once. Restart compares this count with the
            // number spawned.
            UIData.ponyCount++;
            UIData.Show(_ui);
        }
    }
}
