/*
 * Level state on the Overseer: players and balls report into its counters, and once both reach
 * their targets it shows a full-screen message and loads the next scene index three seconds later.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour 
{
	public int numberOfPlayers = 2;
	public int numberOfPlayersInGoal = 0;

		public int numberOfPrizes =0;
		public int numberOfPrizesInGoal = 0;
	private bool countdownHasStarted = false;
	private float endTime;
	public Font font;
	public bool[] ballInGoal;

	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(numberOfPlayersInGoal >= numberOfPlayers && numberOfPrizesInGoal >= numberOfPrizes && !countdownHasStarted)
		{
			// The flag sets the deadline once; after that the level still changes even if a player
			// leaves the goal.
			countdownHasStarted = true;
			endTime = Time.fixedTime + 3.0f;
		}
		if(countdownHasStarted && endTime - Time.fixedTime <= 0.0f)
		{
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}

	void OnGUI()
	{
		if(numberOfPlayersInGoal >= numberOfPlayers && numberOfPrizesInGoal >= numberOfPrizes)
		{
			GUIStyle style = GUI.skin.GetStyle("Box");
			style.alignment = TextAnchor.MiddleCenter;
			style.fontSize = 60;
			style.font = font;
			GUI.Box(new Rect (0, 0, Screen.width, Screen.height), "These worlds are\nnow at peace" , style);
		}
	}

	public void playerReachedGoal () {
		numberOfPlayersInGoal++;
	}

	public void playerUnReachedGoal () {
		numberOfPlayersInGoal--;
	}


	public void ballReachedGoal (int ballId) {
		
		numberOfPrizesInGoal++;
		
		// ballInGoal is indexed by ballId minus one and must hold an entry for the highest ballId.
		ballInGoal[ballId-1] = true;
	}
}
