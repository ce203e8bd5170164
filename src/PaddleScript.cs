/*
 * Moves a 2D paddle up and down at a random speed, turning back at objects tagged "Border".
 * StopNow freezes it and scores 1, 2 or 3 depending on how far from the centre it stopped.
 */
using UnityEngine;

public class PaddleScript : MonoBehaviour
{
    Rigidbody2D rb;

    public float speed;

    public bool MoveUp;
    public bool Stop;
    public int score = 1;
    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        // Each paddle gets its own speed between 3.5 and 8, and Random.Range(0, 2) returns 0 or 1,
        // giving an even chance to start upward or downward.
        speed = Random.Range(3.5f, 8f);
        if (Random.Range(0, 2) == 0)
        {
            MoveUp = true;
        }
        else
            MoveUp = false;
    }

    void FixedUpdate()
    {

        if (Stop == false)
        {
            if (MoveUp == true)
            {
                // Moves by the full speed on each physics step, with no time scaling, so the
                // per-step distance depends on the fixed timestep.
                gameObject.transform.Translate(new Vector2(0, speed));
            }
            if (MoveUp == false)
            {
                gameObject.transform.Translate(new Vector2(0, -speed));
            }
        }
    }


    void OnCollisionEnter2D(Collision2D coll)
    {
        // The direction after hitting a border depends on which half the paddle is in: above 0 it
        // turns down, below 0 it turns up, and at exactly 0 it keeps going.
        if (coll.gameObject.tag == "Border")
        {
            if (gameObject.transform.localPosition.y > 0f)
            {
                MoveUp = false;
            }


        }
        if (coll.gameObject.tag == "Border")
        {
            if (gameObject.transform.localPosition.y < 0f)
            {
                MoveUp = true;
            }

        }
    }
    public void StopNow()
    {
        Stop = true;
        // Scores by distance from the centre: within 19.5 gives 1, within 49 gives 2, and beyond
        // that gives 3. So y = -30 scores 2.
        float axis = transform.localPosition.y;
        if (axis <= 19.5f && axis >= -19.5f)
        {
            score = 1;
        }
        else if (axis <= 49f && axis >= -49f)
        {
            score = 2;
        }
        else
            score = 3;
    }

}
