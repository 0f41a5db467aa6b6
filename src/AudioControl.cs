using UnityEngine;

/// <summary>
/// Holds the game's sounds, one AudioSource per sound named after it. The first instance is kept
/// across scene loads; a later copy removes itself.
/// </summary>
public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;
    public AudioSource[] sounds;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// A looping sound that already plays is left alone, so callers may ask for music every frame.
    /// </summary>
    public void OpenSound(string name)
    {
        AudioSource sound = Find(name);
        if (sound != null && !(sound.loop && sound.isPlaying))
        {
            sound.Play();
        }
    }
    public void StopSound(string name)
    {
        AudioSource sound = Find(name);
        if (sound != null)
        {
            sound.Stop();
        }
    }
    AudioSource Find(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.name == name)
            {
                return sound;
            }
        }
        Debug.Log("No sound " + name);
        return null;
    }
}
