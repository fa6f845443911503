using UnityEngine;

public class Friction : MonoBehaviour  {
	public float frictionMultiplier = 4.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Drag opposes velocity: velocity (2,0) with multiplier 4 gives force (-8,0).
		rigidbody2D.AddForce(-rigidbody2D.velocity * frictionMultiplier);
	}
}
