/*
 * Pause menu whose Home action asks for confirmation, then hides the menu and loads the scene
 * named "FirstScene".
 */
using UnityEngine;
using MiniJSON;
using GMATools.Common;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Advertisements;

public class PauseMenu : IMenu
{
    public string menuName = "PauseMenu";
    public override string GetName() { return menuName; }



    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Home()
    {
        MenuManager.Instance().ShowAlert("Exit?", 0.0f, 0, GoHome, "No", "Yes");

    }
    public void GoHome(bool answer)
    {
        if (answer)
        {
            // The menu is hidden before the load starts, so it does not stay shown while the scene
            // changes.
            this.Hide();
            SceneLoader.Load("FirstScene");
        }
    }
}
