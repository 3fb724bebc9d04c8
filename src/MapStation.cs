/*
 * Builds a strip of station icons for one of three lines and moves each icon every frame by its
 * distance from the train's position. Awake reads the saved "Line" value and fills the per-line
 * tables of names, positions and radii. Start depends on those tables and spawns one icon per
 * station as a child of this object. Update places icons within the radius along local y and parks
 * the rest off to the side. While Control.Stantion is true, it hides every icon along with the
 * line and train sprites.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;
using UnityEngine.UI;  
using UnityEngine.EventSystems;

public class MapStation : MonoBehaviour
{
	public Transform trPlayer;
	public GameObject prefPointStation;
	public SpriteRenderer lineSpr,trainSpr;

	/// <summary>
	/// Pairs a station's track position and name with its spawned icon transform; HideIcon parks
	/// the icon at local x = 50.
	/// </summary>
	[System.Serializable]
	public class Station{
		public string name;
		public Transform t;
		public int km;
		Vector3 vHide=new Vector3(50,0,0);
		public Station(int kmIn,string n,Transform tIn){
			km=kmIn;
			name=n;
			t =tIn;
		}
		public void HideIcon(){
			t.localPosition=vHide;
		}
	}
	[System.Serializable]
	public class StationKM{
		public int st;
		public string nameStation;
		public float km;
	}
	public List<StationKM> listKM=new List<StationKM>();

	public Station[] stations;

	public Transform start;
	private Vector3 vPosIcon;
	public trainCar MyTrain;
	public int LineNumber;
	public string[][] LineStations;
	public int[][] StationPoints;
	public int[] LineRadius;
	public float radius=50;
	public int targetStations=10;
	private Vector3 vPosPlayer;
	private float dist;
	private bool invert;
	private Vector3 vPosTemp;
	void Awake(){
		// LineNumber must be 0, 1 or 2, since it indexes the three-entry tables below.
		LineNumber=PlayerPrefs.GetInt("Line");

		LineStations=new string[3][];
		StationPoints=new int[3][];
		LineRadius=new int[]{200,100,100};

		radius=LineRadius[LineNumber];

		LineStations[0]=new string[]{"Belorusskaya","Novoslobodskaya","Prospekt Mira","Komsomolskaya","Kurskaya",
									 "Taganskaya","Paveletskaya","Dobryninskaya","Oktyabrskaya","Park Kultury","Kiyevskaya",
									 "Krasnopresnenskaya","Belorusskaya"};

		// Positions pair by index with the names above; each line's two arrays have equal length
		// (13, 21 and 15).
		StationPoints[0]=new int[]{95,535,867,1430,2365,
								   2698,3095,3535,3865,4435,
								   5365,5697,6095};

		LineStations[1]=new string[]{"Aleksandrovsky Sad","Arbatskaya","Smolenskaya","Kiyevskaya","Vystavochnaya",
									 "Mezhdunarodnaya","Studencheskaya","Kutuzovskaya","Fili","Bagrationovskaya",
									 "Bagrationovskaya","Fili","Kutuzovskaya","Studencheskaya","Mezhdunarodnaya",
									 "Vystavochnaya","Kiyevskaya","Smolenskaya","Arbatskaya","Aleksandrovsky Sad",
									 "Aleksandrovsky Sad"};

		StationPoints[1]=new int[]{43,163,264,454,573,
								   675,785,903,1023,1125,
								   1293,1394,1514,1634,1742,
								   1844,1964,2153,2255,2375,2542};

		LineStations[2]=new string[]{"Marksistskaya","Ploshchad Ilyicha","Aviamotornaya","Shosse Entuziastov",
									 "Perovo","Novogireevo","Novokosino","Novokosino","Novogireevo","Perovo","Shosse Entuziastov","Aviamotornaya",
									 "Ploshchad Ilyicha","Marksistskaya","Marksistskaya"};

		StationPoints[2]=new int[]{42,298,459,596,758,
								   919,1066,1291,1438,1600,
								   1761,1898,2059,2314,2541};
	}
	public int station;
	void Start () 
	{			
		vPosTemp=trPlayer.position;

		stations=new Station[LineStations[LineNumber].Length];
		GameObject go=null;

		for(int i=0;i<LineStations[LineNumber].Length;i++){
			go = Instantiate(prefPointStation, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.parent=this.transform;

			go.GetComponent<IconStation>().SetName(LineStations[LineNumber][i]);
			stations[i]=new Station(StationPoints[LineNumber][i],LineStations[LineNumber][i],go.transform);
		}
	}

	private bool activ;

	public bool saveData;
	public Vector3 vStartPlayer;
	void Update () 
	{
		if(!Control.Stantion)
		{
			lineSpr.enabled=true;
			trainSpr.enabled=true;

			vPosPlayer = trPlayer.position;

			for(int i=0;i<stations.Length;i++){
				Station station = stations[i];

				// A station is shown when it lies less than radius from MyTrain.i, on either side
				// of it.
				if((station.km>=MyTrain.i && station.km-MyTrain.i<radius) || (station.km<=MyTrain.i && MyTrain.i-station.km<radius)){
					float perelS;

					if(station.km>MyTrain.i){
						// With radius 200, a station at 535 and the train at 435 give 100 / 200 =
						// 0.5, so the icon sits at local y 0.5; stations behind the train get
						// negative y, which keeps shown icons between -1 and 1.
						perelS=(station.km-MyTrain.i)/radius;

						vPosIcon.y=perelS;
					}
					else{
						perelS=(MyTrain.i-station.km)/radius;
						vPosIcon.y=-perelS;
					}
					station.t.localPosition=vPosIcon;
				}
				else{
					station.HideIcon();
				}
			}
		}
		else{
			lineSpr.enabled=false;
			trainSpr.enabled=false;
			for(int i=0;i<stations.Length;i++){
				Station station = stations[i];
				station.HideIcon();
			}
		}
	}

	public void Forw(){
		invert=false;
	}
	public void Back(){
		invert=true;
	}
}
