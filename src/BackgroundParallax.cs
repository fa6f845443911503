using UnityEngine;



public class BackgroundParallax : MonoBehaviour
{
    public Camera cameraToFollow;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
        // Tracks 90% of the camera position, so camera x 10 puts the background at x 9.
        transform.position = new Vector2(cameraToFollow.transform.position.x*0.9f , cameraToFollow.transform.position.y*0.9f);

    }
}
