/*
 * Builds an unsecured net.tcp ChannelFactory for contract T at a given host and port; each call
 * returns a new factory that has not been opened.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SmsService.ContractsWCF;

namespace SmsService.ContractsWCF
{
    public static class UtilWCF<T>
    {
        public static ChannelFactory<T> CreateServiceSMS(string address, int port)
        {
            // 20971520 bytes is 20 × 1024 × 1024.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None)
                                                  {
                                                      SendTimeout = new TimeSpan(0,0,10), 
                                                      ReceiveTimeout = new TimeSpan(0,0,10),
                                                      MaxReceivedMessageSize = 20971520 //20mb
                                                  };

            var endPointAddr = new EndpointAddress(string.Format("net.tcp://{0}:{1}/Service/sms", address.Trim(), port));

            return new ChannelFactory<T>(binding, endPointAddr);
        }
    }
}
