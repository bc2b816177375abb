// Stand-in for Unity's rendering, camera and hit-test classes. Nothing is drawn: renderers,
// materials, texts and GUI draws only hold what would be shown, for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>
	/// Not shared: each renderer holds its own, as Unity's renderer.material is.
	/// </summary>
	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// size and center in the object's own units, times its localScale.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;

		internal bool Holds(Ray ray, out float near)
		{
			Vector3 s = transform.localScale;
			Vector3 half = new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) / 2f;
			Vector3 c = transform.position + center;
			near = c.z - Mathf.Abs(half.z);
			return Mathf.Abs(ray.origin.x - c.x) <= Mathf.Abs(half.x) && Mathf.Abs(ray.origin.y - c.y) <= Mathf.Abs(half.y)
				&& c.z + Mathf.Abs(half.z) >= ray.origin.z;
		}
	}

	/// <summary>
	/// Orthographic only: the screen's height spans twice orthographicSize world units.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled collider of a live, active object whose box holds the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Host.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !go.activeInHierarchy) continue;
				if (box.Holds(ray, out float near) && near < best)
				{
					best = near;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public class GUISkin : Object
	{
	}

	/// <summary>
	/// Draws are recorded for the frame; the host reads them.
	/// </summary>
	public static class GUI
	{
		internal static readonly List<string> draws = new List<string>();

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			draws.Add("texture " + (image == null ? "none" : image.name) + " " + position);
		}

		public static void Box(Rect position, string text)
		{
			draws.Add("box \"" + text + "\" " + position);
		}
	}
}
