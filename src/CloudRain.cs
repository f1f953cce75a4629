/*
 * Moves a cloud along x while rain is on, spawning pairs of nail objects and looping a sound. The
 * statics boolRain and initPosX are shared state: Rain waits the given seconds, then sets initPosX
 * to -24 and turns rain on, and CharacterHit reads boolRain. Past x = 24 rain stops and, unless a
 * loss is already flagged, a win is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CloudRain : MonoBehaviour
{
  public GameObject Nail;
  public GameObject NailLight;
  public GameObject tempNail;
  public float particles;
  public float speed;
  [NonSerialized]
  public static float initPosX;
  public float PosX;
  public float finalPosX;
  [NonSerialized]
  public static bool boolRain;
  public float Railspeed;
  public AudioClip SoundClip;

  public virtual void Start()
  {
    this.particles = 1;
    this.speed = 8;
    this.Railspeed = 0;
    initPosX = this.gameObject.transform.position.x;
    this.finalPosX = 38;
    boolRain = false;
  }

  public virtual void Update()
  {
    if (boolRain)
    {
      this.Railspeed += Time.deltaTime * 0.05f;
      // Railspeed grows 0.05 per second, so from -24 toward 38 the cloud passes the x > 24 stop at
      // fraction 48/62, about 15.5 seconds in.
      this.PosX = Mathf.Lerp(initPosX, this.finalPosX, this.Railspeed);
      this.audio.clip = this.SoundClip;
      this.audio.volume = PlayerPrefs.GetFloat("Audio", 1);
      if (!this.audio.isPlaying)
        this.audio.Play();
      Vector3 position = this.gameObject.transform.position;
      position.x = this.PosX;
      this.gameObject.transform.position = position;

      // particles counts down from 1 at speed per second, so with speed 8 a pair spawns roughly
      // every 0.125 seconds.
      this.particles -= Time.deltaTime * this.speed;
      if (this.particles < 0)
      {
        if (Application.loadedLevelName.Equals("Level14"))
        {

          GameObject.Instantiate(this.NailLight, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.3f, 1), this.NailLight.transform.rotation);
          GameObject.Instantiate(this.NailLight, new Vector3(this.gameObject.transform.position.x + 1, this.gameObject.transform.position.y + 0.3f, 1), this.NailLight.transform.rotation);
        }
        else
        {

          GameObject.Instantiate(this.Nail, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.3f, 1), this.Nail.transform.rotation);
          GameObject.Instantiate(this.Nail, new Vector3(this.gameObject.transform.position.x + 1, this.gameObject.transform.position.y + 0.3f, 1), this.Nail.transform.rotation);
        }
        this.particles = 1;
      }
    }
    if (this.gameObject.transform.position.x > 24)
    {
      boolRain = false;
      if (!MainMenu.YouLose)
        MainMenu.YouWin = true;
    }
  }

  public static IEnumerator Rain(int Delay)
  {
    yield return new WaitForSeconds(Delay);
    initPosX = -24;
    boolRain = true;
  }

  public virtual void Main()
  {
  }
}
