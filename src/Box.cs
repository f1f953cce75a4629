using System;
using UnityEngine;

[Serializable]
public class Box : MonoBehaviour
{

  public virtual void Start()
  {
  }

  public virtual void FixedUpdate()
  {
    Vector3 rotation = this.gameObject.transform.localEulerAngles;
    // Reapplied every physics step so the local z angle stays pinned at 180 degrees.
    rotation.z = 180;
    this.gameObject.transform.localEulerAngles = rotation;
  }

  public virtual void OnCollisionEnter()
  {
  }

  public virtual void Main()
  {
  }
}
