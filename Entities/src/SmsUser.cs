/*
 * Serializable user record holding UserName, Password, a MaxSendPerDay integer and an Id starting
 * at -1.
 */
using System;

namespace SmsService.Entities
{
    [Serializable]
    public class SmsUser
    {

        #region Attributes

        public string UserName;

        public string Password;

        public int MaxSendPerDay;

        public int Id = -1;

        #endregion

    }
}
