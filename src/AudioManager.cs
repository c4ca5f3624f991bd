using UnityEngine;

/// <summary>
/// 声音管理: the music and sound volumes, applied to the AudioSources of the music and the
/// sounds.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public AudioSource Music;//背景音乐
    private float musicVolume = 0.5f;
    private float soundVolume = 0.5f;

    private void Awake()
    {
        Instance = this;
        Music = GetComponent<AudioSource>();
    }

    public float MusicVolume
    {
        get { return musicVolume; }
        set
        {
            musicVolume = value;
            Music.volume = value;
        }
    }

    public float SoundVolume
    {
        get { return soundVolume; }
        set { soundVolume = value; }
    }
}
