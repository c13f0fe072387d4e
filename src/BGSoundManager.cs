using UnityEngine;

/// <summary>
/// The scene's sound player: buttons and doors ask it for a clip by its index in clips.
/// </summary>
public class BGSoundManager : MonoBehaviour {

    public static BGSoundManager instance;
    public AudioClip[] clips;
    public AudioSource source;

    void Awake()
    {
        instance = this;
    }
    public void PlaySound(int index)
    {
        source.clip = clips[index];
        source.Play();
    }
}
