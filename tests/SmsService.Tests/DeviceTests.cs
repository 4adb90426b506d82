/*
 * Drives the running service through the folder that the USB library treats as the modem. A test
 * plugs the modem in by creating that folder and its status file, then waits until the service
 * reports it connected. Outgoing messages are checked by decoding the frames the service appended
 * to the out file. Incoming messages are checked by writing frames to the in file and reading the
 * inbox, and device info is checked against the status bytes. Dispose removes the folder and waits
 * for the service to see it gone, so every test starts unplugged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SmsService.Entities;
using SmsService.SmsServer;
using SmsService.Utils;
using Xunit;

namespace SmsService.Tests
{
    /// <summary>
    /// The modem is the stand-in's folder: created to plug it in, removed again after each test.
    /// </summary>
    [Collection("service")]
    public class DeviceTests : IDisposable
    {
        private readonly ServiceFixture _svc;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own user, and filtering
        /// the outbox by it keeps other tests' rows out.
        /// </summary>
        private readonly string _user = "d" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public DeviceTests(ServiceFixture svc)
        {
            _svc = svc;
        }

        public void Dispose()
        {
            Unplug();
        }

        private void PlugIn(byte[] status = null)
        {
            Directory.CreateDirectory(ServiceFixture.Modem);
            // Without an argument the status is six zero bytes; the third test shows byte 4 read
            // as the signal level and byte 5 as the error bits.
            File.WriteAllBytes(Path.Combine(ServiceFixture.Modem, "status"), status ?? new byte[6]);
            // The service notices the folder only when it next looks, so this polls
            // DeviceConnected for up to 30 seconds instead of checking once.
            Assert.True(ServiceFixture.Wait(() => _svc.Call(s => s.DeviceConnected())));
        }

        private void Unplug()
        {
            // Once the folder is deleted, every file access of the USB library throws "Device
            // removed"; the wait makes sure the service has seen this before the next test.
            if (Directory.Exists(ServiceFixture.Modem))
                Directory.Delete(ServiceFixture.Modem, true);
            Assert.True(ServiceFixture.Wait(() => !_svc.Call(s => s.DeviceConnected())));
        }

        private SmsSendMessage Sent(int id)
        {
            return _svc.Call(s => s.GetSendedMessages(new SmsFilter { User = new SmsUser { UserName = _user } }, 0, 100)).Single(m => m.Id == id);
        }

        private static byte[] ModemData(string number, string text)
        {
            // Builds the modem's data layout: the number in ASCII, one zero byte, then the GSM
            // codes of the text. For example, "5561001" and "Olá" give 7 bytes, a 0, then 0x4F
            // 0x6C 0x61, because á goes as a.
            return Encoding.ASCII.GetBytes(number).Concat(new byte[] { 0 }).Concat(CharMap.GetArray(text)).ToArray();
        }

        [Fact]
        public void QueuedMessageWaitsWithoutModemAndLeavesAsFramesWhenPluggedIn()
        {
            string text = "Olá {mundo}! " + new string('x', 60);
            int id = _svc.Call(s => s.SendMessageParsed(_user, new SmsContact { Name = "Ana", Number = "5561001" }, text));
            // The message should still be Aguardando after a second, showing nothing leaves while
            // the modem is unplugged.
            System.Threading.Thread.Sleep(1000);
            Assert.Equal((int)Const.SendStatus.Aguardando, Sent(id).Status);

            PlugIn();
            Assert.True(ServiceFixture.Wait(() => Sent(id).Status == (int)Const.SendStatus.Enviado));

            int proc = 0;
            // The out file holds every bulk write since the folder was created, so it contains
            // only this test's frames.
            var frames = SmsPacket.Desserialize(File.ReadAllBytes(Path.Combine(ServiceFixture.Modem, "out")), ref proc);
            Assert.All(frames, f => Assert.Equal(PacketType.SendText, f.Type));
            // The text is 73 characters, two of them extension characters, so it takes 75 codes.
            // With the 7-digit number and the zero byte, the expected data is 83 bytes.
            var message = SmsPacket.MergePackets(frames).Last();
            Assert.Equal(ModemData("5561001", text), message.Data);
        }

        [Fact]
        public void FramesFromTheModemEndInTheInbox()
        {
            // 31 characters repeated three times gives a 93-character text.
            string longText = string.Concat(Enumerable.Repeat("Mensagem longa em duas partes. ", 3));
            // A lone byte goes ahead of the first frame; the test expects both messages to arrive
            // in spite of it.
            var input = new List<byte> { 0x13 };
            input.AddRange(SmsPacket.Serialize(201, PacketType.ReadMessage, ModemData("5571001", longText)).SelectMany(f => f));
            input.AddRange(SmsPacket.Serialize(202, PacketType.ReadMessage, ModemData("5571002", "curta")).SelectMany(f => f));
            PlugIn();
            // Written after plug-in; bulk reads take bytes from the front of this file until it is
            // empty.
            File.WriteAllBytes(Path.Combine(ServiceFixture.Modem, "in"), input.ToArray());

            // "557100" matches both 5571001 and 5571002, so the count of 2 shows the number filter
            // matching part of a number.
            var filter = new SmsFilter { EnableNumber = true, Source = "557100" };
            Assert.True(ServiceFixture.Wait(() => _svc.Call(s => s.GetReceivedMessagesCount(filter)) == 2));
            var inbox = _svc.Call(s => s.GetReceivedMessages(filter, 0, 100));
            // The inbox is newest first: the short message 202 was queued after 201.
            Assert.Equal(new[] { "5571002", "5571001" }, inbox.Select(m => m.Source));
            Assert.Equal(new[] { "curta", longText }, inbox.Select(m => m.Content));
            Assert.True((DateTime.Now - inbox[0].ReceiveDate).TotalMinutes < 1);

            _svc.Call(s => s.DeleteReceivedMessage(new List<int> { inbox[1].Id }));
            Assert.Equal(new[] { "5571002" }, _svc.Call(s => s.GetReceivedMessages(filter, 0, 100)).Select(m => m.Source));
        }

        [Fact]
        public void DeviceInfoReflectsTheStatusBytesAndConfigModeStopsSending()
        {
            // Bytes 4 and 5 of the status become SignalIntesity 20 and ErrorCode 5.
            PlugIn(new byte[] { 0, 1, 2, 3, 20, 5 });
            var info = _svc.Call(s => s.GetDeviceInfo());
            Assert.Equal(20, info.SignalIntesity);
            Assert.Equal(5, info.ErrorCode);

            // The devices tab lists one message per error bit, bits above the last message aside.
            File.WriteAllBytes(Path.Combine(ServiceFixture.Modem, "status"), new byte[] { 0, 1, 2, 3, 20, 0x45 });
            WindowTests.WithManagerWindow(w =>
            {
                var tabs = WindowTests.Get<TabControl>(w, "tabCtrl");
                tabs.SelectedTab = WindowTests.Get<TabPage>(w, "tabDevices");
                // The private timer handler is called once directly, so the label is refreshed
                // without waiting for the timer. 0x45 sets bits 0, 2 and 6, yet only two lines
                // appear.
                w.GetType().GetMethod("timerUSB_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { null, null });
                Assert.Equal("Erro: Tensão Celular\nErro: Watchdog celular\n", WindowTests.Get<Label>(w, "lblErrorMessage").Text);
            });

            // The fixture's service is shared by the whole collection, so the finally below turns
            // config mode off again even if an assertion fails.
            _svc.Call(s => s.SetConfigMode(true));
            try
            {
                Assert.True(_svc.Call(s => s.ConfigMode()));
                int id = _svc.Call(s => s.SendMessage(_user, "5581001", "parada"));
                // Even with the modem plugged in, the message stays Aguardando while config mode
                // is on.
                System.Threading.Thread.Sleep(1000);
                Assert.Equal((int)Const.SendStatus.Aguardando, Sent(id).Status);
            }
            finally
            {
                _svc.Call(s => s.SetConfigMode(false));
            }
        }
    }
}
