/*
 * Plays the music and the game's sounds through the AudioSources of the last Music component to
 * run Awake, which is held in instance, so no static method works before that Awake. Each sound
 * takes soundVolume when it plays, while the music's volume is set and read directly on its
 * source.
 */
using UnityEngine;

//The component of the "Musics" object: the music and the game's sounds
public class Music : MonoBehaviour
{
    public static float musicVolume = 1f;
    public static float soundVolume = 1f;
    [SerializeField] private AudioSource music, pop, win, fail;
    private static Music instance;

    void Awake()
    {
        instance = this;
    }

    public static void SetVolume(float volume)
    {
        instance.music.volume = volume;
    }

    public static float GetVolume()
    {
        return instance.music.volume;
    }

    public static void PlayPop()
    {
        Play(instance.pop);
    }

    public static void PlayWin()
    {
        Play(instance.win);
    }

    public static void PlayFail()
    {
        Play(instance.fail);
    }

    private static void Play(AudioSource sound)
    {
        sound.volume = soundVolume;
        sound.Play();
    }
}
