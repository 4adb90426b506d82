/*
 * Serializable record pairing a contact name with a phone number string.
 */
using System;

namespace SmsService.Entities
{
    [Serializable]
    public class SmsContact
    {

        #region Attributes

        public string Name;

        public string Number;

        public int Id = -1;

        #endregion

    }
}
