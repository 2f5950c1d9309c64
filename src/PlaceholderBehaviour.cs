/*
 * Empty component whose Start and Update do nothing when attached.
 */
using UnityEngine;

public class PlaceholderBehaviour : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
