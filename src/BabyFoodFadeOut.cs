/*
 * Fades a food smear each time an object named TissuePaper(Clone) enters its trigger. Once alpha
 * reaches zero, Update plays a sound, spawns a heart and disables the collider so that no more
 * wipes count.
 */
using UnityEngine;

public class BabyFoodFadeOut : MonoBehaviour {

    public GameObject babyFood;

    public GameObject heart,storeHeart;

    Color colorStart, colorEnd;
    public bool controlBabyFood=false;
    float alpha = 0;
    void OnEnable()
    {
        controlBabyFood = false;
        babyFood.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
        GetComponent<Collider2D>().enabled = true;
    }

    void Update()
    {
        // alpha starts at 0, so the flag keeps this from firing before the first wipe.
        if (alpha <= 0.0f && controlBabyFood)
        {
            controlBabyFood = false;
            SoundManager.instance.FeedSceneCleanMouthSound();
            storeHeart=Instantiate(heart, new Vector3(0, -2.07f, 0), Quaternion.Euler(new Vector3(270, 0, 0)));
            GetComponent<Collider2D>().enabled = false;
        }

    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "TissuePaper(Clone)")
        {
            controlBabyFood = true;

            colorStart = GetComponent<SpriteRenderer>().color;
            // Each entry lowers alpha by Time.deltaTime × 3.5 from the current colour. At a 0.02 s
            // step alpha 1 drops by 0.07, so 15 entries take it to zero or below.
            alpha = GetComponent<SpriteRenderer>().color.a - Time.deltaTime * 3.5f;
            colorEnd = new Color(colorStart.r, colorStart.g, colorStart.b, alpha);
            Debug.Log("Alpha Value:......................." + alpha);
            ReduceBabyFoodAlpha();
        }
    }

    void ReduceBabyFoodAlpha()
    {
        float time = 5.0f;
        float maxTime = 1.0f;
        // This runs in one call without yielding, and Lerp clamps t / maxTime at 1, so the colour
        // lands on colorEnd within the same frame.
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            GetComponent<SpriteRenderer>().color = Color.Lerp(colorStart, colorEnd, t / maxTime);
        }

    }
}
