/*
 * Serializable record of a received text: its source, content, receive time and Id.
 */
using System;

namespace SmsService.Entities
{
    [Serializable]
    public class SmsReceivedMessage
    {

        #region Attributes

        public string Source;

        public string Content;

        public DateTime ReceiveDate;

        public int Id = -1;

        #endregion

    }
}
