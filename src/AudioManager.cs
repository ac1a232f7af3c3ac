using UnityEngine;

/// <summary>
/// Plays sound effects once on the AudioSource of its own object.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayEFAudio(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
