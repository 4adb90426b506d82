using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Services;
using System.Web.Services.Protocols;
using SmsService.Entities;
using System.ServiceModel.Description;

namespace SmsService.ContractsWCF
{
    /// <summary>
    /// Owns a single ChannelFactory. Close and Dispose both close the factory, which also closes
    /// every channel it created.
    /// </summary>
    public class WcfConnection<T> : IDisposable
    {
        private ChannelFactory<T> _factory;
        
        public WcfConnection(string add, int port)
        {
            _factory = UtilWCF<T>.CreateServiceSMS(add, port);            
        }

        public T GetChannel()
        {
            try
            {
                // Opened at once: under Mono an unopened net.tcp channel holds its socket without the handshake,
                // and the service waits on it before accepting anyone else.
                T channel = _factory.CreateChannel();
                ((IClientChannel)channel).Open();
                return channel;
            }
            catch (Exception)
            {
                // Any failure while creating or opening the channel yields null for reference
                // types, and the exception is discarded. Callers must check for null before use.
                return default(T);
            }
        }

        public void Close()
        {
            _factory.Close();
        }

        public void Dispose()
        {
            _factory.Close();
        }
    }
}
