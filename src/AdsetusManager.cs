/*
 * A component whose Start is empty, so it does nothing at runtime.
 */
using UnityEngine;

public class AdsetusManager : MonoBehaviour
{
    void Start() {
        
    }
}
