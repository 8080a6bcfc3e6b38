// The start: does the engine's and the first scene's part. It builds the scene's objects, hands
// them their inspector values, runs frames and does what a player does, printing each result.
using System;
using System.Collections.Generic;
using GMATools.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static FirstScene;

// Build runs first so every object exists, and each Awake has already run inside AddComponent,
// before any manager or menu is used.
Build();
AudioManager music = AudioManager.Instance();
music.Play();
music.SetVolume(0.5f);
Console.WriteLine("Music: " + music.player.clip.name + " at volume " + music.player.volume);

CarManager cars = CarManager.Instance();
Console.WriteLine(cars.CarsCount() + " cars, cheapest " + cars.GetCar(0).model + ", random " + cars.GetRandomCar(2).model);

Barrier barrier = new GameObject("Barrier").AddComponent<Barrier>();
barrier.neededBarriers = new List<int> { 2 };
Console.WriteLine("Barrier " + barrier.index + " needs " + barrier.neededBarriers[0]);

Engine.Frame();
pause.Home();
Console.WriteLine("Home asks " + menus.alertText.text);
// Answer hides the alert, then calls the callback stored by the last ShowAlert; the menu tests
// expect yes here to load FirstScene.
menus.Answer(true);
Engine.Frame();
Console.WriteLine("Loaded " + SceneManager.loadedScene + ", loading bar at " + loading.progress.value);

foreach (bool answer in new[] { false, true })
{
    // Frame clears pressed keys at its end, so Escape is pressed again for each answer: false
    // first keeps the game running, then true asks to quit.
    Engine.Press(KeyCode.Escape);
    Engine.Frame();
    Console.WriteLine("Escape asks " + menus.alertText.text + " " + answer);
    menus.Answer(answer);
    Console.WriteLine(Application.quitRequested ? "The game quits." : "The game runs on.");
}

/// <summary>
/// The first scene's objects as the editor would hold them.
/// </summary>
public static class FirstScene
{
    public static MenuManager menus;
    public static MainMenu main;
    public static LoadingMenu loading;
    public static PauseMenu pause;

    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static void Build()
    {
        Make<AudioListener>("Camera");
        Make<AudioManager>("AudioManager").clips = new List<AudioClip> { new AudioClip { name = "Theme" }, new AudioClip { name = "Race" } };
        menus = Make<MenuManager>("MenuManager");
        main = Make<MainMenu>("MainMenu");
        main.panel = Make<RectTransform>("ExitPanel");
        loading = Make<LoadingMenu>("LoadingMenu");
        loading.progress = Make<Slider>("Progress");
        // Hidden from the start, so frames skip its Update until Show activates it again.
        loading.Hide();
        pause = Make<PauseMenu>("PauseMenu");
        menus.menus = new List<IMenu> { main, loading, pause };
        menus.alertText = Make<Text>("Message");
        menus.noText = Make<Text>("No");
        menus.yesText = Make<Text>("Yes");
        // The alert is the message Text's own object, and it starts hidden until ShowAlert
        // activates it.
        menus.alert = menus.alertText.gameObject;
        menus.alert.SetActive(false);
        menus.Show("MainMenu", null);
    }
}
