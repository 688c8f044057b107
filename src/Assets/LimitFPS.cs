/*
 * Caps the application's frame rate at 60 once this component starts.
 */
using UnityEngine;

public class LimitFPS : MonoBehaviour
{
    
    void Start()
    {
        Application.targetFrameRate = 60;
    }


}
