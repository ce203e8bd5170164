/*
 * Handles one letter in a mail list: clicking it fills a shared letter panel from the letter's
 * fields and tells SpawnLetters which letter was read. The panel is shown or hidden by setting its
 * y scale to 1 or 0. The panel and the SpawnLetters script are static fields, so every letter uses
 * the same instances, looked up by name in Awake. Deleting a letter hands its index to
 * SpawnLetters, then closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class letter : MonoBehaviour, IPointerDownHandler
{
    private bool isOpen;
    private static RectTransform container;
    private static SpawnLetters SpawnLettersScript;
    public int thisLetterID;
    public int thisLetterindex;

    public string message;
    public int reward;
    public int minBench;
    public string until;
    public int moreRequests1;
    public int moreRequests2;
    public int moreRequests3;
    Button letterContent;

    void Awake()
    {
        container = GameObject.Find("LetterContent").transform.GetComponent<RectTransform>();
        SpawnLettersScript = GameObject.Find("SpawnLetters").GetComponent<SpawnLetters>();
    }
    public void CloseLetter()
    {
        container = GameObject.Find("LetterContent").transform.GetComponent<RectTransform>();
        Vector3 containerScale = container.transform.localScale;
        containerScale.y = 0;
        container.transform.localScale = containerScale;
    }

    public void Clicked()
    {
        // Extra-request rows are hidden first so a letter without them does not show the previous
        // letter's values.
        SpawnLettersScript.MoreRequests1txt.transform.parent.gameObject.SetActive(false);
        SpawnLettersScript.MoreRequests2txt.transform.parent.gameObject.SetActive(false);
        SpawnLettersScript.MoreRequests3txt.transform.parent.gameObject.SetActive(false);


        Vector3 containerScale = container.transform.localScale;
        containerScale.y = 1;
        container.transform.localScale = containerScale;

        SpawnLettersScript.ReadLetter(thisLetterindex);

        // The panel's first grandchild holds the body text; letter ID 100 overwrites it below.
        container.GetChild(0).GetChild(0).GetComponent<Text>().text = message;
        SpawnLettersScript.rewardtxt.text = "I will pay: " + reward + " $";
        SpawnLettersScript.minBenchtxt.text = "Minimum benchmark score: " + minBench;
        SpawnLettersScript.untiltxt.text = "I need it before: " + until;
        // A zero value means no such request, so its row stays hidden.
        if (moreRequests1 != 0)
        {
            SpawnLettersScript.MoreRequests1txt.transform.parent.gameObject.SetActive(true);
            SpawnLettersScript.MoreRequests1txt.text = "Minimum GPU VRAM: " + moreRequests1 + " MB";
        }
        if (moreRequests2 != 0)
        {
            SpawnLettersScript.MoreRequests2txt.transform.parent.gameObject.SetActive(true);
            // Dividing by 1000.0 keeps the fraction: 3500 shows as 3.5.
            SpawnLettersScript.MoreRequests2txt.text = "Minimum CPU clock speed: " + moreRequests2 / 1000.0 + " Ghz";
        }
        if (moreRequests3 != 0)
        {
            SpawnLettersScript.MoreRequests3txt.transform.parent.gameObject.SetActive(true);
            SpawnLettersScript.MoreRequests3txt.text = "Minimum DATA storage: " + moreRequests3 + " GB";
        }


        switch (thisLetterID)
        {
            case 100: //The item shipping letter
                container.GetChild(0).GetChild(0).GetComponent<Text>().text = "Hi, your shipping is here. Take a look what we brought" + "\n\n";
                // Appends each string stored under the current save name plus "parts1", one per
                // line.
                for (int i = 0; i < PlayerPrefsX.GetStringArray(AllItems.instance.currentSaveName + "parts1").Length; i++)
                {
                    container.GetChild(0).GetChild(0).GetComponent<Text>().text += PlayerPrefsX.GetStringArray(AllItems.instance.currentSaveName + "parts1")[i] + "\n";
                }
                
                isOpen = false;
                break;
            case 10: //Random letter
                isOpen = false;
                break;
        }
    }

    public void DeleteLetter()
    {
        SpawnLettersScript.DeleteLetter(thisLetterindex);
        CloseLetter();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Toggles isOpen on each press; Clicked resets it to false for letter IDs 100 and 10.
        if (!isOpen)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
    }

    void OnApplicationQuit()
    {
        
    }
}
