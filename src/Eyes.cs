/*
 * Moves this object toward the Cloud object's x and y in local coordinates, clamped to a circle of
 * radius 0.08 around its starting local position, and recentres it whenever the cloud is outside
 * -23 < x < 23.
 */
using System;
using UnityEngine;

[Serializable]
public class Eyes : MonoBehaviour
{
  public Vector3 cntr;
  public float Radius = 1;
  public GameObject obj;

  public virtual void Start()
  {
    this.obj = GameObject.Find("Cloud");
    // cntr keeps the starting local position as the circle's centre; the Radius set below replaces
    // the field default of 1.
    this.cntr = this.gameObject.transform.localPosition;
    this.Radius = 0.08f;
  }

  public virtual void Update()
  {
    if (this.obj.transform.position.x > -23)
    {
      if (this.obj.transform.position.x < 23)
      {
        this.SetLocalX(this.obj.transform.position.x);
        this.SetLocalY(this.obj.transform.position.y);
        Vector3 direction = this.obj.transform.position - this.cntr;
        float distance = Vector2.Distance(new Vector2(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y), new Vector2(this.cntr.x, this.cntr.y));
        if (distance > this.Radius)
        {
          // Clamping puts the point on the circle along the direction from cntr to the cloud: a
          // direction of (3,4,0) normalises to (0.6,0.8,0), giving an offset of (0.048,0.064).
          Vector3 normal = direction.normalized;
          this.SetLocalX(normal.x * this.Radius + this.cntr.x);
          this.SetLocalY(normal.y * this.Radius + this.cntr.y);
        }
        return;
      }
      this.SetLocalX(this.cntr.x);
      this.SetLocalY(this.cntr.y);
      return;
    }
    this.SetLocalX(this.cntr.x);
    this.SetLocalY(this.cntr.y);
  }

  private void SetLocalX(float x)
  {
    Vector3 position = this.gameObject.transform.localPosition;
    position.x = x;
    this.gameObject.transform.localPosition = position;
  }

  private void SetLocalY(float y)
  {
    Vector3 position = this.gameObject.transform.localPosition;
    position.y = y;
    this.gameObject.transform.localPosition = position;
  }

  public virtual void Main()
  {
  }
}
