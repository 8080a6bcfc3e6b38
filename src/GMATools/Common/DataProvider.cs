using System;

namespace GMATools.Common
{
    public class DataProvider
    {
        /// <summary>
        /// Holds a delegate that returns a float, such as a load's progress; it stays null until a
        /// caller sets it.
        /// </summary>
        public Func<float> GetData = null;
    }
}
