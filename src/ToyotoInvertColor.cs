/*
 * Sets a renderer's material colour to the RGB inverse of a given colour with full alpha; for
 * example, (0.2,0.5,1) becomes (0.8,0.5,0).
 */
using UnityEngine;

public class ToyotoInvertColor : MonoBehaviour {

    public MeshRenderer meshRenderer;

    public void SetInvertColor(Color c)
    {
        meshRenderer.GetComponent<MeshRenderer>().material.color = Invert(c);
    }

    public void SetInvertColorSharedMaterial(Color c)
    {
        meshRenderer.GetComponent<MeshRenderer>().sharedMaterial.color = Invert(c);

    }

    public Color Invert(Color col)
    {
        return new Color(1 - col.r, 1 - col.g, 1 - col.b, 1);
    }

}
