/*
 * Plays the assigned clip on collisions, skipping while it is still playing.
 */
using System;
using UnityEngine;

[Serializable]
public class CollisionSounds : MonoBehaviour
{
  public AudioClip Source;

  public virtual void Start()
  {
  }

  public virtual void Update()
  {
  }

  public virtual void OnCollisionEnter()
  {
    this.gameObject.audio.clip = this.Source;
    // Volume is read from prefs only while it equals 1; each play then lowers it by 0.25, so later
    // hits stay quieter.
    if (this.audio.volume == 1)
      this.audio.volume = PlayerPrefs.GetFloat("Audio", 1);
    if (!this.audio.isPlaying)
    {
      this.audio.Play();
      this.audio.volume -= 0.25f;
    }
  }

  public virtual void Main()
  {
  }
}
