/*
 * Holds a global time-scale value that SetTimeScale changes for a while and then resets to 1.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance; // Singleton for global access
    public float timeScale = 1f;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void SetTimeScale(float scale, float duration)
    {
        timeScale = scale;
        // The new value lasts duration seconds. The field only stores the value and never sets
        // Unity's Time.timeScale.
        Invoke(nameof(ResetTimeScale), duration);
    }

    private void ResetTimeScale()
    {
        timeScale = 1f;
    }
}
