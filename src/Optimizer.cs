using UnityEngine;

/// <summary>
/// Hides tagged objects that are farther than a threshold from this object and shows nearer ones:
/// Start checks every tagged object once, then Update rechecks one object per frame in turn while
/// on is set.
/// </summary>
public class Optimizer : MonoBehaviour {
	public bool on;
	/// <summary>
	/// This is compared with squared distance, so 100 means 10 units.
	/// </summary>
	public float sqrDist;
	public int steps = 0;
	public string gtag;
	int x = 0;
	GameObject[] g;
	Transform[] trg;
	Vector3 vdist;
	Transform tr;

	void Start () {
		tr = transform;
		g = GameObject.FindGameObjectsWithTag(gtag);
		trg = new Transform[g.Length];
		for (int i = 0; i < g.Length; i++) {
			trg [i] = g [i].transform;
			if(g[i] != null){
				vdist = trg[i].position - tr.position;
				if(g[i].activeSelf){
					if(vdist.sqrMagnitude >= sqrDist){
						g[i].SetActive(false);	
					}	
				}else{
					if(vdist.sqrMagnitude <= sqrDist){
						g[i].SetActive(true);	
					}	
				}
			}
		}
		Debug.Log ("<color=red>LOD OBJS = " + g.Length + "</color>");
	}

	void Update () {
		if (on) {
			// x advances before the check, so index 0 is visited last in each pass.
			x++;
			if (x >= g.Length) {
				x = 0;
			}
			if(g.Length > 0 && g[x] != null){
				vdist = trg[x].position - tr.position;
				if(g[x].activeSelf){
					if(vdist.sqrMagnitude >= sqrDist){
						g[x].SetActive(false);	
					}	
				}else{
					if(vdist.sqrMagnitude <= sqrDist){
						g[x].SetActive(true);	
					}	
				}
			}
		}
	}
}
