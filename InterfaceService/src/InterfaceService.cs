/*
 * Runs an SMS WCF service as a Windows service. OnStart reads the listening port from XMLConfig
 * and hosts ServiceSMS over net.tcp on localhost with throttling and fault-detail behaviors. It
 * then calls Start on that same endpoint through a client channel from a background task. When the
 * EnableWS setting is true, StartWs opens a second host over HTTP with metadata publishing.
 * OnPause and OnContinue close and reopen only the net.tcp host, OnStop closes both, and
 * Program.Main hands one instance to the service control manager.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using SmsService.ContractsWCF;
using SmsService.Utils;

namespace SmsService.InterfaceService
{
    public class InterfaceService : ServiceBase
    {
        /// <summary>
        /// The net.tcp host for IServiceSMS, created in OnStart and the only host touched by
        /// OnPause and OnContinue.
        /// </summary>
        private ServiceHost _host;
        /// <summary>
        /// The HTTP host stays null unless StartWs gets past its port check, which is why OnStop
        /// tests it for null.
        /// </summary>
        private ServiceHost _wsHost;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used both for the net.tcp listener and for the self-call in OnStart; 5050 survives only
        /// when the configured Port text fails to parse.
        /// </summary>
        public int _portToConnect = 5050;

        public InterfaceService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            var xml = new XMLConfig("");
            var port = xml.GetField("Port", "5060");
            int parsedPort;
            if (Int32.TryParse(port, out parsedPort))
            {
                _portToConnect = parsedPort;
            }
            var baseAddress = new Uri($"net.tcp://localhost:{_portToConnect}/Service");


             // No transport security; both timeouts are 10 days and each size limit is 20971520
             // bytes, i.e. 20 × 1024 × 1024 = 20 MiB.
             var bindingWcf = new NetTcpBinding(SecurityMode.None)
                    {
                        MaxConnections = 1,
                        SendTimeout = new TimeSpan(10, 0, 0, 0),
                        ReceiveTimeout = new TimeSpan(10, 0, 0, 0),
                        MaxBufferSize = 20971520,
                        MaxReceivedMessageSize = 20971520,
                        MaxBufferPoolSize = 20971520
                    };
            _host = new ServiceHost(typeof(ServiceSMS), baseAddress);
            _host.AddServiceEndpoint(typeof(IServiceSMS), bindingWcf, "sms");

            // Behaviors must be set before Open, because changes to the description made after the
            // host opens are not applied. If a throttling behavior already exists and Remove
            // succeeds, it is replaced by one with the same limits; if Remove fails, the existing
            // one is kept unchanged.
            var behavior = _host.Description.Behaviors.Find<ServiceThrottlingBehavior>();
            if (behavior == null)
            {
                // Allows up to 500 concurrent calls and sessions, but at most one service instance
                // at a time.
                behavior = new ServiceThrottlingBehavior
                    {
                        MaxConcurrentCalls = 500,
                        MaxConcurrentSessions = 500,
                        MaxConcurrentInstances = 1
                    };
                _host.Description.Behaviors.Add(behavior);
            }
            else
            {
                if (_host.Description.Behaviors.Remove(behavior))
                {
                    behavior = new ServiceThrottlingBehavior
                        {
                            MaxConcurrentCalls = 500,
                            MaxConcurrentSessions = 500,
                            MaxConcurrentInstances = 1
                        };
                    _host.Description.Behaviors.Add(behavior);
                }
            }
            // Exception details are included in faults sent to clients, whether the behavior is
            // new or was already present.
            var debugBehavior = _host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debugBehavior == null)
            {
                debugBehavior = new ServiceDebugBehavior { IncludeExceptionDetailInFaults = true };
                _host.Description.Behaviors.Add(debugBehavior);
            }
            else
            {
                debugBehavior.IncludeExceptionDetailInFaults = true;
            }

            _host.Open();

            // OnStart itself blocks here for 1.5 seconds before the self-call task is queued, so
            // the service stays in its starting state at least that long.
            Thread.Sleep(1500);
            // Failures inside this task are only logged, so the service keeps running even when
            // the self-call fails.
            Task.Factory.StartNew(() =>
            {
                ChannelFactory<IServiceSMS> factory = null;
                try
                {
                    factory = UtilWCF<IServiceSMS>.CreateServiceSMS("localhost", _portToConnect);
                    var client = factory.CreateChannel();
                    client.Start();
                    // Waits one second after Start returns before closing the factory.
                    Thread.Sleep(1000);
                    factory.Close();
                }
                catch (Exception e)
                {
                    // The engine then starts with the first client's call.
                    Logger.Debug(e.Message);
                    // Abort tears the factory down without the graceful close that could itself
                    // throw at this point.
                    if (factory != null)
                        factory.Abort();
                }
            });


            // Convert.ToBoolean accepts "true" or "false" in any letter case and returns false for
            // null. Any other text throws FormatException out of OnStart after the net.tcp host is
            // already open.
            var ws = Convert.ToBoolean(xml.GetField("EnableWS", "false"));
            if (ws)
            {
                StartWs();
            }
        }

        void StartWs()
        {
            var xml = new XMLConfig("");
            var port = xml.GetField("PortWS", "5062");
            int parsedPort;
            if (!Int32.TryParse(port, out parsedPort))
            {
                return;
            }
            var baseAddress = new Uri($"http://localhost:{parsedPort}/ws");

            var bindingWs = new BasicHttpBinding(BasicHttpSecurityMode.None)
            {
                SendTimeout = new TimeSpan(10, 0, 0, 0),
                ReceiveTimeout = new TimeSpan(10, 0, 0, 0),
                MaxBufferSize = 20971520,
                MaxReceivedMessageSize = 20971520,
                MaxBufferPoolSize = 20971520
            };
            _wsHost = new ServiceHost(typeof(ZenvirenSmsWs), baseAddress);
            _wsHost.AddServiceEndpoint(typeof(IZenvirenSmsWs), bindingWs, "");

            var throttlingBehavior = _wsHost.Description.Behaviors.Find<ServiceThrottlingBehavior>();
            if (throttlingBehavior == null)
            {
                throttlingBehavior = new ServiceThrottlingBehavior
                {
                    MaxConcurrentCalls = 500,
                    MaxConcurrentSessions = 500,
                    MaxConcurrentInstances = 1
                };
                _wsHost.Description.Behaviors.Add(throttlingBehavior);
            }
            else
            {
                if (_wsHost.Description.Behaviors.Remove(throttlingBehavior))
                {
                    throttlingBehavior = new ServiceThrottlingBehavior
                    {
                        MaxConcurrentCalls = 500,
                        MaxConcurrentSessions = 500,
                        MaxConcurrentInstances = 1
                    };
                    _wsHost.Description.Behaviors.Add(throttlingBehavior);
                }
            }
            // HttpGetEnabled publishes service metadata over HTTP GET at the base address; an
            // existing metadata behavior is swapped for a new one only when Remove succeeds.
            var metadataBehavior = _wsHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
            if (metadataBehavior == null)
            {
                metadataBehavior = new ServiceMetadataBehavior {HttpGetEnabled = true};
                _wsHost.Description.Behaviors.Add(metadataBehavior);
            }
            else
            {
                if (_wsHost.Description.Behaviors.Remove(metadataBehavior))
                {
                    metadataBehavior = new ServiceMetadataBehavior {HttpGetEnabled = true};
                    _wsHost.Description.Behaviors.Add(metadataBehavior);
                }
            }
            
            var debugBehavior = _wsHost.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debugBehavior == null)
            {
                debugBehavior = new ServiceDebugBehavior { IncludeExceptionDetailInFaults = true };
                _wsHost.Description.Behaviors.Add(debugBehavior);
            }
            else
            {
                debugBehavior.IncludeExceptionDetailInFaults = true;
            }

            _wsHost.Open();
            

        }

        /// <summary>
        /// Closes only the net.tcp host, so the HTTP host keeps serving while the service is
        /// paused. Any exception is discarded so the pause still completes.
        /// </summary>
        protected override void OnPause()
        {
            try
            {
                if(_host != null)
                    if(_host.State == CommunicationState.Opened)
                        _host.Close();
            }
            catch (Exception)
            {
                
            }

        }

        /// <summary>
        /// Reopens the net.tcp host only from the Closed or Created state; errors are discarded, as
        /// in OnPause.
        /// </summary>
        protected override void OnContinue()
        {
            try
            {
                if (_host != null)
                    if (_host.State == CommunicationState.Closed || _host.State == CommunicationState.Created)
                        _host.Open();
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Closes each host only if it is Opened. Both closes share one try block, so an exception
        /// from the first leaves the second unattempted.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                if (_host != null)
                    if (_host.State == CommunicationState.Opened)
                        _host.Close();
                if (_wsHost != null)
                    if (_wsHost.State == CommunicationState.Opened)
                        _wsHost.Close();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose call, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "SmsService Service";
        }
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new InterfaceService() 
			};
            // Run registers the instance with the service control manager and blocks until the
            // service stops.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
