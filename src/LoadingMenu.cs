/*
 * Shows loading progress by polling a DataProvider that OnShow receives, and copies its value into
 * a 0 to 1 slider every frame.
 */
using UnityEngine;
using MiniJSON;
using GMATools.Common;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

public class LoadingMenu : IMenu
{
    DataProvider dataProvider = null;
    public Slider progress = null;

    public string menuName = "LoadingMenu";

    public override string GetName() { return menuName; }

    public override void OnShow(object data)
    {
        dataProvider = (DataProvider)data;
        progress.minValue = 0.0f;
        progress.maxValue = 1.0f;
        // A small non-zero start shows a sliver of progress right away.
        progress.value = 0.001f;

    }


    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
        // GetData is checked against null; while it is unset the slider keeps its last value.
        if (dataProvider == null || dataProvider.GetData == null)
        {
            return;
        }
        Debug.Log(dataProvider.GetData());
        progress.value = dataProvider.GetData();
    }
}
