/*
 * Copies the public Layer and Order fields into the attached Renderer's sorting layer ID and
 * sorting order. This happens at Start and on each inspector validation, in edit mode as well as
 * play mode. SetAboveParent sets both fields from the parent's renderer and then applies them.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OrderAndLayer : MonoBehaviour 
{
    public int Layer;
    public int Order;

    void Start() 
    {
        OnValidate();
    }

    void OnValidate() 
    {
        GetComponent<Renderer>().sortingOrder = Order;
        GetComponent<Renderer>().sortingLayerID = Layer;
    }

    [ContextMenu("SetAboveParent")]
    public void SetAboveParent() 
    {
        // Needs a parent transform. When the parent has no Renderer, nothing changes, and
        // otherwise a parent with order 3 gives this renderer order 4 in the same layer.
        Renderer parentRenderer = transform.parent.GetComponent<Renderer>();

        if (parentRenderer) 
        {
            Layer = parentRenderer.sortingLayerID;
            Order = parentRenderer.sortingOrder + 1;
            OnValidate();
        }
    }
}
