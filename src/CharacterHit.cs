/*
 * Flags a loss through MainMenu.YouLose when the object drops below y = -13 or hits a collider
 * whose name starts with "Nai", and while rain falls eases the z component of its rotation toward
 * 0.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterHit : MonoBehaviour
{

  public virtual void Start()
  {
  }

  public virtual void Update()
  {
    if (this.gameObject.transform.position.y < -13)
      MainMenu.YouLose = true;
    if (CloudRain.boolRain)
    {
      // At 60 frames per second each step covers about 3% of the remaining value, so the tilt
      // decays gradually instead of snapping.
      float z = Mathf.Lerp(this.gameObject.transform.rotation.z, 0, Time.deltaTime * 2);
      Quaternion rotation = this.gameObject.transform.localRotation;
      rotation.z = z;
      this.gameObject.transform.localRotation = rotation;
    }
  }

  public virtual void OnCollisionEnter(Collision collision)
  {
    Debug.Log(collision.collider.name.Substring(0, 3));
    if (collision.collider.name.Substring(0, 3).Equals("Nai"))
      MainMenu.YouLose = true;
  }

  public virtual void Main()
  {
  }
}
