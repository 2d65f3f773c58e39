/*
 * Spawns a threeWay copy when a ball stays too long in this trigger. Each stay callback with a
 * ball adds 0.05 to a delay shared through SingletonManager, and once the delay passes 10, the
 * copy is placed at position, added to GameManager's list, and the delay is reset.
 */
using UnityEngine;

public class CheckBallStuck : MonoBehaviour
{

    public Transform position;

    public GameObject threeWay;


    void OnTriggerStay2D(Collider2D col)
    {

        if (col.tag == "ball" && SingletonManager.instance.ballstuckDelay < 10)
        {

            SingletonManager.instance.ballstuckDelay += 0.05f;
        }
        if (col.tag == "ball" && SingletonManager.instance.ballstuckDelay > 10)
        {
            var three = Instantiate(threeWay);
            three.transform.position = position.position;
            GameManager.instance.threeWayTempList.Add(three);
            SingletonManager.instance.ballstuckDelay = 0;
            Debug.Log("Stuck");
        }

    }

    /// <summary>
    /// Any ball leaving clears the delay, so only unbroken contact builds it up.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "ball")
        {
            SingletonManager.instance.ballstuckDelay = 0;
        }
    }

}
