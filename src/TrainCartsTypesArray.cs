/*
 * A serializable holder for one cart slot's interchangeable models, which InitScript indexes by
 * train number.
 */
using UnityEngine;

[System.Serializable]
public class TrainCartsTypesArray {
	public GameObject[] TrainCartType;
}
