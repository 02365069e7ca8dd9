// Stand-in for the Standard Assets helper MeshCombineUtility that CombineChildren calls: merges
// the instances' meshes into one, each vertex placed by its instance's matrix.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	// Triangle strips are not made: the result is always a plain triangle list.
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		var vertices = new List<Vector3>();
		var normals = new List<Vector3>();
		var uv = new List<Vector2>();
		var triangles = new List<int>();
		foreach (var combine in combines)
		{
			if (combine.mesh == null) continue;
			int offset = vertices.Count;
			var m = combine.mesh;
			foreach (var v in m.vertices) vertices.Add(combine.transform.MultiplyPoint(v));
			for (int i = 0; i < m.vertices.Length; i++)
			{
				normals.Add(i < m.normals.Length ? combine.transform.MultiplyVector(m.normals[i]).normalized : Vector3.zero);
				uv.Add(i < m.uv.Length ? m.uv[i] : new Vector2(0, 0));
			}
			foreach (var t in m.GetTriangles(combine.subMeshIndex)) triangles.Add(t + offset);
		}
		var mesh = new Mesh { name = "Combined Mesh" };
		mesh.vertices = vertices.ToArray();
		mesh.normals = normals.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = triangles.ToArray();
		return mesh;
	}
}
