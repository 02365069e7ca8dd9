using UnityEngine;
using System.Collections;


[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	/// This script combines children meshes at startup. This will add a MeshRender and
	/// a MeshFilter to the gameObject if they are not already available.
	/// This has some preconditions: The childrens need to have a MeshFilter and a Renderer attached.
	/// All of them also must in the same manner either be active or inactive.
	/// The uses materials of the childerns must be shared.
	
	/// Use Triangle Strips can improve rendering performance
	/// on some systems.
	public bool generateTriangleStrips  = true;
	
	
	// Use this for initialization
	void Start () {
		// This includes this object's own MeshFilter, and only components on active objects.
		Component[] filters=GetComponentsInChildren(typeof(MeshFilter));
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		
		for (int i=0;i<filters.Length;i++)
		{
			MeshFilter filter=(MeshFilter)filters[i];
			Renderer curRenderer =  filters[i].renderer;
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
			instance.mesh = filter.sharedMesh;
			// Children that lack a renderer, have it disabled, or have no mesh are left untouched.
			if (curRenderer!=null && curRenderer.enabled && instance.mesh!=null) {
				// Multiplying worldToLocal by the child's localToWorld puts its vertices in this
				// object's space, so the result lines up under this transform.
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
	
	
				Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++){
					// Materials past the mesh's submesh count reuse the last submesh: 3 materials
					// on 2 submeshes map to 0, 1, 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
					
					// Instances are grouped by shared material reference, giving one combined mesh
					// per material.
					ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null) {
						objects.Add(instance);
					}
					else
					{
						objects = new ArrayList ();
						objects.Add(instance);
						materialToMesh.Add(materials[m], objects);
					}
				}
				
				// Source renderers are disabled, not destroyed, so the children keep their
				// objects.
				curRenderer.enabled = false;
			}
		}
		
		// With no usable children the table is empty and nothing is added.
		foreach (DictionaryEntry de in materialToMesh) {
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			
			// We have a maximum of one material, so just attach the mesh to our own game object
			if (materialToMesh.Count == 1)
			{
				// Make sure we have a mesh filter & renderer
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));
				
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");
				
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
				
			}
			// We have multiple materials to take care of, build one mesh / gameobject for each material
			// and parent it to this object
			else{
				// One child is made per material, with an identity local transform, because the
				// vertices are already in this object's space.
				GameObject go = new GameObject("Combined mesh");
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (Material)de.Key;
				MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
}
