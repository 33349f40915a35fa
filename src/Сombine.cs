/*
 * Merges the meshes of all MeshFilters found under this object into one mesh on a MeshFilter added
 * to this object, then draws it with the first child's material and hides the original renderers.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(MeshRenderer))]
public class Сombine : MonoBehaviour
{
	public virtual void Start()
	{
		Component[] meshFilters = GetComponentsInChildren(typeof(MeshFilter));
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		int i;
		MeshFilter meshFilter;
		for (i = 0; i < meshFilters.Length; i++)
		{
			meshFilter = (MeshFilter)meshFilters[i];
			combine[i].mesh = meshFilter.sharedMesh;
			// Each part's localToWorldMatrix bakes its placement into the merged mesh.
			combine[i].transform = meshFilter.transform.localToWorldMatrix;
		}
		meshFilter = (MeshFilter)transform.gameObject.AddComponent(typeof(MeshFilter));
		meshFilter.mesh.CombineMeshes(combine);
		// Only the first child's material is used, so every merged part is drawn with it.
		transform.gameObject.renderer.sharedMaterial = transform.GetChild(0).renderer.sharedMaterial;
		for (int child = 0; child < meshFilters.Length; child++)
		{
			// Hiding the parts keeps them from being drawn twice.
			meshFilters[child].renderer.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
