// Stand-in for the outside minimap asset: a marker the game only switches off.
using UnityEngine;

public class MapMarker : MonoBehaviour { }
