/*
 * Shows the average frames per second in the attached GUIText, recomputed every updateInterval
 * seconds; without a GUIText the component disables itself in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
  public float updateInterval;
  private float accum;
  private int frames;
  private float timeleft;

  public FPS()
  {
    this.updateInterval = 0.5f;
  }

  public virtual void Start()
  {
    if (!this.guiText)
    {
      MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
      this.enabled = false;
    }
    else
      this.timeleft = this.updateInterval;
  }

  public virtual void Update()
  {
    this.timeleft -= Time.deltaTime;
    // Summing timeScale/deltaTime and dividing by frames averages the per-frame rates; e.g. 30
    // frames of 1/60 s at time scale 1 show 60.00.
    this.accum += Time.timeScale / Time.deltaTime;
    ++this.frames;
    if (this.timeleft > 0)
      return;
    this.guiText.text = (this.accum / this.frames).ToString("f2");
    this.timeleft = this.updateInterval;
    this.accum = 0.0f;
    this.frames = 0;
  }

  public virtual void Main()
  {
  }
}
