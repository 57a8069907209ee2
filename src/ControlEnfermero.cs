/*
 * Each frame sends a signed Speed to the animator and copies the root's pose; PlayReverse plays
 * WalkBack and flips the sign, so repeated calls alternate between 0.5 and -0.5.
 */
using UnityEngine;
using UnitySteer.Behaviors;

public class ControlEnfermero : MonoBehaviour {

	public  Animator animator;
	public  Transform objetoRoot;
	
	private float vel = .5f;
	
	// Update is called once per frame
	void Update () {
		if(animator)
			animator.SetFloat ("Speed", vel);
		
		if(objetoRoot)
		{
			transform.position = objetoRoot.position;
			transform.rotation = objetoRoot.rotation;
		}
	}
	
	public void PlayReverse()
	{
		if(animator)
			animator.Play("WalkBack");
		vel *= -1;
	}
}
