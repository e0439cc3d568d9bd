// Stand-in for the Unity engine's parts that src/ only switches and reads (UnityEngine, UnityEngine.UI):
// sound, particles, animators, sprites, colliders, camera, UI images and meshes are plain state here.
// Nothing is played, drawn or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class SpriteRenderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
	}

	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	// The one camera: the screen and the world share their points here.
	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera ();

		public float aspect { get; set; }

		public Vector3 ScreenToWorldPoint (Vector3 position) => position;
	}

	public class Mesh : Object
	{
		Vector3[] normalArray = new Vector3[0];
		readonly List<int[]> submeshes = new List<int[]> { new int[0] };

		public Vector3[] normals {
			get => (Vector3[])normalArray.Clone ();
			set => normalArray = (Vector3[])value.Clone ();
		}

		public int subMeshCount {
			get => submeshes.Count;
			set {
				while (submeshes.Count < value)
					submeshes.Add (new int[0]);
				submeshes.RemoveRange (value, submeshes.Count - value);
			}
		}

		public int[] GetTriangles (int submesh) => (int[])submeshes[submesh].Clone ();

		public void SetTriangles (int[] triangles, int submesh)
		{
			submeshes[submesh] = (int[])triangles.Clone ();
		}

		internal Mesh Copy ()
		{
			Mesh copy = new Mesh { name = name, normalArray = normals };
			copy.submeshes.Clear ();
			copy.submeshes.AddRange (submeshes.ConvertAll (t => (int[])t.Clone ()));
			return copy;
		}
	}

	public class MeshFilter : Component
	{
		Mesh shared;
		bool own;

		public Mesh sharedMesh {
			get => shared;
			set {
				shared = value;
				own = false;
			}
		}

		// The first read gives the object its own copy of the shared mesh.
		public Mesh mesh {
			get {
				if (!own) {
					shared = shared == null ? new Mesh () : shared.Copy ();
					own = true;
				}
				return shared;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount { get; set; } = 1;
		public Color color { get; set; } = Color.white;
	}
}
