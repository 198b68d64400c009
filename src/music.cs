/*
 * Plays random clips from musicClips one after another and keeps playing across scene loads.
 * Update treats two static flags as one-shot triggers. playthis starts playback once while
 * isPlaying is true, and stopthis stops it once while isPlaying is false, with each branch
 * rearming the other. playRandomMusic reschedules itself for the end of each clip, and
 * CancelInvoke breaks that chain.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class music : MonoBehaviour
{
    public AudioClip[] musicClips;
    public bool isPlaying;
    AudioSource audio;

    /// <summary>
    /// These are static, so every instance of music shares them.
    /// </summary>
    public static bool playthis = true;
    public static bool stopthis = true;

    // Use this for initialization
    void Start()
    {
        
        isPlaying = PlayerPrefsX.GetBool("musssave");
        audio = GetComponent<AudioSource>();
        GetComponent<AudioSource>().loop = false;
        DontDestroyOnLoad(this);
        // If no choice has been saved, music defaults to on.
        bool musicChoiceSaved = PlayerPrefsX.GetBool("musschsave");
        if (musicChoiceSaved == false)
        {
            isPlaying = true;
            Debug.Log("START isPlaying = true");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlaying == true && playthis == true)
        {
            playRandomMusic();
            playthis = false;
            stopthis = false;
            Debug.Log("isPlaying == true && playthis == true");
        }
        if (isPlaying == false && stopthis == false)
        {
            audio.Stop();
            audio.clip = null;
            playthis = true;
            stopthis = true;
            CancelInvoke();
            Debug.Log("isPlaying == false");
        }
    }

    // play random music
    void playRandomMusic()
    {
        Debug.Log("playRandomMusic");
        audio.clip = null;
        audio.Stop();
        if (isPlaying == true)
        {           
            // The integer Random.Range excludes its maximum, so three clips give an index of 0, 1
            // or 2.
            audio.clip = musicClips[Random.Range(0, musicClips.Length)];
            audio.Play();
            float clipLength = audio.clip.length;
            // Invoke by name runs this method again when the clip ends, and the new call picks the
            // next random clip.
            Invoke("playRandomMusic", clipLength);
        }
    }
}
