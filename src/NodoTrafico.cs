/*
 * Marker component; PathManager uses the positions of child objects carrying it as path points.
 */
using UnityEngine;

public class NodoTrafico : MonoBehaviour {


}
