/*
 * Keeps bodies tagged objectTag moving in lockstep: collisions push this body's velocity to the
 * others, and while this one is stuck against a non-Player object, or constantlyStuckForCinematics
 * is set, each other body is moved to its own start position plus this body's offset from start
 * and given its velocity, rotation and angular velocity.
 */
using UnityEngine;

public class ShareVelocity : MonoBehaviour 
{

	private Vector3 previousPosition;
	private Vector3 startPosition;
	private Vector3 relativePosition;
	public string objectTag = "Player";
	private bool stuck =false;
	public bool constantlyStuckForCinematics =false;
	
	// Use this for initialization
	void Start () 
	{
		startPosition = gameObject.transform.position;
		previousPosition = startPosition;
		relativePosition = Vector3.zero;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Offset from where this body started; LateUpdate reuses the value computed here in the
		// same frame.
		relativePosition = gameObject.transform.position - startPosition;
		GameObject[] taggedObjects = GameObject.FindObjectsOfType(gameObject.GetType()) as GameObject[];
		if(stuck || constantlyStuckForCinematics)
		{
			
			foreach (GameObject o in taggedObjects)
			{
				if(o.CompareTag(objectTag) && o != gameObject)
				{
					// Each target needs its own ShareVelocity, whose startPosition anchors the
					// copied offset.
					ShareVelocity script = o.GetComponent("ShareVelocity") as ShareVelocity;
					o.transform.position = script.startPosition + relativePosition;
					o.rigidbody2D.velocity = gameObject.rigidbody2D.velocity;
					o.rigidbody2D.rotation = gameObject.rigidbody2D.rotation;
					o.rigidbody2D.angularVelocity = gameObject.rigidbody2D.angularVelocity;
				}
			}
			
		} 
	}


	void LateUpdate()
	{
		GameObject[] taggedObjects = GameObject.FindObjectsOfType(gameObject.GetType()) as GameObject[];
		// Repeats the copy after every Update call of the frame; the cinematic flag is not checked
		// here.
		if(stuck)
		{
			
			foreach (GameObject o in taggedObjects)
			{
				if(o.CompareTag(objectTag) && o != gameObject)
				{
					ShareVelocity script = o.GetComponent("ShareVelocity") as ShareVelocity;
					o.transform.position = script.startPosition + relativePosition;
					o.rigidbody2D.velocity = gameObject.rigidbody2D.velocity;
					o.rigidbody2D.rotation = gameObject.rigidbody2D.rotation;
					o.rigidbody2D.angularVelocity = gameObject.rigidbody2D.angularVelocity;
				}
			}
		} 
		previousPosition = gameObject.transform.position;
	}
	
	void OnCollisionStay2D (Collision2D collision) {
		
		if(collision.gameObject.CompareTag("Player"))
		{
			ApplyVelocityToOthers();
		} else
		{
			stuck = true;
		}
	} 
	
	void OnCollisionEnter2D (Collision2D collision) {
		ApplyVelocityToOthers();

		if(!collision.gameObject.CompareTag("Player"))
		{
			stuck = true;
		}
	}

	void OnCollisionExit2D (Collision2D collision) {

		// With several non-Player contacts, leaving one clears stuck while others remain; the next
		// OnCollisionStay2D sets it again.
		if(!collision.gameObject.CompareTag("Player"))
		{
			stuck = false;
		}
	}
	
	
	private void ApplyVelocityToOthers() {
		GameObject[] taggedObjects = GameObject.FindObjectsOfType(gameObject.GetType()) as GameObject[];
		
		
		foreach (GameObject o in taggedObjects)
		{
			if(o.CompareTag(objectTag) && o != gameObject)
			{
				
				o.rigidbody2D.velocity = gameObject.rigidbody2D.velocity;
			}
		}
	}
}
