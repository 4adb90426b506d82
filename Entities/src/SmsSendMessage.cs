/*
 * Serializable record for an outgoing text: status, destination, content, owner and two dates.
 */
using System;

namespace SmsService.Entities
{
    [Serializable]
    public class SmsSendMessage
    {

        #region Attributes

        public int Status;

        public string Destiny;

        public string Content;

        public string Owner;

        public DateTime PostDate;

        public DateTime EnqueuedDate;

        public int Id = -1;

        /// <summary>
        /// Tries starts at 1, while Id and SendId start at -1.
        /// </summary>
        public int Tries = 1;

        public int SendId = -1;

        #endregion
    }
}
