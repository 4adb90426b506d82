/*
 * Queues outgoing SMS rows in the database and runs a background loop that passes them to the
 * modem, at most one per pass, and stores what the modem delivers back. Outgoing text goes from
 * SendMessage into the messages table, is picked up by the sender controller, framed by SmsPacket
 * and written to the device. Incoming bytes are buffered, reassembled into packets and inserted
 * into the received table. The other public methods read and change the same tables and the device
 * flags the loop checks. Filter and paging SQL is built by appending each value to one argument
 * list, so each placeholder name matches its position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SmsService.DBControl.Connection;
using SmsService.DeviceController;
using SmsService.Entities;
using SmsService.Utils;

namespace SmsService.SmsServer
{
    /// <summary>
    /// The server core: the database (SmsService.sdf beside the program) and the modem. A background loop sends
    /// the queued messages and stores the received ones while the modem is attached and not in config mode.
    /// </summary>
    public class ServerSms
    {
        private readonly SQLCEConnection _conn;
        private readonly SmsSenderCtrl _sender;
        private readonly EquipCTR _equip;
        private readonly CancellationTokenSource _ct = new CancellationTokenSource();
        /// <summary>
        /// Bytes read that do not yet form a whole frame; only ReadMessages, which only DeviceLoop
        /// calls, touches this list and _inParts.
        /// </summary>
        private readonly List<byte> _inBytes = new List<byte>();
        private readonly List<SmsDataPacket> _inParts = new List<SmsDataPacket>();
        /// <summary>
        /// Order number stamped on each outgoing message's frames; as a byte it goes from 255 back
        /// to 0.
        /// </summary>
        private byte _packetOrder;

        public ServerSms()
        {
            _conn = new SQLCEConnection(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmsService.sdf"));
            _sender = new SmsSenderCtrl(_conn);
            _equip = new EquipCTR(_ct);
            // Started last, because the loop uses _sender and _equip; _equip was given the same
            // token source the loop polls.
            Task.Factory.StartNew(DeviceLoop, TaskCreationOptions.LongRunning);
        }

        #region Device loop

        private void DeviceLoop()
        {
            while (!_ct.IsCancellationRequested)
            {
                try
                {
                    // While the modem is detached or in config mode the loop only sleeps, so
                    // SetConfigMode(true) pauses traffic from the next pass on.
                    if (_equip.DeviceAttached && !_equip.MaintenanceMode)
                    {
                        SendNextMessage();
                        ReadMessages();
                    }
                }
                catch (Exception e)
                {
                    // Only the message is logged and the loop goes on, so one failing send or read
                    // does not end it; the sleep below still runs.
                    Logger.Debug(e.Message);
                }
                Thread.Sleep(SmsPacket.IntervalBetweenPackets);
            }
        }

        /// <summary>
        /// Frame data: the number in ASCII, one 0 byte, then the text as GSM codes.
        /// </summary>
        private void SendNextMessage()
        {
            // Null means nothing is waiting to be sent.
            var message = _sender.GetNextMessageToSend();
            if (message == null)
                return;

            // For destiny "555" and content "Hi" the data is the three ASCII bytes of 555, a 0
            // byte, then CharMap's codes for Hi; ReadMessages splits received data at the same 0.
            var data = new List<byte>(Encoding.ASCII.GetBytes(message.Destiny));
            data.Add(0);
            data.AddRange(CharMap.GetArray(message.Content));

            bool sent = true;
            // The order byte is read and then incremented once per message, so all frames of one
            // message share it. Because of the && short-circuit, the frames after the first failed
            // one are not written to the device.
            foreach (var frame in SmsPacket.Serialize(_packetOrder++, PacketType.SendText, data.ToArray()))
            {
                sent = sent && _equip.SendSMSData(frame);
            }

            // One failed frame marks the whole message as failed.
            if (sent)
                _sender.ConfirmSendMessage(message.Id);
            else
                _sender.FailureSendMessage(message.Id);
        }

        /// <summary>
        /// Bytes of a frame not yet complete wait for the next read, and parts of a message for its other parts.
        /// </summary>
        private void ReadMessages()
        {
            // Each pass reads at most one maximum-size packet.
            var buffer = new byte[SmsPacket.MaxPacketSize];
            int read = _equip.ReadSMSData(buffer);
            if (read <= 0)
                return;

            _inBytes.AddRange(buffer.Take(read));
            int proc = 0;
            // proc comes back as the number of leading bytes consumed; on null nothing is removed,
            // so the bytes stay buffered and the next read is appended after them.
            var parts = SmsPacket.Desserialize(_inBytes.ToArray(), ref proc);
            if (parts == null)
                return;
            _inBytes.RemoveRange(0, proc);
            _inParts.AddRange(parts);

            foreach (var packet in SmsPacket.MergePackets(_inParts))
            {
                // The parts of a merged message are removed by ControlID whatever its type, so
                // they are not merged again; a merged packet of another type is then dropped.
                _inParts.RemoveAll(t => t.ControlID == packet.ControlID);
                if (packet.Type != PacketType.ReadMessage)
                    continue;

                var data = packet.Data.ToArray();
                // The first 0 byte ends the number; with none, the whole data becomes the number
                // and the text is empty, since Skip past the end yields nothing.
                int end = Array.IndexOf(data, (byte)0);
                if (end < 0)
                    end = data.Length;
                string number = Encoding.ASCII.GetString(data, 0, end);
                string text = CharMap.GetString(data.Skip(end + 1).ToArray());
                // The stored date is the server's local time of processing.
                _conn.ExecQuery("INSERT INTO received (sourceNumber, messageBody, receiveDate) VALUES (@p0, @p1, @p2)",
                    number, text, DateTime.Now);
            }
        }

        #endregion

        #region SMS

        /// <summary>
        /// A contact with a name is stored as "name-number".
        /// </summary>
        public int SendMessage(string user, SmsContact contact, string message)
        {
            // -1 when there is no contact or its number is blank.
            if (contact == null || string.IsNullOrWhiteSpace(contact.Number))
                return -1;
            // Example: name " Shop " and number "555" give "Shop-555"; with a blank name the
            // number passes as is, and the other overload trims it.
            string number = string.IsNullOrWhiteSpace(contact.Name) ? contact.Number : contact.Name.Trim() + "-" + contact.Number.Trim();
            return SendMessage(user, number, message);
        }

        /// <summary>
        /// Queues the message (status 0) and returns its id; -1 without a number or a text.
        /// </summary>
        public int SendMessage(string user, string number, string message)
        {
            // A message of only spaces is accepted; only null or empty text is refused.
            if (string.IsNullOrWhiteSpace(number) || string.IsNullOrEmpty(message))
                return -1;
            // The same timestamp fills postDate and enqueuedDate (@p3 used twice), and a null user
            // is stored as an empty owner.
            return _conn.ExecInsert("INSERT INTO messages (owner, destinyNumber, messageBody, status, send_tries, postDate, enqueuedDate) "
                + "VALUES (@p0, @p1, @p2, 0, 0, @p3, @p3)", user ?? "", number.Trim(), message, DateTime.Now);
        }

        /// <summary>
        /// One message per line of the zipped list, "name;number" or a bare number; returns the last id queued,
        /// -1 when none was.
        /// </summary>
        public int SendMessageCompacted(string user, byte[] compactedList, string message)
        {
            string list;
            try
            {
                // Only a data error from Unzip is turned into -1; any other exception propagates.
                list = CompDec.Unzip(compactedList);
            }
            catch (InvalidDataException)
            {
                return -1;
            }

            int id = -1;
            // Trim drops a trailing \r, so CRLF lists work; a blank line gives an empty number and
            // SendMessage refuses it with -1.
            foreach (var line in list.Split('\n'))
            {
                var fields = line.Trim().Split(';');
                // Fields past the second are ignored: "Shop;555;x" queues to "Shop-555".
                var contact = fields.Length >= 2 ? new SmsContact { Name = fields[0], Number = fields[1] } : new SmsContact { Number = fields[0] };
                int queued = SendMessage(user, contact, message);
                // A failed line does not reset id, so it keeps the last successful insert.
                if (queued >= 0)
                    id = queued;
            }
            return id;
        }

        public bool ResendMessage(List<int> messageIds)
        {
            foreach (var id in messageIds)
                _conn.ExecQuery("UPDATE messages SET status = 0, send_tries = 0 WHERE idmessage = @p0", id);
            return true;
        }

        public int GetSendMessagesCount(SmsFilter filter)
        {
            var args = new List<object>();
            string where = SendWhere(filter, args);
            // The first column of the first row holds the count.
            return Convert.ToInt32(_conn.ExecReader("SELECT COUNT(*) FROM messages" + where, args.ToArray())[0][0]);
        }

        public List<SmsSendMessage> GetSendedMessages(SmsFilter filter, int index, int count)
        {
            var args = new List<object>();
            // SendWhere runs before Page in this concatenation, so the filter values take the low
            // @p numbers and the offset and count the last two.
            string sql = "SELECT idmessage, owner, destinyNumber, messageBody, status, send_tries, postDate, enqueuedDate FROM messages"
                + SendWhere(filter, args) + Page("idmessage", index, count, args);
            return _conn.ExecReader(sql, args.ToArray()).Select(t => new SmsSendMessage
            {
                Id = Convert.ToInt32(t[0]),
                Owner = t[1],
                Destiny = t[2],
                Content = t[3],
                Status = Convert.ToInt32(t[4]),
                Tries = Convert.ToInt32(t[5]),
                PostDate = ToDate(t[6]),
                EnqueuedDate = ToDate(t[7])
            }).ToList();
        }

        public int GetReceivedMessagesCount(SmsFilter filter)
        {
            var args = new List<object>();
            string where = ReceivedWhere(filter, args);
            return Convert.ToInt32(_conn.ExecReader("SELECT COUNT(*) FROM received" + where, args.ToArray())[0][0]);
        }

        public List<SmsReceivedMessage> GetReceivedMessages(SmsFilter filter, int index, int count)
        {
            var args = new List<object>();
            // As with sent messages, the filter's parameters are numbered before the paging ones.
            string sql = "SELECT idreceived, sourceNumber, messageBody, receiveDate FROM received"
                + ReceivedWhere(filter, args) + Page("idreceived", index, count, args);
            return _conn.ExecReader(sql, args.ToArray()).Select(t => new SmsReceivedMessage
            {
                Id = Convert.ToInt32(t[0]),
                Source = t[1],
                Content = t[2],
                ReceiveDate = ToDate(t[3])
            }).ToList();
        }

        public void CancelMessageSend(List<int> id)
        {
            // Each id goes to the sender controller rather than being updated here.
            foreach (var item in id)
                _sender.CancelSendMessage(item);
        }

        public void DeleteMessageSend(List<int> id)
        {
            // Rows are deleted whatever their status.
            foreach (var item in id)
                _conn.ExecQuery("DELETE FROM messages WHERE idmessage = @p0", item);
        }

        public void DeleteReceivedMessage(List<int> id)
        {
            foreach (var item in id)
                _conn.ExecQuery("DELETE FROM received WHERE idreceived = @p0", item);
        }

        /// <summary>
        /// The user's name selects the owner; each Enable flag turns its criterion on.
        /// </summary>
        private static string SendWhere(SmsFilter filter, List<object> args)
        {
            // Example: a filter with a user and EnableStatus gives " WHERE owner = @p0 AND status
            // = @p1" with args [name, status]; a null filter or no enabled criterion gives "" and
            // leaves args empty.
            var where = new List<string>();
            if (filter != null)
            {
                if (filter.User != null && !string.IsNullOrEmpty(filter.User.UserName))
                    where.Add(Arg("owner = {0}", filter.User.UserName, args));
                Criteria(filter, "postDate", "destinyNumber", filter.Destiny, where, args);
                if (filter.EnableStatus)
                    where.Add(Arg("status = {0}", (int)filter.SendStatus, args));
            }
            return where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "";
        }

        private static string ReceivedWhere(SmsFilter filter, List<object> args)
        {
            var where = new List<string>();
            // Received rows have no owner or status, so only the date, number and content criteria
            // apply.
            if (filter != null)
                Criteria(filter, "receiveDate", "sourceNumber", filter.Source, where, args);
            return where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "";
        }

        private static void Criteria(SmsFilter filter, string date, string number, string numberValue, List<string> where, List<object> args)
        {
            // Both bounds are inclusive, each with its own parameter.
            if (filter.EnableDate)
            {
                where.Add(Arg(date + " >= {0}", filter.PeriodStartDate, args));
                where.Add(Arg(date + " <= {0}", filter.PeriodEndDate, args));
            }
            // Substring match: "55" finds "Shop-555"; a null value becomes "%%" and matches any
            // non-null number.
            if (filter.EnableNumber)
                where.Add(Arg(number + " LIKE {0}", "%" + numberValue + "%", args));
            if (filter.EnableContent)
                where.Add(Arg("messageBody LIKE {0}", "%" + filter.Content + "%", args));
        }

        /// <summary>
        /// Newest first, <paramref name="count"/> rows from offset <paramref name="index"/>.
        /// </summary>
        private static string Page(string id, int index, int count, List<object> args)
        {
            // index is a row offset, not a page number: index 20 and count 10 return rows 21 to 30
            // of the newest-first order. The column name is inserted as text, while both numbers
            // go in as parameters.
            return " ORDER BY " + id + " DESC" + Arg(" OFFSET {0} ROWS", index, args) + Arg(" FETCH NEXT {0} ROWS ONLY", count, args);
        }

        private static string Arg(string sql, object value, List<object> args)
        {
            // The value is added first, so its placeholder is the new last index: with two args
            // already, "status = {0}" becomes "status = @p2".
            args.Add(value);
            return string.Format(sql, "@p" + (args.Count - 1));
        }

        private static DateTime ToDate(string value)
        {
            // The invariant culture keeps parsing independent of the current culture.
            return DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Contacts

        public List<SmsContact> GetContactList(string filter, int page, int count)
        {
            // page is used directly as the row offset; rows run from the oldest saved, with the id
            // breaking ties, and the filter may match anywhere in the name.
            return _conn.ExecReader("SELECT idcontact, name, number FROM contacts WHERE name LIKE @p0 ORDER BY dateSaved, idcontact "
                + "OFFSET @p1 ROWS FETCH NEXT @p2 ROWS ONLY", "%" + filter + "%", page, count)
                .Select(t => new SmsContact { Id = Convert.ToInt32(t[0]), Name = t[1], Number = t[2] }).ToList();
        }

        public int GetContactListCount(string filter)
        {
            return Convert.ToInt32(_conn.ExecReader("SELECT COUNT(*) FROM contacts WHERE name LIKE @p0", "%" + filter + "%")[0][0]);
        }

        /// <summary>
        /// Refused when a field is empty or the number is already saved.
        /// </summary>
        public bool InsertNewContact(string name, string number)
        {
            if (!ValidContact(-1, name, number))
                return false;
            _conn.ExecQuery("INSERT INTO contacts (name, number, dateSaved) VALUES (@p0, @p1, @p2)", name.Trim(), number.Trim(), DateTime.Now);
            return true;
        }

        public bool AlterContact(int id, string name, string number)
        {
            // False both when validation fails and when no row has that id; validation runs first,
            // and a failure skips the update.
            return ValidContact(id, name, number)
                && _conn.ExecQuery("UPDATE contacts SET name = @p0, number = @p1 WHERE idcontact = @p2", name.Trim(), number.Trim(), id) > 0;
        }

        public bool DeleteContact(int id)
        {
            // True only when a row was deleted.
            return _conn.ExecQuery("DELETE FROM contacts WHERE idcontact = @p0", id) > 0;
        }

        private bool ValidContact(int id, string name, string number)
        {
            // The idcontact <> id condition lets an edited contact keep its own number; numbers
            // are compared trimmed, so " 555" clashes with a saved "555".
            return !string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(number)
                && _conn.ExecReader("SELECT idcontact FROM contacts WHERE number = @p0 AND idcontact <> @p1", number.Trim(), id).Count == 0;
        }

        #endregion

        #region Users

        public bool ValidadeUser(string user, string password)
        {
            // A null user or password becomes an empty string; true means some row has exactly
            // this name and password.
            return _conn.ExecReader("SELECT iduser FROM users WHERE username = @p0 AND password = @p1", user ?? "", password ?? "").Count > 0;
        }

        /// <summary>
        /// Refused when the name is empty or taken, or the password has fewer than 4 characters.
        /// </summary>
        public bool AddUser(string user, string password)
        {
            // The name is checked and stored trimmed but the password as given; "abc" is refused
            // and "abcd" accepted.
            if (string.IsNullOrWhiteSpace(user) || password == null || password.Length < 4
                || _conn.ExecReader("SELECT iduser FROM users WHERE username = @p0", user.Trim()).Count > 0)
                return false;
            // A new user starts with maxSendPerDay 0.
            _conn.ExecQuery("INSERT INTO users (username, password, maxSendPerDay) VALUES (@p0, @p1, 0)", user.Trim(), password);
            return true;
        }

        public bool AlterUserPassword(string user, string password)
        {
            // False for a short password or when no user has exactly that name; unlike AddUser,
            // the name is not trimmed here.
            return password != null && password.Length >= 4
                && _conn.ExecQuery("UPDATE users SET password = @p0 WHERE username = @p1", password, user ?? "") > 0;
        }

        public bool RemoveUser(int id)
        {
            return _conn.ExecQuery("DELETE FROM users WHERE iduser = @p0", id) > 0;
        }

        public List<SmsUser> GetAllUsers()
        {
            // An empty name gives the pattern "%%", which matches every non-null user name.
            return GetUsersByUserName("");
        }

        public List<SmsUser> GetUsersByUserName(string name)
        {
            return _conn.ExecReader("SELECT iduser, username, maxSendPerDay FROM users WHERE username LIKE @p0 ORDER BY iduser", "%" + name + "%")
                .Select(t => new SmsUser { Id = Convert.ToInt32(t[0]), UserName = t[1], MaxSendPerDay = Convert.ToInt32(t[2]) }).ToList();
        }

        #endregion

        #region Device

        public bool DeviceConnected()
        {
            return _equip.DeviceAttached;
        }

        public bool ConfigMode()
        {
            return _equip.MaintenanceMode;
        }

        public void SetConfigMode(bool mode)
        {
            // DeviceLoop checks this flag on each pass, so true stops sending and reading until it
            // is set back to false.
            _equip.MaintenanceMode = mode;
        }

        /// <summary>
        /// Reads the modem's status bytes first, when it answers.
        /// </summary>
        public ZenvirenUSBDeviceInfo GetDeviceInfo()
        {
            _equip.UpdateStatus();
            return _equip.Info;
        }

        #endregion
    }
}
