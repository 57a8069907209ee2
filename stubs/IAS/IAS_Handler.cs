// Stand-in for the IAS ad banner: a behaviour that shows nothing.
using UnityEngine;

public class IAS_Handler : MonoBehaviour { }
