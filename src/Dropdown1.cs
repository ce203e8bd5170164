/*
 * Runs a menu panel that grows and shrinks vertically, plus the door animation shown around scene
 * changes. Open and Close only change isOpen; Update eases the first child's y scale toward 1 or 0
 * every frame and deactivates it once nearly flat. A PlayerPrefs "Open" flag carries the doors
 * across a load: Build sets it in scene 1, and Awake in scene 0 plays the opening doors, clears
 * the flag and hides the doors 1.5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Dropdown1 : MonoBehaviour, IPointerDownHandler
{
    public GameObject test;
    public Animator doorAnimL;
    public Animator doorAnimR;
    public GameObject canvas;
    RectTransform container;
    public AudioSource SwooshSound;

    public bool isOpen;

    Vector3 scale;
    public BenchmarkChooseUI BenchmarkChooseScript;


    void Awake()
    {
        // The animated panel is the first child of this object; Update, Open and RefreshDay all
        // work on it.
        container = transform.GetChild(0).GetComponent<RectTransform>();

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            if (PlayerPrefs.GetInt("Open", 0) == 1)
            {
                doorAnimR.gameObject.SetActive(true);
                doorAnimL.gameObject.SetActive(true);
                doorAnimR.SetBool("Open", true);
                doorAnimL.SetBool("Open", true);
                PlayerPrefs.SetInt("Open", 0);
                // Invoke finds the method by its name string, so renaming IsjunktDuris stops the
                // doors from being hidden without any compile error.
                Invoke("IsjunktDuris", 1.5f);
            }
            else
            {
                doorAnimR.gameObject.SetActive(false);
                doorAnimL.gameObject.SetActive(false);
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 1)
        {

            // Scene 1 always starts with the doors opening, whatever the flag holds.
            doorAnimR.gameObject.SetActive(true);
            doorAnimL.gameObject.SetActive(true);
            doorAnimL.SetBool("Open", true);
            doorAnimR.SetBool("Open", true);
        }

    }
    void Start()
    {
        // isOpen is public and can be set in the Inspector; Start resets it so the menu begins
        // closed.
        isOpen = false;
    }

    void IsjunktDuris()
    {
        doorAnimL.gameObject.SetActive(false);
        doorAnimR.gameObject.SetActive(false);
    }

    public void RefreshDay()
    {
        if (checkIfBenchmarkIsHappening(AllItems.instance.otherData.day, AllItems.instance.otherData.month))
        {
            // The panel's second child is enabled only when today's calendar entries include a
            // benchmark.
            container.GetChild(1).GetComponent<Button>().interactable = true;
        }
        else
        {
            container.GetChild(1).GetComponent<Button>().interactable = false;

        }
    }

    bool checkIfBenchmarkIsHappening(int day, int month)
    {
        // Calendar is looked up by month, then day; an empty entry list gives false.
        for (int i = 0; i < AllItems.instance.Calendar[month][day].Count; i++)
        {
            if (AllItems.instance.Calendar[month][day][i].isThisBenchmark)
            {
                return true;
            }
        }
        return false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Open();
    }

    public void Open()
    {
        // This toggles, so calling Open on an open menu starts closing it, though the panel is
        // still activated, the sound still plays and the button is rechecked.
        isOpen = !isOpen;
        container.gameObject.SetActive(true);
        SwooshSound.Play();
        RefreshDay();
    }

    public void Close()
    {
        // The sound plays only when the menu was open, so repeated Close calls stay silent.
        if(isOpen)
        {
            SwooshSound.Play();
        }
      
        isOpen = false;
    }

    void Update()
    {
        scale = container.localScale;
        // Snapping to full height once within 0.02 stops the lerp from creeping toward 1 forever;
        // z is set to 0 here.
        if(scale.y >= 0.98 && isOpen == true)
        {
            container.localScale = new Vector3(1, 1, 0);
        }
        if ((isOpen == true && scale.y <= 0.98) || ((scale.y >= 0.02 && isOpen == false)))
        {
            // Each frame covers deltaTime*15 of the remaining gap: at 60 fps that is 0.25, so
            // opening from 0 gives 0.25, 0.44, 0.58 and passes 0.98 after about 14 frames.
            scale.y = Mathf.Lerp(scale.y, isOpen ? 1 : 0, Time.deltaTime * 15f);
            container.localScale = scale;
        }
        else if(!isOpen && scale.y <= 0.02)
        {           
            // Deactivating only at or below 0.02 lets the closing animation finish first.
            container.gameObject.SetActive(false);
        }      
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Build()
    {

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            doorAnimL.gameObject.SetActive(true);
            doorAnimR.gameObject.SetActive(true);
            doorAnimR.SetBool("Open", false);
            doorAnimL.SetBool("Open", false);
            doorAnimR.SetBool("Close", true);
            doorAnimL.SetBool("Close", true);
            // Sets the flag that Awake reads in scene 0, so the doors open there after loading.
            PlayerPrefs.SetInt("Open", 1);
            // Waits one second for the closing doors before loading scene 0; outside scene 1 the
            // load is immediate and no doors are shown.
            Invoke("BuildLoad", 1);
        }
        else
        {
            BuildLoad();
        }
    }

    public void BuildLoad()
    {
        SceneManager.LoadScene(0);
    }

    public void Store()
    {
        doorAnimR.gameObject.SetActive(true);
        doorAnimL.gameObject.SetActive(true);
        // Store closes the doors and loads scene 1 after one second without touching the flag,
        // since scene 1's Awake opens them regardless.
        doorAnimR.SetBool("Close", true);
        doorAnimL.SetBool("Close", true);
        Invoke("StoreLoad", 1);
    }

    void StoreLoad()
    {
        SceneManager.LoadScene(1);
    }

    public void Benchmark()
    {
        BenchmarkChooseScript.OpenWindow();
    }

    public void Web()
    {
        // Web and Email load scenes 3 and 5 at once, with no door animation.
        SceneManager.LoadScene(3);
    }
     
    public void Email()
    {
        SceneManager.LoadScene(5);
    }
}
