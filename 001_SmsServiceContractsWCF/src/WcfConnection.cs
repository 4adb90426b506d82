using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Services;
using System.Web.Services.Protocols;
using SmsService.Entities;
using System.ServiceModel.Description;

namespace SmsService.ContractsWCF
{
    public class WcfConnection<T> : IDisposable
    {
        private ChannelFactory<T> _channel;
        
        public WcfConnection(string add, int port)
        {
            _channel = UtilWCF<T>.CreateServiceSMS(add, port);            
        }

        public T GetChannel()
        {
            try
            {
                return _channel.CreateChannel();
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public void Close()
        {
            _channel.Close();
        }

        public void Dispose()
        {
            _channel.Close();
        }
    }
}
