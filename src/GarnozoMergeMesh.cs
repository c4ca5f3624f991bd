/*
 * At start, merges every active child mesh, plus any on this object, into one mesh on this object.
 * Each source becomes its own submesh with its shared material, and the source objects are then
 * deactivated.
 */
using UnityEngine;

public class GarnozoMergeMesh : MonoBehaviour
{
    void Start()
    {
        MeshRenderer[] meshRenderers = this.GetComponentsInChildren<MeshRenderer>();      
        // Materials and submeshes are paired by index, so each source needs both a MeshRenderer
        // and a MeshFilter, found in the same order.
        Material[] materials = new Material[meshRenderers.Length];
        for (int i = 0; i < meshRenderers.Length; i++)
        {
            materials[i] = meshRenderers[i].sharedMaterial;
        }

        MeshFilter[] meshFilters = this.GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];
        for (int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            // Vertices are baked in world space, so the merged mesh lines up only while this
            // object has an identity transform.
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);
        }

        MeshRenderer meshRender = gameObject.AddComponent<MeshRenderer>();
        MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
        meshFilter.mesh = new Mesh();
        meshFilter.mesh.CombineMeshes(combine, false);
        this.gameObject.SetActive(true);
        meshRender.sharedMaterials = materials;
    }
}
