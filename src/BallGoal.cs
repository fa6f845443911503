/*
 * Goal zone for balls whose tag equals objectTag: a matching entry starts that ball's group death
 * through Ball.ReachedGoal, then plays this goal's own "Death" animation and destroys the goal 27
 * seconds later.
 */
using UnityEngine;

using System.Collections;


public class BallGoal : MonoBehaviour
{

    public string objectTag;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnTriggerEnter2D(Collider2D collider)
    {
        
        if (collider.gameObject.CompareTag(objectTag))
        {
            // The entering object must carry a Ball component.
            Ball script = collider.gameObject.GetComponent("Ball") as Ball;
            script.ReachedGoal();
            StartCoroutine(KillOnAnimationEnd());
        }
    }


    IEnumerator KillOnAnimationEnd()
    {

        Animator animator = gameObject.GetComponent("Animator") as Animator;
        animator.Play("Death");

        yield return new WaitForSeconds(27.0f);

        Destroy(gameObject);

        Debug.Log("2");
    }
}
