/*
 * Loops Sound by restarting it whenever the source falls silent, reading the "Audio" volume pref
 * each time.
 */
using UnityEngine;

public class RotatingObjectSound : MonoBehaviour {

    public AudioClip Sound;

	void Start () 
	{
	 
	}
	
	void Update () 
	{
        if(!audio.isPlaying)
        {
            audio.clip = Sound;
            audio.volume = PlayerPrefs.GetFloat("Audio",1);
            audio.Play();
        }
	}
}
