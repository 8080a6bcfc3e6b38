/*
 * Starts an async scene load and shows the loading menu with a provider whose delegate reads that
 * load's progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GMATools.Common
{
    public static class SceneLoader
    {
        // The loading menu shows the load's progress.
        public static void Load(string scene)
        {
            AsyncOperation load = SceneManager.LoadSceneAsync(scene);
            DataProvider provider = new DataProvider();
            // The lambda captures the load itself, so each call reads its progress at that moment.
            provider.GetData = () => load.progress;
            MenuManager.Instance().Show("LoadingMenu", provider);
        }
    }
}
