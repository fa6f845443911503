using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {
	public float lifetime = 2.5f;
	private float createdAtTime;

	// Use this for initialization
	void Start () {
		createdAtTime = Time.fixedTime;
	}
	
	// Update is called once per frame
	void Update () {	
		// Measured in fixed-step time; by default the object goes 2.5 s after Start.
		if(Time.fixedTime >= createdAtTime + lifetime){
			Destroy(gameObject);
		}
	}
}
