/*
 * Starts the service once for every test class in the "service" collection and stops it when they
 * are done. It points the USB library at a modem folder that does not exist yet, deletes the old
 * database file, and writes the WCF and web-service ports into the config file. It then calls the
 * private OnStart by reflection. The constructor returns only after a WCF call has been answered.
 * Call opens a new WCF connection for each use, and Wait polls a condition, which the tests use
 * for effects that show up later.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using SmsService.ContractsWCF;
using SmsService.Utils;
using Xunit;

namespace SmsService.Tests
{
    /// <summary>
    /// The service program started as mono-service starts it (InterfaceService.OnStart), on a new database beside
    /// the tests, with the web service on; the stand-in modem's folder is set but not there (unplugged).
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const int Port = 5160;
        public const int PortWS = 5162;
        /// <summary>
        /// A fresh temp path for each run; it is never created here, so the service starts with no
        /// modem.
        /// </summary>
        public static readonly string Modem = Path.Combine(Path.GetTempPath(), "modem-" + Guid.NewGuid());
        private readonly InterfaceService.InterfaceService _service = new InterfaceService.InterfaceService();

        public ServiceFixture()
        {
            Environment.SetEnvironmentVariable("WINUSBNET_DEVICE", Modem);
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmsService.sdf"));
            var config = new XMLConfig("");
            config.SetField("Port", Port.ToString());
            config.SetField("EnableWS", "true");
            config.SetField("PortWS", PortWS.ToString());
            Invoke("OnStart", new object[] { new string[0] });
            // OnStart returns before the service may be listening; the GetAllUsers call makes the
            // constructor fail early if the WCF port does not answer.
            Thread.Sleep(1000);
            Call(s => s.GetAllUsers());
        }

        public T Call<T>(Func<IServiceSMS, T> call)
        {
            using (var conn = new WcfConnection<IServiceSMS>("localhost", Port))
            {
                var sms = conn.GetChannel();
                // A TestCommunication call precedes every operation on the new channel.
                sms.TestCommunication();
                return call(sms);
            }
        }

        public void Call(Action<IServiceSMS> call)
        {
            Call(s => { call(s); return 0; });
        }

        public static bool Wait(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked once more after the loop, so the result reflects its last
            // state. For example, a condition that turns true after 2 seconds returns true after
            // about 2 seconds, while one that never does returns false after about 30.
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(100);
            return condition();
        }

        private void Invoke(string method, object[] args)
        {
            // OnStart and OnStop are not public, so they are reached by reflection with the
            // non-public instance binding flags.
            typeof(InterfaceService.InterfaceService).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_service, args);
        }

        public void Dispose()
        {
            Invoke("OnStop", new object[0]);
        }
    }

    /// <summary>
    /// xUnit gives every class marked [Collection("service")] this one fixture and runs those
    /// classes one after another, never in parallel.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
