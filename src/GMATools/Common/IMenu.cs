/*
 * Base for a menu: MenuManager picks it by GetName and passes data to OnShow, and Hide deactivates
 * its object.
 */
using UnityEngine;

namespace GMATools.Common
{
    public abstract class IMenu : MonoBehaviour
    {
        public abstract string GetName();

        public virtual void OnShow(object data)
        {
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
