using UnityEngine;

public class KeepMusicPlaying : MonoBehaviour {

	private static KeepMusicPlaying instance = null;
	public static KeepMusicPlaying Instance {
		get { return instance;}
	}
	void Awake() {
		// A copy arriving with a reloaded scene is destroyed, so only the first instance survives
		// loads.
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
