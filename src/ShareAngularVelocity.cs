/*
 * On entering or staying in any collision, copies this body's angular velocity to every other
 * object tagged objectTag, so linked bodies spin together.
 */
using UnityEngine;

public class ShareAngularVelocity : MonoBehaviour {

	public string objectTag = "Player";
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnCollisionStay2D (Collision2D collision) {

		ApplyAngularVelocityToOthers();
	} 
	
	void OnCollisionEnter2D (Collision2D collision) {
		ApplyAngularVelocityToOthers();
	}
	
	
	private void ApplyAngularVelocityToOthers() {
		GameObject[] taggedObjects = GameObject.FindObjectsOfType(gameObject.GetType()) as GameObject[];
		
		
		foreach (GameObject o in taggedObjects)
		{
			if(o.CompareTag(objectTag) && o != gameObject)
			{
				// Each matched target must have a Rigidbody2D.
				o.rigidbody2D.angularVelocity = gameObject.rigidbody2D.angularVelocity;
			}
		}
	}
}
