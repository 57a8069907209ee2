/*
 * On start, gives this vehicle's path-following component the path from the assigned PathManager,
 * then scales every child Animator's speed by the vehicle's MaxSpeed divided by 10.
 */
using UnityEngine;
using UnitySteer.Behaviors;

public class ControlDeVehiculo : MonoBehaviour {

	public PathManager path;
	
	private float velAnim;
	
	// Use this for initialization
	void Start () {
		InicializarPath ();
	}
	
	private void InicializarPath()
	{
		GetComponent<SteerForPathSimplified>().Path = path.GetPathway ();
		
		AutonomousVehicle _vehiculo = GetComponent<AutonomousVehicle>();
		
		// With no AutonomousVehicle attached, the path is still set but the animators are left
		// unscaled.
		if(_vehiculo)
		{
			velAnim = _vehiculo.MaxSpeed;
			
			Animator[] _animaciones = GetComponentsInChildren<Animator>();
			for(int i = 0; i<_animaciones.Length;i++)
			{
				// For example, a MaxSpeed of 20 turns an animator speed of 1 into 2.
				_animaciones[i].speed = _animaciones[i].speed*(velAnim/10);
			}
		}
	}
}
