using UnityEngine;

/// <summary>
/// Music on its own AudioSource, effects on the AudioSource of child 0; kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;
	public AudioClip BgSound;
	public AudioClip click;
	public AudioClip attack;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
		// 0 is stored by MuteEvent, so a menu muted last time starts muted.
		AudioListener.volume = PrefsManager.GetSoundsValue ();
	}

	public void PlayAudio (AudioClip clip)
	{
		AudioSource music = GetComponent<AudioSource> ();
		music.clip = clip;
		music.loop = true;
		music.Play ();
	}

	public void PlayOneShotSounds (AudioClip clip)
	{
		transform.GetChild (0).GetComponent<AudioSource> ().PlayOneShot (clip);
	}
}
