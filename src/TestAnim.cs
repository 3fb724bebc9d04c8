using UnityEngine;

/// <summary>
/// Pushes value into the animator every frame, so inspector edits apply immediately.
/// </summary>
public class TestAnim : MonoBehaviour
{

	public Animator animator;
	public int value=1;
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		animator.SetInteger("switch", value );
	}
}
