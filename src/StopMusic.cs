using UnityEngine;

public class StopMusic : MonoBehaviour {

		
	
		
		
		
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			GameObject[] taggedObjects = GameObject.FindObjectsOfType(gameObject.GetType()) as GameObject[];
			foreach (GameObject o in taggedObjects)
			{

				
				
				if(o.GetComponent("KeepMusicPlaying") as KeepMusicPlaying != null && o != gameObject)
				{

					Destroy(o);
				}
				
				
			}
			// Removes only this component after its first Update, so the search runs once.
			Destroy(this);

		}
}
