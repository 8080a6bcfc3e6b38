using System.IO;
using System.Linq;
using GMATools.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static FirstScene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in's state is shared: each test starts from an empty scene and the shipped catalogue.
public abstract class SceneTest
{
    /// <summary>
    /// Read once when the class is initialised, before any Catalogue call moves the root, so each
    /// test can restore it.
    /// </summary>
    static readonly string shipped = Resources.root;

    protected SceneTest()
    {
        // The list is copied because Destroy removes each object from GameObject.all; destroyed
        // objects then compare equal to null, so Instance checks that test for null see them as
        // gone.
        GameObject.all.ToList().ForEach(Object.Destroy);
        Resources.root = shipped;
        Application.quitRequested = false;
        SceneManager.loadedScene = null;
    }

    protected static CarManager Catalogue(params (string model, int price)[] cars)
    {
        Resources.root = Directory.CreateTempSubdirectory().FullName;
        string folder = Directory.CreateDirectory(Path.Combine(Resources.root, "Cars")).FullName;
        for (int i = 0; i < cars.Length; ++i)
        {
            // Files are named 0, 1, 2 and so on, and LoadAll sorts names ordinally, so load order
            // matches argument order for fewer than ten cars.
            File.WriteAllText(Path.Combine(folder, i + ".asset"), $"model: {cars[i].model}\nprice: {cars[i].price}");
        }
        return CarManager.Instance();
    }
}

public class AudioTests : SceneTest
{
    [Fact]
    public void OneBareManagerWithItsSourceIsKept()
    {
        AudioManager manager = AudioManager.Instance();
        Assert.Null(manager.clips);
        manager.Play();
        Assert.True(manager.player.ignoreListenerPause && manager.player.ignoreListenerVolume);
        // A second AudioManager is expected to be destroyed at once, so it compares equal to null
        // and Instance still returns the first.
        Assert.True(new GameObject("Copy").AddComponent<AudioManager>() == null);
        Assert.Same(manager, AudioManager.Instance());
    }

    [Fact]
    public void PlayLoopsAClipAndFollowsTheListener()
    {
        Build();
        Object.FindObjectOfType<AudioListener>().transform.position.x = 5;
        AudioManager manager = AudioManager.Instance();
        manager.Play();
        Assert.Contains(manager.player.clip, manager.clips);
        Assert.True(manager.player.loop && manager.player.isPlaying);
        Engine.Frame();
        Assert.Equal(5, manager.transform.position.x);
    }

    [Fact]
    public void PlayClampsTheIndexOrTakesTheGivenClip()
    {
        Build();
        AudioManager manager = AudioManager.Instance();
        manager.Play(-3);
        Assert.Same(manager.clips[0], manager.player.clip);
        manager.Play(99);
        Assert.Same(manager.clips[1], manager.player.clip);
        AudioClip clip = new AudioClip();
        manager.Play(clip);
        Assert.Same(clip, manager.player.clip);
    }

    [Fact]
    public void NothingPlaysWithoutAListener()
    {
        Build();
        // Destroying the Camera removes it from GameObject.all, so no AudioListener can be found
        // afterwards.
        Object.Destroy(Object.FindObjectOfType<AudioListener>().gameObject);
        AudioManager manager = AudioManager.Instance();
        manager.Play();
        manager.Play(0);
        manager.Play(new AudioClip());
        Assert.False(manager.player.isPlaying);
    }

    [Fact]
    public void SetVolumeSetsTheMusicLevel()
    {
        AudioManager.Instance().SetVolume(0.25f);
        Assert.Equal(0.25f, AudioManager.Instance().player.volume);
    }
}

public class CarTests : SceneTest
{
    [Fact]
    public void TheShippedCatalogueIsSortedByPrice()
    {
        int[] prices = Enumerable.Range(0, 4).Select(n => CarManager.Instance().GetCar(n).price).ToArray();
        Assert.Equal(4, CarManager.Instance().CarsCount());
        Assert.Equal(prices.Order(), prices);
    }

    [Fact]
    public void TiesKeepLoadOrderAndDuplicatesAreRenamedForLookups()
    {
        // Prices 300, 100 and 300 in files 0, 1 and 2: the cheapest, file 1, comes first and the
        // tie keeps load order, giving 1, 0, 2; the second X is expected renamed X_.
        CarManager cars = Catalogue(("X", 300), ("Y", 100), ("X", 300));
        Assert.Equal(new[] { "1", "0", "2" }, new[] { 0, 1, 2 }.Select(n => cars.GetCar(n).name));
        Assert.Equal("X_", cars.GetCar("X_").model);
        Assert.Null(cars.GetCar("Z"));
        Assert.Null(cars.GetCar(-1));
        Assert.Null(cars.GetCar(3));
    }

    [Fact]
    public void GetRandomCarKeepsUnderTheDifficultysCap()
    {
        CarManager cars = Catalogue(("A", 10000), ("B", 30000), ("C", 50000), ("D", 70000));
        // Each difficulty is paired with a cap, and the drawn price must lie within 20000 below
        // it.
        foreach ((int d, int cap) in new[] { (3, 20000), (6, 40000), (7, 60000) })
        {
            // This seed draws D, D, D, C, C, B, B, B, A: each cap is reached only after over-cap draws.
            UnityEngine.Random.InitState(10);
            Assert.InRange(cars.GetRandomCar(d).price, cap - 20000, cap);
        }
    }

    [Fact]
    public void GetRandomCarGivesNullForNoCarsAndTheLastDrawOverTheCap()
    {
        Assert.Null(Catalogue().GetRandomCar(1));
        Object.Destroy(CarManager.Instance().gameObject);
        // The only car costs more than the cap for difficulty 1, yet it is expected back.
        Assert.Equal(70000, Catalogue(("D", 70000)).GetRandomCar(1).price);
    }
}

public class MenuTests : SceneTest
{
    [Fact]
    public void TheLoadingBarShowsASliverThenTheProvidersValue()
    {
        Build();
        // Right after Show the bar is expected at a sliver of 0.001; the frame's Update then reads
        // 0.4 from the delegate.
        menus.Show("LoadingMenu", new DataProvider { GetData = () => 0.4f });
        Assert.Equal(0.001f, loading.progress.value);
        Engine.Frame();
        Assert.Equal(0.4f, loading.progress.value);
    }

    [Fact]
    public void TheLoadingBarWaitsForAProviderWithADelegate()
    {
        Build();
        // Activated directly, without Show, the menu has no provider, so a frame leaves the bar's
        // value untouched.
        loading.gameObject.SetActive(true);
        loading.progress.value = 0.5f;
        Engine.Frame();
        Assert.Equal(0.5f, loading.progress.value);
        menus.Show("LoadingMenu", new DataProvider());
        Engine.Frame();
        Assert.Equal(0.001f, loading.progress.value);
    }

    [Fact]
    public void EscapeAsksToExitAndOnlyYesQuits()
    {
        Build();
        // The panel is set active so that showing MainMenu can be seen hiding it again.
        main.panel.gameObject.SetActive(true);
        menus.Show("MainMenu", null);
        Assert.False(main.panel.gameObject.activeSelf);
        foreach (bool answer in new[] { false, true })
        {
            Engine.Press(KeyCode.Escape);
            Engine.Frame();
            Assert.True(menus.alert.activeSelf);
            Assert.Equal("Exit? No Yes", menus.alertText.text + " " + menus.noText.text + " " + menus.yesText.text);
            menus.Answer(answer);
            Assert.Equal(answer, Application.quitRequested);
        }
    }

    [Fact]
    public void HomeAsksAndYesLoadsTheFirstSceneWithItsProgress()
    {
        Build();
        pause.Home();
        Assert.Equal("Exit?", menus.alertText.text);
        menus.Answer(false);
        Assert.True(pause.gameObject.activeSelf);
        Assert.Null(SceneManager.loadedScene);
        pause.Home();
        menus.Answer(true);
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal("FirstScene", SceneManager.loadedScene);
        Engine.Frame();
        Assert.Equal(1.0f, loading.progress.value);
    }
}
