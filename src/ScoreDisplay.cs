/*
 * Start and Update have no body, so this component does nothing at runtime.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour
{
    void Start()
    {
      
    }
    void Update()
    {
       
    }
}
