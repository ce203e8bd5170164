/*
 * Opens and closes a stretched UI panel by stepping its offsetMin and offsetMax corners by
 * moveSpeed units per frame. When open they head toward moveScale and movePos, and when closed
 * toward startScale and startPos. GoForward, GoBack and Switch set isOpen and raise the move flag,
 * and Update does the stepping. With optimise on, Update lowers the flag when the negated
 * offsetMax comes near the target vector.
 */
using UnityEngine;

public class MoveScaleAnchored : MonoBehaviour
{
    public RectTransform container;
    public Vector2 movePos;
    public Vector2 startPos;
    public Vector2 moveScale;
    public Vector2 startScale;
    Vector2 currentMoveScale;

    public float scaleSpeed = 20;
    public float moveSpeed = 30;

    public bool isOpen;
    bool move;

    public bool optimise = true;

    public AudioSource Sound;
    Vector2 size;

    public bool PC;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            if (isOpen)
            {
                container.offsetMin = Vector2.MoveTowards(container.offsetMin, moveScale, moveSpeed);
                container.offsetMax = Vector2.MoveTowards(container.offsetMax, movePos, moveSpeed);
                if (PC)
                {
                    // On PC the panel also slides its local y toward 130, using scaleSpeed as the
                    // step per frame.
                    container.localPosition = Vector2.MoveTowards(container.localPosition, new Vector2(container.localPosition.x, 130), scaleSpeed);
                }

            }
            else
            {
                container.offsetMax = Vector2.MoveTowards(container.offsetMax, startPos, moveSpeed);
                container.offsetMin = Vector2.MoveTowards(container.offsetMin, startScale, moveSpeed);
            }
            if (optimise)
            {
                if (!isOpen)
                {
                    // Closing stops at a distance of 0.005, a tenth of the 0.05 used when opening.
                    if (Vector2.Distance(startScale, -container.offsetMax) <= 0.005 && Vector2.Distance(startScale, -container.offsetMax) >= -0.005)
                    {
                        move = false;
                    }
                }
                if (isOpen)
                {
                    if (Vector2.Distance(-container.offsetMax, moveScale) <= 0.05)
                    {
                        move = false;
                    }
                }
            }
        }
    }

    public void GoForward()
    {
        if (!isOpen && Sound != null)
        {
            Sound.Play();
        }
        isOpen = true;
        move = true;
    }
    public void GoBack()
    {
        if (isOpen && Sound != null)
        {
            Sound.Play();
        }
        isOpen = false;
        move = true;
    }
    public void Switch()
    {
        // The sound plays only on an open-to-closed flip, because it is checked before isOpen is
        // inverted.
        if (isOpen && Sound != null)
        {
            Sound.Play();
        }
        isOpen = !isOpen;
        move = true;
    }

}
