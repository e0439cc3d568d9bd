/*
 * Inverts a mesh at start so it renders from the other side: every normal is negated and each
 * triangle's winding is reversed, then any MeshCollider present is given the changed mesh.
 */
using UnityEngine;
 
[RequireComponent (typeof (MeshFilter))]
 
public class ReverseNormals : MonoBehaviour {

	void Start() {
		MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		if (filter != null) {
			Mesh mesh = filter.mesh;
			
			// กลับทิศทาง normals
			Vector3[] normals = mesh.normals;
			for (int i = 0; i < normals.Length; i++) {
				normals[i] = -normals[i];
			}
			mesh.normals = normals;
			
			// กลับทิศทาง triangles
			for (int sub = 0; sub < mesh.subMeshCount; sub++) {
				int[] tris = mesh.GetTriangles(sub);
				for (int i = 0; i < tris.Length; i += 3) {
					// Swapping the first two indices reverses the winding, e.g. (0,1,2) becomes
					// (1,0,2), so culling treats the face as pointing the other way.
					int tmp = tris[i];
					tris[i] = tris[i + 1];
					tris[i + 1] = tmp;
				}
				mesh.SetTriangles(tris, sub);
			}
		}

		// อัปเดต Collider เพื่อให้สอดคล้องกับ mesh ใหม่ พร้อมตรวจสอบ null ด้วย
		MeshCollider meshCollider = GetComponent<MeshCollider>();
		if (meshCollider != null && filter != null) {
			meshCollider.sharedMesh = filter.mesh;
		}
	}
}
