/*
 * Spawns ponyNumbers ponies at random positions and gives each one the UI and its own avoidance
 * priority. It then ticks UIData.time once per second and shows it on the Timer.
 */
using UnityEngine;
/// <summary>
/// Spawn Pony class spawn pony
/// how much have been asked 
/// </summary>
public class PonyGenerator : MonoBehaviour
{
    public GameObject ponyPrefab;
    public int ponyNumbers;
    public UI _ui;
    public Timer _timer;
    private void Start()
    {
        for (int i = 0; i < ponyNumbers; i++)
        {
            // Int Random.Range excludes its maximum, so x falls in 1..28 and z in 11..28.
            GameObject ob = Instantiate(ponyPrefab,
                new Vector3(Random.Range(1, 29), 0, Random.Range(11, 29)), Quaternion.identity);
            Pony pony = ob.GetComponent<Pony>();
            pony._ui = _ui;
            // Priorities step per pony: pony 0 gets 50 and pony 3 gets 53.
            pony._agent.avoidancePriority = (50 + i % 100);
            _timer = GameObject.Find("timer").GetComponent<Timer>();

        }
        // Calls Timer by name every second from now on, using scaled time.
        InvokeRepeating("Timer", 0, 1);
    }

    private void Timer()
    {
        UIData.time++;
        UIData.Show(_timer);
    }
}
