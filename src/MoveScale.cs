/*
 * Animates a UI panel between a closed and an open state. GoForward and GoBack only set the target
 * state and raise the move flag. While that flag is up, Update eases sizeDelta toward moveScale or
 * the size recorded in Start, and steps anchoredPosition toward movePos or startPos. With optimise
 * on, Update lowers the flag once the panel is close enough, judged by height when biggen is set
 * and by vertical position otherwise. Nothing moves until one of the Go methods is called.
 */
using UnityEngine;

public class MoveScale : MonoBehaviour
{
    public RectTransform container;
    public Vector2 movePos;
    public Vector2 startPos;
    public Vector2 moveScale;
    Vector2 startScale;
    Vector2 currentMoveScale;

    public float scaleSpeed = 20;
    public float moveSpeed = 30;

    bool isOpen;
    bool move;
    public bool biggen = true;
    public bool optimise = true;

    public AudioSource Sound;
    Vector2 size;

    public bool ForceStart;

    void Awake()
    {
        // Snaps the panel to its closed position before the first frame, so a panel placed
        // elsewhere in the scene starts closed.
        if (ForceStart)
        {
            container.anchoredPosition = startPos;
        }
    }

    void Start()
    {
        // The size the panel has before it first opens is the size GoBack shrinks it to.
        startScale = container.sizeDelta;
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            size = container.sizeDelta;
            if (isOpen)
            {
                // Each frame closes the fraction deltaTime * scaleSpeed of the remaining gap. At
                // 60 fps with scaleSpeed 20 that is a third, so a height of 100 heading for 400
                // becomes 200 after one frame.
                size.y = Mathf.Lerp(size.y, moveScale.y, Time.deltaTime * scaleSpeed);
                size.x = Mathf.Lerp(size.x, moveScale.x, Time.deltaTime * scaleSpeed);
                // Position moves at most moveSpeed units per frame, with no deltaTime factor, so
                // its pace depends on frame rate.
                container.anchoredPosition = Vector2.MoveTowards(container.anchoredPosition, movePos, moveSpeed);
            }
            else
            {
                size.y = Mathf.Lerp(size.y, startScale.y, Time.deltaTime * scaleSpeed);
                size.x = Mathf.Lerp(size.x, startScale.x, Time.deltaTime * scaleSpeed);
                container.anchoredPosition = Vector2.MoveTowards(container.anchoredPosition, startPos, moveSpeed);
            }
            container.sizeDelta = size;

            if (optimise)
            {
                if (biggen)
                {
                    // Stops once the size has shrunk to within 0.05 of startScale.y.
                    if (!isOpen && size.y - startScale.y <= 0.05)
                    {
                        move = false;
                    }
                    if (isOpen && moveScale.y - size.y <= 0.05)
                    {
                        move = false;
                    }
                }
                else
                {
                    if (!isOpen)
                    {
                        if (startPos.y - container.anchoredPosition.y <= 0.05)
                        {
                            move = false;
                        }
                    }
                    if (isOpen)
                    {
                        // Opening without biggen stops once y is no more than 0.05 above
                        // movePos.y.
                        if (container.anchoredPosition.y - movePos.y <= 0.05)
                        {
                            move = false;
                        }
                    }
                }
            }
        }
    }

    public void GoForward()
    {
        if(AllItems.instance.debug)
        Debug.Log("varyk");
        move = true;
        // The sound plays only on a real closed-to-open change, so repeated GoForward calls stay
        // silent.
        if (!isOpen && Sound != null)
        {
            Sound.Play();
        }
        isOpen = true;
    }
    public void GoBack()
    {
        move = true;
        if (isOpen && Sound != null)
        {
            Sound.Play();
        }
        isOpen = false;
    }
}
