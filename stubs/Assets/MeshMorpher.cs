// Stand-in for the MeshMorpher asset: blends a closed and an open mesh into the MeshFilter's mesh.
using UnityEngine;

public class MeshMorpher : MonoBehaviour
{
	public Mesh closedMesh;
	public Mesh openMesh;
	public float closeSpeed = 1;
	public float direction;
	public float blend;

	public void Open() { direction = 1; }
	public void Close() { direction = -closeSpeed; }

	void Update()
	{
		blend = Mathf.Clamp01(blend + direction * Time.deltaTime);
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter == null || filter.mesh == null || closedMesh == null || openMesh == null) return;
		var vertices = new Vector3[closedMesh.vertices.Length];
		for (int i = 0; i < vertices.Length; i++) vertices[i] = Vector3.Lerp(closedMesh.vertices[i], openMesh.vertices[i], blend);
		filter.mesh.vertices = vertices;
	}
}
