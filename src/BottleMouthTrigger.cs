/*
 * Logs each entering collider's name and keeps MilkBottleMove.instance.controlMilkFeed true only
 * while this trigger overlaps an object named Mouth.
 */
using UnityEngine;

public class BottleMouthTrigger : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D coll)
    {
        Debug.Log("Collision Gameobj Name:......." + coll.gameObject.name);
        if (coll.gameObject.name == "Mouth")
        {
            MilkBottleMove.instance.controlMilkFeed = true;
        }

    }
    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.name == "Mouth")
        {
            MilkBottleMove.instance.controlMilkFeed = false;
        }
    }
}
