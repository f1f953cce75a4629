/*
 * Destroys its own game object five seconds after Start, through a coroutine started there.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class KeilDestroy : MonoBehaviour
{

  public virtual void Start()
  {
    this.StartCoroutine(this.DestroyKeil());
  }

  public virtual void Update()
  {
  }

  public virtual IEnumerator DestroyKeil()
  {
    yield return new WaitForSeconds(5);
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public virtual void Main()
  {
  }
}
