using UnityEngine;

public class SmoothFollowTarget: MonoBehaviour
{
   public Transform target;
   public float height = 1.0f;
   
   void Update()
   {
       // height is added to the target's y. There is no smoothing.
       Vector3 targetPos = new Vector3(target.position.x,target.position.y + height,target.position.z);
       transform.position =targetPos;
   }
}
