/*
 * Per-player goal state: ReachedGoal admits the player only when every ball in requiresBall has
 * reported to GlobalVariables, then registers it and disables its collider, and OnGUI draws a
 * status box over this player's camera viewport.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour 
{

	public Camera playerCamera;
	private bool reachedGoal = false;
	public GameObject bulletPrefab;
	public float shotCooldown;
	private float lastShotTime;
	public Font font;
	private bool tryingToEnterGoal = false;
	public int[] requiresBall;
	
	// Use this for initialization
	void Start () 
	{
		lastShotTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnGUI()
	{
		GUIStyle style = GUI.skin.GetStyle("Box");
		style.alignment = TextAnchor.MiddleCenter;
		style.fontSize = 20;
		style.font = font;
		GUI.backgroundColor = new Color(0f,0f,0f,1f);
		if(reachedGoal)
		{
			GlobalVariables globalVariables = GameObject.Find("Overseer").GetComponent("GlobalVariables") as GlobalVariables;
			// Once every player is in, GlobalVariables draws its full-screen box instead.
			if(globalVariables.numberOfPlayersInGoal != globalVariables.numberOfPlayers)
			{
				GUI.Box(new Rect (playerCamera.camera.pixelRect.x , playerCamera.camera.pixelRect.y, playerCamera.camera.pixelRect.width, playerCamera.camera.pixelRect.height ), "This world is saved", style);
			}
		} else if(tryingToEnterGoal)
		{
			GUI.Box(new Rect (playerCamera.camera.pixelRect.x , playerCamera.camera.pixelRect.y, playerCamera.camera.pixelRect.width, playerCamera.camera.pixelRect.height ), "More souls need saving", style);
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("PlayerGoal"))
		{
			// Set while inside a goal trigger, so "More souls need saving" shows only while this
			// player is there but not admitted.
			tryingToEnterGoal = true;
		}

	}
	void OnTriggerExit2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("PlayerGoal"))
		{
			tryingToEnterGoal = false;
		}
	}


	public void ReachedGoal()
	{
		GlobalVariables globalVariables = GameObject.Find("Overseer").GetComponent("GlobalVariables") as GlobalVariables;

		bool canEnter = true;
		// An empty requiresBall admits the player at once; with requiresBall {2}, nothing happens
		// until ball 2 sets ballInGoal[1].
		foreach(int id in requiresBall)
		{
			if(globalVariables.ballInGoal[id - 1] == false)canEnter = false;
		}

		if(canEnter)
		{
			// Calls toggle: a second call while registered takes the player back out and
			// re-enables its collider.
			if(!reachedGoal)
			{
				reachedGoal = true;

				globalVariables.playerReachedGoal();
				gameObject.collider2D.enabled = false;
			} else {
				reachedGoal = false;
				
				globalVariables.playerUnReachedGoal();
				gameObject.collider2D.enabled = true;
			}
		}


	}
}
