/*
 * Hosts the SMS operations as a WCF service by passing each IServiceSMS call to a single ServerSms
 * instance and returning its result unchanged. Start or TestCommunication creates that ServerSms
 * lazily under a lock. Every other operation reads the same field, so a client has to call one of
 * those two first. Several operations forward to ServerSms methods with other names, such as
 * CreateUser to AddUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SmsService.Entities;
using SmsService.SmsServer;
using System.ServiceModel.Description;
using SmsService.Utils;

namespace SmsService.ContractsWCF
{
    /// <summary>
    /// Single instance mode makes one ServiceSMS object, and so one ServerSms, serve all clients,
    /// and Multiple concurrency lets their calls run on it at the same time. AddressFilterMode.Any
    /// accepts messages whatever address they were sent to.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ServiceSMS : IServiceSMS
    {
        /// <summary>
        /// Null until the first Start or TestCommunication; any other operation called before then
        /// throws NullReferenceException.
        /// </summary>
        private ServerSms _serversms;
        private readonly object _startLock = new object();

        public void TestCommunication()
        {
            // The lock makes the check and the creation a single step, so two concurrent first
            // calls cannot each see null and build two ServerSms objects. Later calls find the
            // field already set and do nothing.
            lock (_startLock)
            {
                if (_serversms == null)
                {
                    _serversms = new ServerSms();
                }
            }
        }

        /// <summary>
        /// Does the same lazy creation as TestCommunication, so either call readies the service and
        /// calling it again has no further effect.
        /// </summary>
        public void Start()
        {
            lock (_startLock)
            {
                if (_serversms == null)
                {
                    _serversms = new ServerSms();
                }
            }
        }

        /// <summary>
        /// Both send operations call ServerSms.SendMessage, and the overload is chosen by the type
        /// of number: SmsContact here, a string below.
        /// </summary>
        public int SendMessageParsed(string user, SmsContact number, string message)
        {
            return _serversms.SendMessage(user, number, message);
        }

        public int SendMessage(string user, string number, string message)
        {
            return _serversms.SendMessage(user, number, message);
        }

        public int SendMessageCompacted(string user, byte[] compactedList, string message)
        {
            return _serversms.SendMessageCompacted(user, compactedList, message);
        }

        public bool ResendMessage(List<int> messageIds)
        {
            return _serversms.ResendMessage(messageIds);
        }

        public int GetSendedMessagesCount(SmsFilter filter)
        {
            return _serversms.GetSendMessagesCount(filter);
        }

        /// <summary>
        /// These defaults apply only when the caller holds a ServiceSMS reference. C# takes
        /// optional values from the type the call is compiled against, so calls made through
        /// IServiceSMS use that interface's defaults.
        /// </summary>
        public List<SmsSendMessage> GetSendedMessages(SmsFilter filter, int index = 0, int count = 100)
        {
            return _serversms.GetSendedMessages(filter, index, count);
        }

        public int GetReceivedMessagesCount(SmsFilter filter)
        {
            return _serversms.GetReceivedMessagesCount(filter);
        }

        public List<SmsReceivedMessage> GetReceivedMessages(SmsFilter filter, int index = 0, int count = 100)
        {
            return _serversms.GetReceivedMessages(filter, index, count);
        }

        public void CancelMessageSend(List<int> id)
        {
            _serversms.CancelMessageSend(id);
        }

        public void DeleteMessageSend(List<int> id)
        {
            _serversms.DeleteMessageSend(id);
        }

        public void DeleteReceivedMessage(List<int> id)
        {
            _serversms.DeleteReceivedMessage(id);
        }

        public List<SmsContact> GetContactList(string filter = "", int page = 0, int count = 500)
        {
            return _serversms.GetContactList(filter, page, count);
        }

        public int GetContactListCount(string filter = "")
        {
            return _serversms.GetContactListCount(filter);
        }

        public bool InsertNewContact(string name, string number)
        {
            return _serversms.InsertNewContact(name, number);
        }

        public bool AlterContact(int id, string name, string number)
        {
            return _serversms.AlterContact(id, name, number);
        }

        public bool DeleteContact(int id)
        {
            return _serversms.DeleteContact(id);
        }

        public bool ValidadeUser(string user, string password)
        {
            return _serversms.ValidadeUser(user, password);
        }

        public bool CreateUser(string user, string password)
        {
            return _serversms.AddUser(user, password);
        }

        public bool AlterUserPassword(string user, string password)
        {
            return _serversms.AlterUserPassword(user, password);
        }

        /// <summary>
        /// DeleteUser maps to RemoveUser and takes the numeric id, while the other user operations
        /// take the user name.
        /// </summary>
        public bool DeleteUser(int id)
        {
            return _serversms.RemoveUser(id);
        }

        public List<SmsUser> GetAllUsers()
        {
            return _serversms.GetAllUsers();
        }

        public List<SmsUser> GetUsersByName(string name)
        {
            return _serversms.GetUsersByUserName(name);
        }

        public bool DeviceConnected()
        {
            return _serversms.DeviceConnected();
        }

        public bool ConfigMode()
        {
            return _serversms.ConfigMode();
        }

        public void SetConfigMode(bool mode)
        {
            _serversms.SetConfigMode(mode);
        }

        public ZenvirenUSBDeviceInfo GetDeviceInfo()
        {
            return _serversms.GetDeviceInfo();
        }
    }
}
