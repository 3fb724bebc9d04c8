using UnityEngine;

/// <summary>
/// You can use this to set up renderqueues on any materials that only come with a shader.
/// This is usually used in DX11 only, or with hardware specific effects that have very setup.
/// dependent renderqueues.
/// 
/// It is not neccesarry in most cases. Set a proper queue on your materials with a shader that has
/// queue: setting in the shader instead.
/// </summary>

[AddComponentMenu("Effects/SetRenderQueue")]
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour
{
	public int[] queues;
	public int queue = 1;

	protected void Start()
	{
        // Without a renderer, a shared material and a queues array, nothing changes.
        if (!GetComponent<Renderer>() || !GetComponent<Renderer>().sharedMaterial || queues == null)
            return;

        // Editing sharedMaterial affects every renderer using that material asset.
        GetComponent<Renderer>().sharedMaterial.renderQueue = queue;

        // Queues map to material slots by index. Surplus entries or slots are ignored, and
        // queues[0] overrides the value set above.
        for (var i = 0; i < queues.Length && i < GetComponent<Renderer>().sharedMaterials.Length; i++)
            GetComponent<Renderer>().sharedMaterials[i].renderQueue = queues[i];
	}
}
