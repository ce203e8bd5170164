/*
 * Slides a UI element's anchoredPosition between startPosition and movePosition at speed units per
 * second. MoveForward and MoveBackward each set exactly one of the two direction flags, and Update
 * reads those flags every frame. Moving backward with optimise on deactivates the object when it
 * arrives, and MoveForward reactivates the object first so that Update runs again.
 */
using UnityEngine;

public class MoveTowards : MonoBehaviour
{
    public Vector2 movePosition;
    public Vector2 startPosition;
    public int speed;

    public bool moveforward;
    public bool movebackward;

    RectTransform rect;

    public AudioSource SwooshSound;

    public bool optimise;
    public bool forceStart;

    public bool leaveX;
    public bool leaveY;

    void Awake()
    {
        if (forceStart)
        {
            // Awake runs before Start caches rect, so the component is fetched directly. The
            // laid-out position becomes the forward target, and the element begins at
            // startPosition.
            movePosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
            gameObject.GetComponent<RectTransform>().anchoredPosition = startPosition;
        }
    }

    void Start()
    {
        rect = gameObject.GetComponent<RectTransform>();
        // An all-zero startPosition is read as unset and replaced by the current position.
        // Otherwise leaveX and leaveY keep the current value on their axis.
        if (startPosition == new Vector2(0, 0))
        {
            startPosition = rect.anchoredPosition;
        }
        else
        {
            if (leaveX)
            {
                startPosition.x = rect.anchoredPosition.x;
            }
            if (leaveY)
            {
                startPosition.y = rect.anchoredPosition.y;
            }
        }
    }

    void Update()
    {
        if (moveforward)
        {
            // Both directions move anchoredPosition, the space startPosition and movePosition are
            // in.
            rect.anchoredPosition = Vector2.MoveTowards(rect.anchoredPosition, movePosition, Time.deltaTime * speed);
        }
        if (movebackward)
        {
            rect.anchoredPosition = Vector2.MoveTowards(rect.anchoredPosition, startPosition, Time.deltaTime * speed);

            if (optimise)
                if (Vector2.Distance(rect.anchoredPosition, startPosition) <= 0.05)
                {
                    gameObject.SetActive(false);
                }
        }
    }

    public void MoveForward()
    {
        gameObject.SetActive(true);
        if (!moveforward && SwooshSound != null)
        {
            SwooshSound.Play();
        }
        movebackward = false;
        moveforward = true;
    }
    public void MoveBackward()
    {
        if (moveforward && SwooshSound != null)
        {
            SwooshSound.Play();
        }
        moveforward = false;
        movebackward = true;
    }
}
