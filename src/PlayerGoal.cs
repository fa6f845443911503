/*
 * Goal zone that calls PlayerScript.ReachedGoal for objects tagged Player, which must carry that
 * component.
 */
using UnityEngine;

public class PlayerGoal : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Player"))
		{
			PlayerScript scriptRef = collider.gameObject.GetComponent("PlayerScript") as PlayerScript;
			scriptRef.ReachedGoal();
		}
	}

	void OnTriggerStay2D(Collider2D collider)
	{
		// Repeating the call while a player stays inside lets it enter as soon as its required
		// balls arrive.
		if(collider.gameObject.CompareTag("Player"))
		{
			PlayerScript scriptRef = collider.gameObject.GetComponent("PlayerScript") as PlayerScript;
			scriptRef.ReachedGoal();
		}
	}
}
