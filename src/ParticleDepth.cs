/*
 * On Awake, applies the configured sorting layer name and order to every active Renderer on this
 * object and its children.
 */
using UnityEngine;

public class ParticleDepth : MonoBehaviour
{
    public string SortingLayerName;
    public int SortingOrder;

    void Awake ()
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();

        foreach (Renderer renderer in renderers)
        {
            renderer.sortingOrder = SortingOrder;
            renderer.sortingLayerName = SortingLayerName;
        }
    }
}
