/*
 * Event data carrying one flag that says whether something was valid.
 */
using System;

namespace ASCOM.DalroTix.UI
{
    internal class ValidOrInvalidEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; handlers can only read it.
        /// </summary>
        public bool Valid { get; private set; }
        public ValidOrInvalidEventArgs(bool isValid)
        {
            Valid = isValid;
        }
    }
}
