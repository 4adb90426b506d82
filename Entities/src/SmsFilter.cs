/*
 * Serializable set of search criteria: a user, a date period, number, content and send status
 * fields, each group preceded by a boolean flag.
 */
using System;
using SmsService.Utils;

namespace SmsService.Entities
{
    [Serializable]
    public class SmsFilter
    {

        #region Attributes

        public SmsUser User;

        public bool EnableDate;

        public DateTime PeriodStartDate;

        public DateTime PeriodEndDate;

        public bool EnableNumber;

        public string Destiny;

        public string Source;

        public bool EnableContent;

        public string Content;

        public bool EnableStatus;

        /// <summary>
        /// Typed by the SendStatus enum nested in Const from SmsService.Utils.
        /// </summary>
        public Const.SendStatus SendStatus;

        #endregion

    }
}
