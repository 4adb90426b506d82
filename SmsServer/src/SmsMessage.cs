/*
 * Holds one outgoing SMS: its id, body, destination numbers, pipe status and a sending flag.
 */
using System.Collections.Generic;

namespace SmsService.SmsServer
{
    class SmsMessage
    {
        public List<string> Destinies = new List<string>();
        public int ID;
        public string Content;
        public SmsSendPipeStatus Status;
        public bool Sending;
    }
}
