/*
 * Holds shared static pointer state for the menu screens. ButtonPick casts a ray from the GUI
 * camera through the mouse or each touch and records the collider it hits. A click is reported on
 * release: while the pointer is held over a collider, button holds that collider's name and Click
 * becomes 1. On the mouse path, the first frame without a press sets butt to 1 and Click to 0, and
 * the frame after that clears button and butt. Screens call mode 0 in Update, test button and
 * butt, then reset both to consume the click.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;  
using UnityEngine.EventSystems;

public class UI : MonoBehaviour {  
	public static string button=null;
	public static int Click;
	public static int butt;
	public static float x;
	public static float y;
	public static float x1;
	public static float y1;

	void Awake(){
		// Every Awake resets the static TouchPad to false, which selects the mouse path.
		TouchPad=false;
	}

	
	public static bool TouchPad;


	/// <summary>
	/// mode 0 runs press and release tracking; mode 1 only refreshes the hit point x, y under the
	/// mouse.
	/// </summary>
	public static void ButtonPick(Camera GUICam,int mode) {
		if(TouchPad){
			if(mode==0){
				foreach(Touch touch in Input.touches)
				{
					if (touch.phase!=TouchPhase.Ended && touch.phase!=TouchPhase.Canceled){
						RaycastHit hit;
						Ray ray = GUICam.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, -100));
						Physics.Raycast(ray, out hit);
						if (hit.collider != null )
						{
							x=hit.point.x;
							y=hit.point.y;
							button=hit.collider.name;
							if(Click==0)Click=1;
						}
					}
					else
						if(Click==1)
					{
						butt=1;
						Click=0;
					}
					else {
						button=null;
						butt=0;
					}
				}
			}
			else{

			}
		}
		else{
			if(mode==0){
				if (Input.GetMouseButton(0))
				{
					RaycastHit hit;
					Ray ray = GUICam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y , 100));
					Physics.Raycast(ray, out hit);
					if (hit.collider != null )
					{
						x=hit.point.x;
						y=hit.point.y;
						x1=hit.collider.transform.position.x;
						y1=hit.collider.transform.position.y;
						
						button=hit.collider.name;
						if(Click==0)Click=1;
					}
				}
				else
					if(Click==1)
				{
					butt=1;
					Click=0;
				}
				else {
					button=null;
					butt=0;
				}
			}
			else{
				RaycastHit hit;
				Ray ray = GUICam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y , 100));
				Physics.Raycast(ray, out hit);
				x=hit.point.x;
				y=hit.point.y;
			}
		}
	}
} 
