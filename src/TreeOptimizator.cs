/*
 * Culls child renderers by their horizontal distance to the main camera. Their x and z positions
 * are read once in Start, so later movement is ignored. Every 16th frame, each renderer farther
 * than distDraw is disabled and each one within it is enabled again. The isDraw flag means a
 * renderer's enabled state is written only when it changes.
 */
using UnityEngine;

public class TreeOptimizator : MonoBehaviour 
{
	public TreeOpti[] trees;
	Transform camTr;
	int timer;
	Vector2 vPosCamera;
	public float distDraw=300;

	Vector2 vector = new Vector2(0, 0);
	public class TreeOpti
	{
		public Renderer rend;
		public Vector2 vPos;
		public bool isDraw=true;

		public TreeOpti(Renderer r,Vector3 v)
		{
			rend=r;
			// Keeps x and z and drops the height, so only ground distance counts.
			vPos.x=v.x;
			vPos.y=v.z;
		}
	}

	void Start () 
	{
		Renderer[] rends=transform.GetComponentsInChildren<Renderer>();
		trees = new TreeOpti[rends.Length];

		for(int i=0;i<rends.Length;i++)
		{
			trees[i]= new TreeOpti(rends[i],rends[i].transform.position);
		}
		camTr=Camera.main.transform;
	}

	void Update () 
	{
		timer++;
		// The timer counts 1 to 16 and then resets, so a culling pass runs on every 16th frame.
		if(timer>15)
		{
			timer=0;

			vPosCamera.x=camTr.position.x;
			vPosCamera.y=camTr.position.z;

			for(int i=0;i<trees.Length;i++)
			{
				if(Distance(vPosCamera,trees[i].vPos)>distDraw)
				{
					if(trees[i].isDraw==true)
					{
						trees[i].rend.enabled=false;
						trees[i].isDraw=false;
					}
				}
				else
				{
					if(trees[i].isDraw==false)
					{
						trees[i].rend.enabled=true;
						trees[i].isDraw=true;
					}
				}
			}
		}
	}

	public float Distance(Vector2 a, Vector2 b)
	{
		// Writes into the shared field vector to avoid creating a new struct on each call.
		vector.x=a.x-b.x;
		vector.y=a.y-b.y;
		return (float)System.Math.Sqrt(vector.x * vector.x + vector.y * vector.y);
	}
}
