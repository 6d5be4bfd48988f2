// Stand-in for the Unity engine's built-in components (namespace UnityEngine): transform, camera,
// box collider and ray casts, renderer, particles, GUI texture and sound. They keep what is set and
// draw or play nothing; a sound prints one line. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);

		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public void DetachChildren() {
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}
	}

	/// <summary>
	/// Orthographic, looking along +z.
	/// </summary>
	public class Camera : Component {
		public float orthographicSize = 5.0f;

		/// <summary>
		/// The scene's first camera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject o in Engine.objects) {
					Camera camera = o.GetComponent<Camera>();
					if (camera != null)
						return camera;
				}
				return null;
			}
		}

		/// <summary>
		/// Starts at the world point under the screen pixel and looks along the view.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			float unit = orthographicSize * 2.0f / Screen.height;
			Vector3 eye = transform.position;
			Vector3 origin = new Vector3(eye.x + (position.x - Screen.width / 2.0f) * unit, eye.y + (position.y - Screen.height / 2.0f) * unit, eye.z);
			return new Ray(origin, new Vector3(0.0f, 0.0f, 1.0f));
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}

		public Vector3 GetPoint(float distance) {
			return origin + direction * distance;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Collider : Component {
	}

	/// <summary>
	/// A box of its size around its object's position.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1.0f, 1.0f, 1.0f);

		internal bool Hit(Ray ray, out float distance) {
			float near = 0.0f;
			float far = float.MaxValue;
			distance = 0.0f;
			for (int axis = 0; axis < 3; axis++) {
				float min = transform.position[axis] - size[axis] / 2.0f;
				float max = min + size[axis];
				float origin = ray.origin[axis];
				float direction = ray.direction[axis];
				if (direction == 0.0f) {
					if (origin < min || origin > max)
						return false;
					continue;
				}
				float t1 = (min - origin) / direction;
				float t2 = (max - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public static class Physics {
		/// <summary>
		/// The nearest box collider of an active object on the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects) {
				BoxCollider box = o.GetComponent<BoxCollider>();
				float distance;
				if (o.active && box != null && box.Hit(ray, out distance) && distance < nearest) {
					nearest = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Material {
		Dictionary<string, Color> _colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color) {
			_colors[propertyName] = color;
		}

		public Color GetColor(string propertyName) {
			return _colors[propertyName];
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public int particleCount;

		public void Emit(int count) {
			particleCount += count;
		}
	}

	public class GUITexture : Component {
		public Color color;
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUISkin : Object {
	}

	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine("Sound " + gameObject.name);
		}
	}
}
