/*
 * Builds and caches a grid of tiny triangles for a screen effect. GetMeshes splits width × height
 * triangles over as many meshes as the per-mesh cap needs, and GetMesh fills each mesh with one
 * triangle per grid cell. The static array is shared by every caller until Cleanup destroys it.
 */
using UnityEngine;

[System.Serializable]
public class Triangles : MonoBehaviour {
	[System.NonSerialized]
	public static Mesh[] meshes;
	[System.NonSerialized]
	public static int currentTris;
	[System.NonSerialized]
	public static int currentWidth;

	/// <summary>
	/// Returns false when the array is absent or any of its meshes has been destroyed, which makes
	/// GetMeshes rebuild them.
	/// </summary>
	public static bool HasMeshes () {
		if (meshes == null)
			return false;
		foreach (Mesh mesh in meshes)
			if (mesh == null)
				return false;
		return true;
	}

	public static void Cleanup () {
		if (meshes == null)
			return;
		for (int i = 0; i < meshes.Length; i++) {
			if (meshes[i] != null) {
				DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		meshes = null;
	}

	public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
		// The cache is reused whenever width and height match the last build.
		if (HasMeshes () && currentTris == (totalWidth * totalHeight) && currentWidth == totalWidth)
			return meshes;

		int meshMaxTriCount = 21666;
		int totalTris = totalWidth * totalHeight;
		currentTris = totalTris;
		currentWidth = totalWidth;

		// Example: 100 × 500 = 50000 triangles gives ceil(50000 / 21666) = 3 meshes, holding
		// 21666, 21666 and 6668 triangles.
		int meshCount = Mathf.CeilToInt(1f * totalTris / (1f * meshMaxTriCount));
		meshes = new Mesh[meshCount];

		int remainingTris = 0;
		int meshIndex = 0;
		for (int i = 0; i < totalTris; i += meshMaxTriCount, meshIndex++) {
			remainingTris = Mathf.FloorToInt(Mathf.Clamp(totalTris - i, 0, meshMaxTriCount));
			meshes[meshIndex] = GetMesh(remainingTris, i, totalWidth, totalHeight);
		}

		return meshes;
	}

	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		Mesh m = new Mesh();
		m.hideFlags = HideFlags.DontSave;
		
		Vector3[] vertices = new Vector3[triCount * 3];
		Vector2[] uv = new Vector2[triCount * 3];
		Vector2[] uv2 = new Vector2[triCount * 3];
		int[] triangles = new int[triCount * 3];

		float unit = 0.0075f;

		for(int i = 0; i < triCount; i ++) {
			int i3 = i * 3;
			int u = triOffset + i;
			float x = ((u % totalWidth));
			float y = Mathf.Floor((u / totalWidth));

			float quadX = x / totalWidth;
			float quadY = y / totalHeight;

			// All three vertices share one position on a −1..1 grid; the uv corners tell a shader
			// which corner is which, and uv2 carries the cell. Example: width 4, u = 6 gives
			// column 2, row 1 and quadX 0.5.
			Vector3 v0 = new Vector3((quadX * 2) - 1, (quadY * 2) - 1, 1);
			vertices[i3 + 0] = v0;
			vertices[i3 + 1] = v0;
			vertices[i3 + 2] = v0;
			
			uv[i3 + 0] = new Vector2(0, 0);
			uv[i3 + 1] = new Vector2(1, 0);
			uv[i3 + 2] = new Vector2(0, 1);
			
			uv2[i3 + 0] = new Vector2(quadX, quadY);
			uv2[i3 + 1] = new Vector2(quadX, quadY);
			uv2[i3 + 2] = new Vector2(quadX, quadY);
			
			triangles[i3 + 0] = i3 + 0;
			triangles[i3 + 1] = i3 + 1;
			triangles[i3 + 2] = i3 + 2;
		}
		
		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uv;
		m.uv2 = uv2;
		return m;
	}
}
