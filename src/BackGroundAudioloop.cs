/*
 * Keeps one background-audio object alive across scenes and restores the sound and music switches
 * saved in PlayerPrefs. Each Play or Pause method sets the matching SoundManager static flag and
 * writes its PlayerPrefs string. Only the music pair also plays or pauses the AudioSource.
 */
using UnityEngine;

public class BackGroundAudioloop : MonoBehaviour {

    public AudioSource bgAudio;

    private static BackGroundAudioloop instance = null;
    public static BackGroundAudioloop Instance { get { return instance; } }

    private void Awake()
    {
        //Make single GameObject -
        if (instance != null && instance != this)
        {
            // A second copy destroys itself and returns early, so only the first instance keeps
            // running.
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
        // Fetched before loadMusicState, which plays or pauses it.
        this.bgAudio = transform.GetComponent<AudioSource>();
        this.loadSoundState();
        this.loadMusicState();
    }
    void loadSoundState() {
        // A missing key defaults to "true", so sound starts enabled; any stored value other than
        // "true" disables it.
        string state = PlayerPrefs.GetString("MusicSoundEnable", "true");
        if (state == "true")
        {
            this.PlayBGSound() ;
        }
        else
        {
            this.PauseBGSound() ;
        }
    }
    void loadMusicState() {
        string state = PlayerPrefs.GetString("MusicEnable", "true");
        if (state == "true")
        {
            this.PlayMusicBGSound();
        }
        else
        {
            this.PauseMusicBGSound();
        }
    }
    public void PlayBGSound() {
        SoundManager.soundEnable = true;
        PlayerPrefs.SetString("MusicSoundEnable", "true");
    }

    public void PauseBGSound() {
        SoundManager.soundEnable = false;
        PlayerPrefs.SetString("MusicSoundEnable", "false");
    }
    public void PlayMusicBGSound() {
        SoundManager.musicEnable = true;
        PlayerPrefs.SetString("MusicEnable", "true");
        bgAudio.Play();
    }
    public void PauseMusicBGSound() {
        SoundManager.musicEnable = false;
        PlayerPrefs.SetString("MusicEnable", "false");
        bgAudio.Pause();
    }

}
