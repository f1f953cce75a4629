// Stand-in for the Unity engine (not Unity's code): renderers, colliders, rigidbodies, the camera,
// raycasts and a plain physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Material {
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale;

		public void SetTextureOffset (string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale (string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Renderer : Component {
		public Material material = new Material();

		public Bounds bounds { get { return transform.box; } }

		// Each copy gets its own material, as renderer.material gives in Unity.
		internal override Component Copy () {
			var copy = (Renderer)base.Copy();
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class Collider : Component {
		public bool isTrigger;

		internal Bounds bounds { get { return transform.box; } }
	}

	public class Collision {
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	[Flags]
	public enum RigidbodyConstraints { FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

	public class Rigidbody : Component {
		public float mass = 1;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public Vector3 velocity, angularVelocity;

		public void AddTorque (Vector3 torque) {
			angularVelocity = angularVelocity + torque * (Host.step / mass);
			if (angularVelocity.magnitude > 7) angularVelocity = angularVelocity.normalized * 7;
		}
	}

	// Orthographic, looking along +z from its transform.
	public class Camera : Behaviour {
		public float orthographicSize = 10;

		public static Camera main {
			get { return Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			var unit = orthographicSize * 2 / Screen.height;
			var p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), direction = new Vector3(0, 0, 1) };
		}
	}

	public struct RaycastHit {
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		const float Gravity = 9.81f, Tolerance = 0.001f;
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders () {
			return Host.objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
		}

		// The nearest collider, triggers included, whose box holds the ray.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			var best = distance;
			foreach (var c in Colliders()) {
				var b = c.bounds;
				if (Math.Abs(ray.origin.x - b.center.x) > b.size.x / 2 || Math.Abs(ray.origin.y - b.center.y) > b.size.y / 2) continue;
				var near = b.center.z - b.size.z / 2 - ray.origin.z;
				if (b.center.z + b.size.z / 2 < ray.origin.z || near >= best) continue;
				best = Math.Max(near, 0);
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}

		static bool Overlap (Bounds a, Bounds b) {
			for (int i = 0; i < 3; i++)
				if (Math.Abs(a.center[i] - b.center[i]) >= (a.size[i] + b.size[i]) / 2 - Tolerance) return false;
			return true;
		}

		// The part of a move at which box a would start to overlap box b; 2 where it never does.
		static float Entry (Bounds a, Vector3 move, Bounds b) {
			float enter = float.MinValue, exit = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float gap = (a.size[i] + b.size[i]) / 2 - Tolerance / 2, apart = b.center[i] - a.center[i];
				if (move[i] == 0) {
					if (Math.Abs(apart) >= gap) return 2;
					continue;
				}
				float t1 = (apart - gap) / move[i], t2 = (apart + gap) / move[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			// Boxes that touch and move apart enter far back in the past: no hit.
			return enter < exit && enter < 1 && enter > -0.5f ? Math.Max(enter, 0) : 2;
		}

		static (Collider, Collider) Pair (Collider a, Collider b) {
			return a.id < b.id ? (a, b) : (b, a);
		}

		// Gravity and angular velocity; a move that would newly overlap a solid collider stops
		// where they touch and the velocity drops to 0. Pairs that stop a move or overlap, and did
		// not on the step before, get OnCollisionEnter on both objects.
		internal static void Step (float dt) {
			var solid = Colliders().Where(c => !c.isTrigger).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var body in Host.objects.Select(o => o.rigidbody).Where(r => r != null).ToList()) {
				var t = body.transform;
				if (body.useGravity) body.velocity.y -= Gravity * dt;
				var spin = body.angularVelocity.magnitude;
				if (spin > 0) t.rotation = Quaternion.AngleAxis(spin * dt * 180 / Mathf.PI, body.angularVelocity) * t.rotation;
				var move = body.velocity * dt;
				var own = body.collider;
				var part = 1f;
				if (own != null && !own.isTrigger) {
					var hits = new List<(Collider, float)>();
					foreach (var c in solid.Where(c => c != own)) {
						if (Overlap(own.bounds, c.bounds)) now.Add(Pair(own, c));
						else hits.Add((c, Entry(own.bounds, move, c.bounds)));
					}
					part = hits.Select(h => h.Item2).DefaultIfEmpty(1).Min();
					foreach (var h in hits.Where(h => h.Item2 <= part && h.Item2 < 1)) now.Add(Pair(own, h.Item1));
				}
				if (part < 1) body.velocity = Vector3.zero;
				else part = 1;
				t.position = t.position + move * part;
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) {
				pair.Item1.gameObject.Send("OnCollisionEnter", new Collision { collider = pair.Item2 });
				pair.Item2.gameObject.Send("OnCollisionEnter", new Collision { collider = pair.Item1 });
			}
			touching = now;
		}
	}
}
