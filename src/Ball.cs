/*
 * Links balls that share a tag: when one reaches a goal, every other ball with that tag dies with
 * it, and each ball plays its death animation, deactivates six seconds later and reports its
 * ballId to the Overseer's GlobalVariables.
 */
using UnityEngine;

using System.Collections;


public class Ball : MonoBehaviour
{
    public bool inGoal = false;
    public int ballId = 1;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    public void ReachedGoal()
    {
        // Only this ball's collider is disabled, so it stops triggering goals while dying.
        gameObject.collider2D.enabled = false;
        
        GameObject[] taggedObjects = GameObject.FindObjectsOfType(gameObject.GetType()) as GameObject[];
            foreach (GameObject o in taggedObjects)
            {
                if (o.CompareTag(gameObject.tag) && o != gameObject)
                {
                    Ball script = o.GetComponent("Ball") as Ball;
                    script.Nirvana();
                }
            }

        Nirvana();

    }

    public void Nirvana(){
        StartCoroutine(KillOnAnimationEnd());
    }
    IEnumerator KillOnAnimationEnd()
    {

        Animator animator = gameObject.GetComponent("Animator") as Animator;
        animator.Play("Ball death");

        yield return new WaitForSeconds(6.0f);
        gameObject.active = false;
        inGoal = true;
        GlobalVariables globalVariables = GameObject.Find("Overseer").GetComponent("GlobalVariables") as GlobalVariables;
        // Every ball in the group reports, so two same-tagged balls add 2 to numberOfPrizesInGoal.
        globalVariables.ballReachedGoal(ballId);

    }
}
