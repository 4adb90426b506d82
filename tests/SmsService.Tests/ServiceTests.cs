/*
 * Exercises the service's WCF operations end to end against the one service the collection fixture
 * starts. The tests cover queuing, filtering, cancelling and resending messages, contacts, users,
 * and the SOAP web service that forwards calls. Each test gets a random user name and filters the
 * outbox by it, so rows left in the shared database by other tests do not change its counts.
 * DeviceTests unplug the modem after each test, so messages queued here stay Aguardando.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SmsService.Entities;
using SmsService.Utils;
using Xunit;

namespace SmsService.Tests
{
    [Collection("service")]
    public class ServiceTests
    {
        private readonly ServiceFixture _svc;
        /// <summary>
        /// xUnit creates a new instance for each test, so every test queues under its own owner.
        /// </summary>
        private readonly string _user = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ServiceTests(ServiceFixture svc)
        {
            _svc = svc;
        }

        private SmsFilter Filter()
        {
            return new SmsFilter { User = new SmsUser { UserName = _user } };
        }

        private List<SmsSendMessage> Outbox(SmsFilter filter, int index = 0, int count = 100)
        {
            return _svc.Call(s => s.GetSendedMessages(filter, index, count));
        }

        [Fact]
        public void QueuesMessagesForTheirOwnerNewestFirst()
        {
            int first = _svc.Call(s => s.SendMessage(_user, "5511999", "primeira"));
            int second = _svc.Call(s => s.SendMessageParsed(_user, new SmsContact { Name = "Ana", Number = "5511888" }, "segunda"));

            Assert.True(first > 0 && second > first);
            // A blank number or an empty text is refused with -1 instead of an id.
            Assert.Equal(-1, _svc.Call(s => s.SendMessage(_user, " ", "sem número")));
            Assert.Equal(-1, _svc.Call(s => s.SendMessage(_user, "5511", "")));
            Assert.Equal(2, _svc.Call(s => s.GetSendedMessagesCount(Filter())));
            // The same two rows are found under the upper-cased name, because text columns compare
            // without regard to case.
            Assert.Equal(2, _svc.Call(s => s.GetSendedMessagesCount(new SmsFilter { User = new SmsUser { UserName = _user.ToUpper() } })));
            var list = Outbox(Filter());
            // A message sent to a contact shows its destiny as Name-Number, and the list comes
            // newest first.
            Assert.Equal(new[] { "Ana-5511888", "5511999" }, list.Select(m => m.Destiny));
            Assert.All(list, m => Assert.Equal((int)Const.SendStatus.Aguardando, m.Status));
            // Index 1 with count 1 skips the newest message and returns the older one, first.
            Assert.Equal(new[] { first }, Outbox(Filter(), 1, 1).Select(m => m.Id));
        }

        [Fact]
        public void CompactedListQueuesOneMessagePerLine()
        {
            // Four lines: two contacts with names, one bare number and one blank line. The blank
            // line queues nothing, so three messages are expected.
            var list = CompDec.Zip("Ana;5521001\r\n5521002\r\n\r\nBia;5521003\r\n");

            // The returned id is the last one queued, so it heads the outbox, which lists newest
            // first.
            int last = _svc.Call(s => s.SendMessageCompacted(_user, list, "lista"));

            var sent = Outbox(Filter());
            Assert.Equal(sent[0].Id, last);
            Assert.Equal(new[] { "Bia-5521003", "5521002", "Ana-5521001" }, sent.Select(m => m.Destiny));
        }

        [Fact]
        public void FilterCriteriaCountOnlyWhenEnabled()
        {
            _svc.Call(s => s.SendMessage(_user, "5531001", "bom dia"));
            int other = _svc.Call(s => s.SendMessage(_user, "5531002", "boa noite"));
            _svc.Call(s => s.CancelMessageSend(new List<int> { other }));

            var filter = Filter();
            filter.Content = "noite";
            filter.Destiny = "5531001";
            filter.SendStatus = Const.SendStatus.Cancelado;
            filter.PeriodStartDate = DateTime.Now.AddDays(1);
            filter.PeriodEndDate = DateTime.Now.AddDays(2);
            // Every criterion is set, but none is enabled yet, so both messages still come back.
            Assert.Equal(2, Outbox(filter).Count);

            filter.EnableContent = true;
            // With the content filter on, only "boa noite" matches.
            Assert.Equal(new[] { other }, Outbox(filter).Select(m => m.Id));
            filter.EnableStatus = true;
            // The other message was cancelled, so it still matches with the status filter on.
            Assert.Equal(1, _svc.Call(s => s.GetSendedMessagesCount(filter)));
            filter.EnableNumber = true;
            // The number filter asks for 5531001, but the remaining match was sent to 5531002, so
            // nothing is left.
            Assert.Empty(Outbox(filter));

            filter = Filter();
            filter.EnableDate = true;
            filter.PeriodStartDate = DateTime.Now.AddDays(1);
            filter.PeriodEndDate = DateTime.Now.AddDays(2);
            // A window from tomorrow to the day after holds none of today's messages.
            Assert.Equal(0, _svc.Call(s => s.GetSendedMessagesCount(filter)));
            filter.PeriodStartDate = DateTime.Now.AddHours(-1);
            // Moving the start to an hour ago brings both messages inside the window.
            Assert.Equal(2, _svc.Call(s => s.GetSendedMessagesCount(filter)));
        }

        [Fact]
        public void CancelDeleteAndResendChangeTheQueue()
        {
            int a = _svc.Call(s => s.SendMessage(_user, "5541001", "a"));
            int b = _svc.Call(s => s.SendMessage(_user, "5541002", "b"));

            _svc.Call(s => s.CancelMessageSend(new List<int> { a, b }));
            Assert.All(Outbox(Filter()), m => Assert.Equal((int)Const.SendStatus.Cancelado, m.Status));

            // Resending puts a cancelled message back as Aguardando.
            Assert.True(_svc.Call(s => s.ResendMessage(new List<int> { a })));
            _svc.Call(s => s.DeleteMessageSend(new List<int> { b }));
            var left = Outbox(Filter()).Single();
            Assert.Equal(a, left.Id);
            Assert.Equal((int)Const.SendStatus.Aguardando, left.Status);
        }

        [Fact]
        public void ContactsAreRefusedWhenEmptyOrRepeatedAndPagedInTheOrderSaved()
        {
            string name = "C" + _user;
            Assert.True(_svc.Call(s => s.InsertNewContact(name + "1", _user + "1")));
            Assert.True(_svc.Call(s => s.InsertNewContact(name + "2", _user + "2")));
            // The number repeats contact 1's number, so this is refused even under a new name.
            Assert.False(_svc.Call(s => s.InsertNewContact(name + "3", _user + "1")));
            Assert.False(_svc.Call(s => s.InsertNewContact("", _user + "3")));
            Assert.False(_svc.Call(s => s.InsertNewContact(name + "3", " ")));

            // The count and list are taken by the name prefix, which here matches only this test's
            // contacts.
            Assert.Equal(2, _svc.Call(s => s.GetContactListCount(name)));
            // Index 1 with count 1 returns the second contact saved.
            var second = _svc.Call(s => s.GetContactList(name, 1, 1)).Single();
            Assert.Equal(name + "2", second.Name);

            // Changing the contact to a number already used by contact 1 is refused.
            Assert.False(_svc.Call(s => s.AlterContact(second.Id, "Outro", _user + "1")));
            Assert.True(_svc.Call(s => s.AlterContact(second.Id, name + "X", _user + "9")));
            Assert.True(_svc.Call(s => s.DeleteContact(second.Id)));
            Assert.Equal(new[] { name + "1" }, _svc.Call(s => s.GetContactList(name, 0, 500)).Select(c => c.Name));
        }

        [Fact]
        public void UsersAreCreatedValidatedAlteredAndRemoved()
        {
            // A 3-character password is refused, and a 4-character one is accepted.
            Assert.False(_svc.Call(s => s.CreateUser(_user, "123")));
            Assert.True(_svc.Call(s => s.CreateUser(_user, "1234")));
            Assert.False(_svc.Call(s => s.CreateUser(_user, "abcd")));
            // A name differing only in case counts as the same user and is refused; validation
            // below likewise ignores case.
            Assert.False(_svc.Call(s => s.CreateUser(_user.ToUpper(), "abcd")));
            Assert.True(_svc.Call(s => s.ValidadeUser(_user, "1234")));
            Assert.True(_svc.Call(s => s.ValidadeUser(_user.ToUpper(), "1234")));
            Assert.False(_svc.Call(s => s.ValidadeUser(_user, "abcd")));

            Assert.True(_svc.Call(s => s.AlterUserPassword(_user, "abcd")));
            Assert.True(_svc.Call(s => s.ValidadeUser(_user, "abcd")));

            var user = _svc.Call(s => s.GetUsersByName(_user)).Single();
            // The fresh database already holds an account named admin.
            Assert.Contains(_svc.Call(s => s.GetAllUsers()), u => u.UserName == "admin");
            Assert.True(_svc.Call(s => s.DeleteUser(user.Id)));
            Assert.False(_svc.Call(s => s.ValidadeUser(_user, "abcd")));
        }

        private static void Soap(string operation, string body)
        {
            // Builds a hand-written SOAP 1.1 envelope with the operation in the tempuri namespace;
            // the SOAPAction header names the SmsZenvirenWS contract.
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + "<" + operation + " xmlns=\"http://tempuri.org/\">" + body + "</" + operation + "></s:Body></s:Envelope>";
            using (var web = new WebClient())
            {
                web.Headers["Content-Type"] = "text/xml; charset=utf-8";
                web.Headers["SOAPAction"] = "\"http://tempuri.org/SmsZenvirenWS/" + operation + "\"";
                // UploadString posts the envelope and throws WebException when the server answers
                // with an error status such as a SOAP fault.
                web.UploadString("http://localhost:" + ServiceFixture.PortWS + "/ws", envelope);
            }
        }

        [Fact]
        public void WebServiceForwardsSendMessage()
        {
            Soap("SendMessage", "<user>" + _user + "</user><number>5551000</number><message>via SOAP</message>");

            // By the time the web call returns, the message is already in this user's outbox.
            var sent = Outbox(Filter()).Single();
            Assert.Equal("5551000", sent.Destiny);
            Assert.Equal("via SOAP", sent.Content);

            // With the service's port set wrong, the cancel reaches nothing and says so.
            var config = new XMLConfig("");
            // Nothing listens on 5161; the finally restores 5160 because the fixture and the later
            // tests read the same config file.
            config.SetField("Port", (ServiceFixture.Port + 1).ToString());
            try
            {
                Assert.Throws<WebException>(() => Soap("CancelMessageSend",
                    "<id xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:int>" + sent.Id + "</a:int></id>"));
            }
            finally
            {
                config.SetField("Port", ServiceFixture.Port.ToString());
            }
        }
    }
}
