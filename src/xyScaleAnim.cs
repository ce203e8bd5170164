using UnityEngine;

/// <summary>
/// Scales a window open (1) and shut (0) in x and y. It never deactivates itself, and a call
/// mid-way turns the animation round from where it is.
/// </summary>
public class xyScaleAnim : MonoBehaviour
{
    public float scaleSpeed = 20;

    bool isOpen;
    bool move;
    protected bool reopen;

    void Update()
    {
        if (move)
        {
            float target = isOpen ? 1 : 0;
            float scale = Mathf.Lerp(transform.localScale.x, target, Time.deltaTime * scaleSpeed);
            if (Mathf.Abs(target - scale) < 0.01f)
            {
                scale = target;
                // A shut that was asked to regrow opens again from 0.
                if (reopen)
                {
                    reopen = false;
                    isOpen = true;
                }
                else
                {
                    move = false;
                }
            }
            transform.localScale = new Vector3(scale, scale, 1);
        }
    }

    public void GoForward()
    {
        // From rest while shut it grows from nothing; otherwise it goes on from its scale.
        if (!isOpen && !move)
        {
            transform.localScale = new Vector3(0, 0, 1);
        }
        reopen = false;
        isOpen = true;
        move = true;
    }

    public void GoBack()
    {
        reopen = false;
        isOpen = false;
        move = true;
    }
}
