/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using EasyRoads3Dv3;

public class NodeBunch : MonoBehaviour {}
