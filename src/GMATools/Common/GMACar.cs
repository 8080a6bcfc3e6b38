/*
 * One catalogue car, whose public model and price fields an asset's "model:" and "price:" lines
 * set.
 */
using UnityEngine;

namespace GMATools.Common
{
    public class GMACar : ScriptableObject
    {
        public string model = "";
        public int price = 0;
    }
}
