/*
 * Stretches the horizontal positions of the listed buttons by the ratio of screen aspect to a w:h
 * design aspect, always working from positions recorded in Awake, so repeated calls do not
 * compound.
 */
using UnityEngine;

public class Resizer : MonoBehaviour {
	public GameObject[] btn;
	public float w = 4f;
	public float h = 3f;
	private float k = 1f;
	private Vector3[] vbtn;
	private float cw;
	private float ch;
	private float ck;

	public void ResizeGUI(){
		k = w / h;
		cw = Screen.width;
		ch = Screen.height;
		ck = cw / ch;
		for (int i = 0; i < btn.Length; i++) {
			// With w 4, h 3 and a 1920 by 1080 screen, the factor is 1.778 / 1.333 = 1.333, so x
			// 300 becomes 400.
			btn[i].transform.position = new Vector3(vbtn[i].x*ck/k, vbtn[i].y, vbtn[i].z);
		}
	}

	public void Awake(){
		vbtn = new Vector3[btn.Length];
		for (int i = 0; i < btn.Length; i++) {
			vbtn[i] = btn[i].transform.position;
		}
		ResizeGUI();

	}

	public void Update () {
		if (Input.GetKeyDown(KeyCode.U)){
			ResizeGUI();
		}
	}
}
