/*
 * Exposes a smaller SMS web service that passes each operation on to the net.tcp SMS service
 * described by IServiceSMS. Every operation opens its own WcfConnection to the host and port read
 * from the XML configuration and gets a channel. It then calls TestCommunication so the backend's
 * ServerSms exists, and makes the real call; the connection is closed when the using block ends.
 * Failures are reported as values: -1 for counts and sends, null for lists, and a FaultException
 * for the void operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.ServiceModel;
using SmsService.Entities;
using SmsService.Utils;
using SmsService.ContractsWCF;

namespace SmsService.ContractsWCF
{
    /// <summary>
    /// PerSession creates an instance for each client session, so ServerAddress and ServerPort are
    /// per instance. No connection is cached, so concurrent calls share no channel.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, AddressFilterMode = AddressFilterMode.Any, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ZenvirenSmsWs : IZenvirenSmsWs
    {
        /// <summary>
        /// Fallback host used when the configuration cannot be read; it is also passed to GetField
        /// together with the key.
        /// </summary>
        public string ServerAddress = "localhost";
        public int ServerPort = 5060;

        //Pega o canal de comunicação com o servidor sms WCF
        private WcfConnection<IServiceSMS> GetConnection() { return new WcfConnection<IServiceSMS>(Host, Port); }

        //Lê a porta do arquivo de configuração XML, caso o XML seja invalido retorna a porta padrão
        private int Port
        {
            // Creates and reads a new XMLConfig on each access, and GetConnection reads Host and
            // then Port, so the configuration is read twice per operation. A value that
            // Convert.ToInt32 cannot parse, such as "abc", throws FormatException and also falls
            // back to ServerPort.
            get
            {
                try
                {
                    XMLConfig config = new XMLConfig("");
                    // The "D" format gives plain decimal digits, so 5060 becomes "5060".
                    return Convert.ToInt32(config.GetField("Port", ServerPort.ToString("D")));
                }
                catch (Exception)
                {
                    return ServerPort;
                }
            }
        }
        
        //Lê o host do arquivo de configuração XML, caso o XML seja invalido retorna o localhost
        private string Host
        {
            get
            {
                try
                {
                    XMLConfig config = new XMLConfig("");
                    return config.GetField("Host", ServerAddress);
                }
                catch (Exception)
                {
                    return ServerAddress;
                }
            }
        }

        /// <summary>
        /// Not declared on IZenvirenSmsWs, so it is not one of the contract's operations; it
        /// follows the same connect, test and call steps as SendMessage.
        /// </summary>
        public int SendMessageParsed(string user, SmsContact number, string message)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    // GetChannel returns null when the channel cannot be created or opened, for
                    // example when nothing listens on the configured port, so -1 here means the
                    // server was not reached.
                    if (service == null)
                        return -1;
                    
                    // TestCommunication creates the backend ServerSms if no client has done so
                    // yet; without it, the next call could reach a server whose ServerSms is still
                    // null.
                    service.TestCommunication();
                    return service.SendMessageParsed(user, number, message);
                }
                catch (Exception)
                {
                    // Any exception from the channel or the server maps to -1, the same value
                    // returned when the server could not be reached.
                    return -1;
                }
            }
        }

        public int SendMessage(string user, string number, string message)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    if (service == null)
                        return -1;
                    
                    service.TestCommunication();
                    return service.SendMessage(user, number, message);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        public int GetSendedMessagesCount(SmsFilter filter)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    // Returns -1 rather than 0 on failure, so an empty count stays distinct from
                    // an error.
                    if (service == null)
                        return -1;
                    
                    service.TestCommunication();
                    return service.GetSendedMessagesCount(filter);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        public List<SmsSendMessage> GetSendedMessages(SmsFilter filter, int index = 0, int count = 100)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    // List queries signal failure with null rather than -1; a non-null list, even
                    // an empty one, came back from the server.
                    if (service == null)
                        return null;

                    service.TestCommunication();
                    return service.GetSendedMessages(filter, index, count);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public int GetReceivedMessagesCount(SmsFilter filter)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    if (service == null)
                        return -1;

                    service.TestCommunication();
                    return service.GetReceivedMessagesCount(filter);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        public List<SmsReceivedMessage> GetReceivedMessages(SmsFilter filter, int index = 0, int count = 100)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    if (service == null)
                        return null;

                    service.TestCommunication();
                    return service.GetReceivedMessages(filter, index, count);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public void CancelMessageSend(List<int> id)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    // Thrown inside the try, so it is caught below and rethrown as a new
                    // FaultException with the same message.
                    if (service == null)
                        throw new FaultException("Falha ao contactar o serviço.");

                    service.TestCommunication();
                    service.CancelMessageSend(id);

                }
                catch (Exception e)
                {
                    // A void operation cannot return an error code, so every failure, including a
                    // fault raised by the server, is passed on as a FaultException that carries
                    // only the original message; the original exception type and stack are not
                    // kept.
                    throw new FaultException(e.Message);
                }
            }
        }

        public void DeleteMessageSend(List<int> id)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    if (service == null)
                        throw new FaultException("Falha ao contactar o serviço.");

                    service.TestCommunication();
                    service.DeleteMessageSend(id);

                }
                catch (Exception e)
                {
                    throw new FaultException(e.Message);
                }
            }
        }

        public void DeleteReceivedMessage(List<int> id)
        {
            using (var conn = GetConnection())
            {
                try
                {
                    IServiceSMS service = conn.GetChannel();

                    if (service == null)
                        throw new FaultException("Falha ao contactar o serviço.");

                    service.TestCommunication();
                    service.DeleteReceivedMessage(id);

                }
                catch (Exception e)
                {
                    throw new FaultException(e.Message);
                }
            }
        }


    }
}
