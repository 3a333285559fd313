// Stand-in for the minimap asset's marker component: levelManager only enables it.
using UnityEngine;

public class MapMarker : MonoBehaviour { }
