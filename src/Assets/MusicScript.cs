using UnityEngine;

public class MusicScript : MonoBehaviour
{
    private static MusicScript instance;

    void Awake()
    {
        // The first instance survives scene loads, and any later copy destroys itself, so only one
        // music player persists.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        } else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // Play the AudioSource if it isn't already playing
        AudioSource audioSource = GetComponent<AudioSource>();
        if (audioSource != null && !audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
