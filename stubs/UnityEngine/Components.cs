// Stand-in for the Unity engine's built-in components and assets (see README): cameras, sound,
// rendering, physics bodies and colliders, textures. Nothing is drawn, heard or simulated; each
// keeps the state that the game's scripts set and read.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.SceneObjects())
					if (g.tag == "MainCamera" && g.activeInHierarchy)
					{
						Camera c = g.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		/// <summary>A ray from the camera through a screen point, for a perspective view.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float x = (2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height;
			float y = (2f * position.y / Screen.height - 1f) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class GUILayer : Behaviour { }

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored, and isPlaying stays true until Stop because nothing plays; in
		/// Unity it turns false once the clip ends.
		/// </summary>
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;

		/// <summary>This renderer's own copy of its material, named "... (Instance)".</summary>
		public Material material
		{
			get
			{
				if (instance == null && sharedMaterial != null)
				{
					instance = (Material)sharedMaterial.Copy();
					instance.name = sharedMaterial.name + " (Instance)";
				}
				return instance;
			}
			set { instance = value; }
		}
	}

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
		/// <summary>
		/// This does nothing here; Unity recomputes the mesh normals from its triangles.
		/// </summary>
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		Mesh instance;

		/// <summary>This filter's own copy of its mesh.</summary>
		public Mesh mesh
		{
			get
			{
				if (instance == null && sharedMesh != null) { instance = new Mesh(); instance.vertices = sharedMesh.vertices; }
				return instance;
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	/// <summary>A body whose forces change its velocity; nothing moves it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;
		/// <summary>
		/// Forces change velocity at once, as one 0.02 s step, and nothing moves the body; Unity
		/// applies them during the next physics steps and integrates the motion.
		/// </summary>
		const float Step = 0.02f;

		public void AddForce(float x, float y, float z) { if (!isKinematic) velocity += new Vector3(x, y, z) * (Step / mass); }
		public void AddRelativeTorque(float x, float y, float z) { if (!isKinematic) angularVelocity += transform.rotation * new Vector3(x, y, z) * (Step / mass); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition;
			if (isKinematic || away.magnitude > explosionRadius) return;
			// The upwardsModifier is ignored, and the push does not weaken with distance; Unity
			// scales the force down toward the radius and applies upwardsModifier.
			velocity += away.normalized * explosionForce * (Step / mass);
		}
	}

	public class Rigidbody2D : Component { }

	/// <summary>A box collider: its box is centred on the transform plus center, size scaled by the transforms.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public struct ContactPoint
	{
		public Collider thisCollider { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		internal Collision(GameObject other, Collider own)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint { thisCollider = own } };
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; private set; }
		public Collider2D otherCollider { get; private set; }
		internal Collision2D(GameObject other, Collider2D own) { gameObject = other; otherCollider = own; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		/// <summary>The nearest enabled collider box of an active object that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject g in Engine.SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				// The box is axis-aligned and ignores the object's rotation; Unity tests the
				// collider as rotated.
				Vector3 half = Vector3.Scale(c.size, g.transform.lossyScale) * 0.5f;
				Vector3 mid = g.transform.position + c.center;
				// Because near starts at 0, a ray that starts inside a box hits it at distance 0;
				// Unity does not report colliders that contain the ray's origin.
				float near = 0f, far = best;
				if (Slab(ray.origin.x, ray.direction.x, mid.x - Math.Abs(half.x), mid.x + Math.Abs(half.x), ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, mid.y - Math.Abs(half.y), mid.y + Math.Abs(half.y), ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, mid.z - Math.Abs(half.z), mid.z + Math.Abs(half.z), ref near, ref far)
					&& near <= best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(dir) < 1e-8f) return origin >= min && origin <= max;
			float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			near = Math.Max(near, t1);
			far = Math.Min(far, t2);
			return near <= far;
		}
	}

	/// <summary>Counts the particles it was asked to emit.</summary>
	public class ParticleEmitter : Component
	{
		public int particleCount { get; private set; }
		public void Emit() { particleCount++; }
	}

	public class Font : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture
	{
		byte[] rgb;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			rgb = new byte[width * height * 3];
		}

		/// <summary>Copies a block of the screen, which the stand-in keeps blank (black).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
				Array.Clear(rgb, (y * width + destX) * 3, Math.Max(0, Math.Min(width - destX, (int)source.width)) * 3);
		}

		public void Apply() { }

		/// <summary>The pixels as a PNG file: signature, IHDR, one zlib IDAT, IEND.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(rgb, y * width * 3, width * 3);
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>Reads the size of a PNG; other data gives the engine's 8 x 8 placeholder.</summary>
		internal static Texture2D FromFile(byte[] data)
		{
			bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			return png ? new Texture2D(ReadBigEndian(data, 16), ReadBigEndian(data, 20)) : new Texture2D(8, 8);
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			BigEndian(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			byte[] crc = new byte[4];
			BigEndian(crc, 0, (int)Crc32(body));
			s.Write(crc, 0, 4);
		}

		static uint Crc32(byte[] bytes)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in bytes)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static int ReadBigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// Rect and pivot are ignored here; Unity's sprite keeps them.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
	}

	/// <summary>Only a field type here: no touch input reaches the stand-in.</summary>
	public struct Touch { }
}
