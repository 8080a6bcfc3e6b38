/*
 * Main menu that hides its panel whenever it is shown and asks for confirmation before quitting
 * when Escape is pressed.
 */
using UnityEngine;
using MiniJSON;
using GMATools.Common;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Advertisements;

public class MainMenu : IMenu
{

    public RectTransform panel = null;

    public string menuName = "MainMenu";

    public override string GetName() { return menuName; }

    public override void OnShow(object data)
    {
        panel.gameObject.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Quit is called with the user's answer, and only a true answer ends the application.
            MenuManager.Instance().ShowAlert("Exit?", 0.0f, 0, Quit, "No", "Yes");
        }
    }

    public void Quit(bool answer)
    {
        if (answer)
        {
            Application.Quit();
        }
    }
}
