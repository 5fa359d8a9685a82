/*
 * Plays the game's clips through an AudioSource that must be on the same object: button and effect
 * clips play once, while the shower clip replaces the source's clip and loops until StopInGameLoop
 * stops the source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioClip buttonSound;
	public AudioClip buttonClickSound;
	public AudioClip button1Sound;
	public AudioClip soundEffectsSound;
	public AudioClip showerSound;

	private void Play( AudioClip clip )
	{
		GetComponent<AudioSource>().PlayOneShot( clip );
	}

	public void PlayButtonSound()
	{
		Play( buttonSound );
	}

	public void PlayButtonClickSound()
	{
		Play( buttonClickSound );
	}

	public void PlayButton1Sound()
	{
		Play( button1Sound );
	}

	public void PlaySoundEffectsSound()
	{
		Play( soundEffectsSound );
	}

	public void PlayShowerSound()
	{
		AudioSource loop = GetComponent<AudioSource>();
		loop.clip = showerSound;
		loop.loop = true;
		loop.Play();
	}

	public void StopInGameLoop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
