/*
 * Projectile that spawns the explosion prefab at its own position and rotation and destroys itself
 * after lifetime seconds or on any trigger contact with an object not tagged Player.
 */
using UnityEngine;


public class Laser : MonoBehaviour {
	public GameObject explosion;
	public Vector2 initialForce = new Vector2(0f,0f);
	public float lifetime = 1f;
	private float createdAtTime;
	// Use this for initialization
	void Start () {
		createdAtTime =  Time.fixedTime;
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.fixedTime >= createdAtTime + lifetime){
			Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
			Destroy(gameObject);
		}

	}

	void OnTriggerEnter2D(Collider2D collider)
	{


		if(!collider.gameObject.CompareTag("Player"))

		{
			Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
			Destroy(gameObject);
		
		}
		
	}


}
