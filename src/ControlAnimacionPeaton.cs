/*
 * Each frame makes this object follow a pedestrian root transform, sitting one unit below it and
 * sharing its rotation, and feeds a Speed value to the animator once the biped starts moving.
 */
using UnityEngine;
using UnitySteer.Behaviors;


public class ControlAnimacionPeaton : MonoBehaviour {

	public Biped biped;
	public  Animator animator;
	public  Transform objetoRoot;
	
	private bool ajustarVelocidad;
	
	private float vel = -1;
	
	// Use this for initialization
	void Start () {
		ajustarVelocidad = false;
	}
	
	// Update is called once per frame
	void Update () {
		// This latches once: the first frame the biped's speed reaches 0.5, vel is fixed at 0.5,
		// and later slowdowns never change Speed.
		if(!ajustarVelocidad && vel <= 0)
			if(biped.Velocity.magnitude >= .5f)
		{
			vel = .5f;
			ajustarVelocidad = true;
		}
		if(ajustarVelocidad)
			animator.SetFloat("Speed", vel);
		
		transform.position = objetoRoot.position - Vector3.up;
		transform.rotation = objetoRoot.rotation;
	}

	
}
