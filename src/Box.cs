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
    Quaternion rotation = this.gameObject.transform.localRotation;
    // Reapplied every physics step so the z component of the local rotation stays pinned at 180.
    rotation.z = 180;
    this.gameObject.transform.localRotation = rotation;
  }

  public virtual void OnCollisionEnter()
  {
  }

  public virtual void Main()
  {
  }
}
