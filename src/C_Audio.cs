/*
 * Keeps the sound on/off setting in the PlayerPrefs key "Sound" (1 on, 0 off, and 1 when the key
 * is absent) and gates the music and every clip through it. Start syncs the menu icon and the
 * music with the saved value. SwitchSound flips the stored value, starts or stops the music, and
 * returns the new state for the caller to display.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Audio : MonoBehaviour 
{
	public ControlView mc_controlView;

	public AudioSource au_music;

	public AudioSource au_sound;
	public AudioClip m_clip_But;
	public AudioClip m_clip_Play;

	public List<AudioClip> ml_soundsBallBax = new List<AudioClip>();
	
	private bool m_isSound;

	// Use this for initialization
	void Start () 
	{
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound", 1);
		}

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			m_isSound = false;
		}else
		{
			m_isSound = true;
		}

		mc_controlView.f_SetStatusImageMusic(m_isSound);
		f_Play_Music();
	}


	public bool SwitchSound()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound", 1);
			m_isSound = true;
		}else{
			PlayerPrefs.SetInt("Sound", 0);
			m_isSound = false;
		}
		
		f_Play_Music();
		
		return m_isSound;
	}

	public void f_Play_But()
	{
		if(m_isSound)
		{
			au_sound.PlayOneShot(m_clip_But);
		}
	}
	
	public void f_Play_Play()
	{
		if(m_isSound)
		{
			au_sound.PlayOneShot(m_clip_Play);
		}
	}

	public void f_Play_Music()
	{
		if(m_isSound)
		{
			au_music.Play();
		}else
		{
			au_music.Stop();
		}
	}

	public void f_Play_BalloonsBax()
	{
		if(m_isSound)
		{
			// Integer Random.Range excludes its maximum, so the index runs from 0 to Count - 1.
			au_sound.PlayOneShot(ml_soundsBallBax[Random.Range(0, ml_soundsBallBax.Count)]);
		}
	}
}
