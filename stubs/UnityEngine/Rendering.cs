// Stand-in for Unity's renderers, materials, textures, sprites, lights and cameras (the engine is not available here).
// Nothing is drawn: there is no renderer.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		[NonSerialized]
		Material ownMaterial;

		/// <summary>
		/// The first use makes this renderer's own copy of the shared material.
		/// </summary>
		public Material material
		{
			get
			{
				if (ownMaterial == null)
				{
					ownMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					sharedMaterial = ownMaterial;
				}
				return ownMaterial;
			}
			set
			{
				ownMaterial = value;
				sharedMaterial = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture2D : Object
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
		}

		public int width { get; private set; }
		public int height { get; private set; }

		/// <summary>
		/// Coordinates outside the texture are clamped to its edge.
		/// </summary>
		public Color GetPixel(int x, int y)
		{
			x = Mathf.Clamp(x, 0, width - 1);
			y = Mathf.Clamp(y, 0, height - 1);
			return pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

		/// <summary>
		/// Reads the screen into the texture; with no renderer the screen is blank.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.black;
		}

		public void Apply() { }
	}

	public class Sprite : Object
	{
	}

	public class Light : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// A simple perspective on the 1920x1080 screen; z is the depth in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(Screen.width * 0.5f + p.x / p.z * f, Screen.height * 0.5f + p.y / p.z * f, p.z);
		}
	}
}
