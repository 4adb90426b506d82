/*
 * Serializable record with part and total counts, two dates, text and source.
 */
using System;

namespace SmsService.Entities
{
    [Serializable]
    public class SmsReceivedPart
    {

        #region Attributes

        public int ID;

        public int Part;

        public int Total;

        public DateTime Date;

        public DateTime EnqueuedDate;

        /// <summary>
        /// Text and Source default to empty strings, not null.
        /// </summary>
        public string Text = "";

        public string Source = "";

        #endregion

    }
}
