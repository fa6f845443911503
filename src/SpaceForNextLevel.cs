using UnityEngine;

public class SpaceForNextLevel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// After the last scene in the build, wraps to scene 0.
			if(Application.loadedLevel < Application.levelCount-1)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			} else {
				Application.LoadLevel(0);
			}
			
		}
	}
}
