using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GMATools.Common
{
    public class MenuManager : MonoBehaviour
    {
        static MenuManager instance = null;
        public List<IMenu> menus = new List<IMenu>();
        public GameObject alert = null;
        public Text alertText = null;
        public Text noText = null;
        public Text yesText = null;
        Action<bool> alertCallback = null;

        /// <summary>
        /// Creates a bare manager when none exists; that one has no menus and no alert.
        /// </summary>
        public static MenuManager Instance()
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("MenuManager");
                instance = obj.AddComponent<MenuManager>();
            }
            return instance;
        }

        void Awake()
        {
            instance = this;
        }

        // The other menus stay as they are.
        public void Show(string name, object data)
        {
            foreach (IMenu menu in menus)
            {
                if (menu.GetName() == name)
                {
                    menu.gameObject.SetActive(true);
                    menu.OnShow(data);
                }
            }
        }

        // f and i are not used.
        public void ShowAlert(string text, float f, int i, Action<bool> callback, string no, string yes)
        {
            alertText.text = text;
            noText.text = no;
            yesText.text = yes;
            alertCallback = callback;
            alert.SetActive(true);
        }

        // The alert's buttons call this: false for the first, true for the second.
        public void Answer(bool answer)
        {
            alert.SetActive(false);
            alertCallback(answer);
        }
    }
}
