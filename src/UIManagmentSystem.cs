/*
 * Keeps one UIScreen open at a time. Screens are registered in Awake under their type string.
 * Switching closes the current screen, opens the new one, and records its backFromThisScreen as
 * the Escape target.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManagmentSystem : MonoBehaviour
{
    public UIScreen[] assignOnly_UIScreens;
    public Dictionary<string, UIScreen> UIScreens = new Dictionary<string, UIScreen>(); //--- the list of windows (only needs to be assigned on Awake)
    public UIScreen current_UIScreen;
    public UIScreen backButton_UIScreen; //- the previous UI window

    void Awake()
    {
        for (int i = 0; i < assignOnly_UIScreens.Length; i++)
        {
            // Dictionary.Add throws if two screens share a type string.
            UIScreens.Add(assignOnly_UIScreens[i].type, assignOnly_UIScreens[i]);
        }
    }

    void Start()
    {
        if (current_UIScreen != null)
        {
            current_UIScreen.OpenWindow();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PreviousWindow();
        }
    }
    public void SwitchWindows(string typeString)
    {
        if (current_UIScreen != null)
        { current_UIScreen.CloseWindow(); }

        // The indexer throws KeyNotFoundException for a type string that was not registered.
        current_UIScreen = UIScreens[typeString];
        backButton_UIScreen = current_UIScreen.backFromThisScreen;
        current_UIScreen.OpenWindow();
    }
    public void SwitchWindows(UIScreen window)
    {
        if (current_UIScreen != null)
        { current_UIScreen.CloseWindow(); }

        current_UIScreen = window;
        backButton_UIScreen = current_UIScreen.backFromThisScreen;
        current_UIScreen.OpenWindow();
    }

    public void PreviousWindow()
    {
        if (backButton_UIScreen != null)
        {
            // The back screen's own backFromThisScreen becomes the next target, so repeated Escape
            // presses follow that chain rather than a history of visited screens.
            SwitchWindows(backButton_UIScreen);
        }
    }

}
