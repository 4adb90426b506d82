/*
 * Runs the outbox queue logic against a fresh SQL CE file for each test, which is deleted on
 * Dispose. Rows are inserted straight into the messages table. Status reads them back as
 * "status/send_tries". As seen through these tests, status 0 is new, 1 taken for sending, 2
 * confirmed, 3 waiting for a retry, 4 cancelled and 5 given up.
 */
using System;
using System.IO;
using SmsService.DBControl.Connection;
using SmsService.SmsServer;
using Xunit;

namespace SmsService.Tests
{
    public class SmsSenderCtrlTests : IDisposable
    {
        /// <summary>
        /// A GUID file name keeps parallel or repeated runs from sharing a database.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
        private readonly SQLCEConnection _conn;
        private readonly SmsSenderCtrl _ctrl;

        public SmsSenderCtrlTests()
        {
            _conn = new SQLCEConnection(_file);
            _ctrl = new SmsSenderCtrl(_conn);
        }

        public void Dispose()
        {
            _conn.Dispose();
            File.Delete(_file);
        }

        private int Queue(string number, int status = 0)
        {
            // @p2 appears twice, so postDate and enqueuedDate both get the same DateTime.Now. The
            // call returns the new idmessage.
            return _conn.ExecInsert("INSERT INTO messages (owner, destinyNumber, messageBody, status, postDate, enqueuedDate) "
                + "VALUES ('t', @p0, 'texto', @p1, @p2, @p2)", number, status, DateTime.Now);
        }

        private string Status(int id)
        {
            var row = _conn.ExecReader("SELECT status, send_tries FROM messages WHERE idmessage = @p0", id)[0];
            // Builds text such as "1/0" so that status and try count are checked in one assert.
            return row[0] + "/" + row[1];
        }

        [Fact]
        public void RetriesComeBeforeNewMessagesAndTakenOnesAreMarkedSending()
        {
            int fresh = Queue("Ana-5511-22");
            // The retry row is inserted second but is taken first, because status 3 comes before
            // status 0.
            int retry = Queue("5522", 3);

            Assert.Equal(retry, _ctrl.GetNextMessageToSend().Id);
            var next = _ctrl.GetNextMessageToSend();
            Assert.Equal(fresh, next.Id);
            // A taken row's Destiny drops the text before the first hyphen: "Ana-5511-22" becomes
            // "5511-22".
            Assert.Equal("5511-22", next.Destiny);
            Assert.Equal("1/0", Status(fresh));
            Assert.Null(_ctrl.GetNextMessageToSend());

            _ctrl.ConfirmSendMessage(fresh);
            Assert.Equal("2/0", Status(fresh));
        }

        [Fact]
        public void ThirdFailureEndsInStatus5AndIsNotTakenAgain()
        {
            int id = Queue("5533");
            for (int i = 1; i <= SmsSenderCtrl.MaxSendTries; i++)
            {
                Assert.Equal(id, _ctrl.GetNextMessageToSend().Id);
                _ctrl.FailureSendMessage(id);
                // Each failure raises send_tries by one. The row goes back to status 3 until the
                // last try, when it becomes 5. The expected text hard-codes 3 as that last try.
                Assert.Equal((i < 3 ? 3 : 5) + "/" + i, Status(id));
            }
            Assert.Null(_ctrl.GetNextMessageToSend());
        }

        [Fact]
        public void CancelledMessageIsNeverTaken()
        {
            int id = Queue("5544");
            _ctrl.CancelSendMessage(id);

            Assert.Equal("4/0", Status(id));
            Assert.Null(_ctrl.GetNextMessageToSend());
        }
    }
}
