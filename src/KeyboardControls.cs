/*
 * Pushes the body each frame with force from the Horizontal and Vertical axes scaled by speed; R
 * reloads the current scene.
 */
using UnityEngine; 

public class KeyboardControls : MonoBehaviour
{
	public float speed = 200;

	void Start() { } 
	void Update()
	{
		Vector2 thrust = new Vector2();
			thrust.x = Input.GetAxis ("Horizontal") * speed; 
			thrust.y = Input.GetAxis ("Vertical") * speed;
			rigidbody2D.AddForce(thrust);
		if(Input.GetKeyDown (KeyCode.R))
		Application.LoadLevel(Application.loadedLevel);
	} 
}
