using System.Collections.Generic;
using System.ServiceModel;
using System.Web.Services;
using System.Net.Security;
using SmsService.Entities;

namespace SmsService.ContractsWCF
{
    /// <summary>
    /// The same interface is published both as an ASMX web service (WebServiceBinding, WebService,
    /// WebMethod) and as a WCF contract. Both carry the Name "SmsZenvirenWS", which is the name
    /// clients bind to instead of the interface name, so changing it changes the published
    /// contract. SessionMode.Allowed accepts bindings with or without sessions. On a sessionless
    /// binding, the PerSession instancing of ZenvirenSmsWs behaves like one instance per call.
    /// </summary>
    [WebServiceBinding(Name = "SmsZenvirenWS", ConformsTo = WsiProfiles.BasicProfile1_1, EmitConformanceClaims = true)]
    [WebServiceAttribute(Name = "SmsZenvirenWS")]
    [ServiceContract(Name = "SmsZenvirenWS", SessionMode = SessionMode.Allowed, ProtectionLevel = ProtectionLevel.None)]
    public interface IZenvirenSmsWs
    {
        // ------------------- SMS

        /// <summary>
        ///   Enfileira a mensagem para envio
        /// </summary>
        /// <param name = "user">
        ///   Usuário se senha registrado no sistema
        /// </param>
        /// <param name = "number">
        ///   Número de telefone no formato internacional
        /// </param>
        /// <param name = "message">
        ///   Mensagem a ser enviada
        /// </param>
        /// <returns>
        ///   O ID da mensagem enviada, caso ocorra erro retorna número menor que zero
        /// </returns>
        [WebMethod(Description = "Enfileira a mensagem para envio")]
        [OperationContract]
        int SendMessage(string user, string number, string message);

        #region Getters

        ///   <summary>
        ///   Retorna o número de mensagens enviadas que se encaixam no filtro passado por parâmetro
        ///   </summary>
        ///   <param name = "filter">
        ///   Filtro utilizado na seleção
        ///   </param>
        ///   <returns>
        ///   Número de mensagens enviadas que se encaixam no filtro passado por parâmetro
        ///   </returns>
        [WebMethod(Description = "Retorna o número de mensagens enviadas que se encaixam no filtro passado por parâmetro")]
        [OperationContract]
        int GetSendedMessagesCount(SmsFilter filter);

        ///   <summary>
        ///   Retorna as mensagens enviadas que se encaixam no filtro passado por parâmetro
        ///   </summary>
        ///   <param name = "filter">
        ///   Filtro utilizado na seleção
        ///   </param>
        ///   <param name = "count">
        ///   Começa na quantidade mandada por parâmetro
        ///   </param>
        ///   <param name = "index">
        ///   Começa do index mandado por parametro
        ///   </param>
        ///   <returns>
        ///   Mensagens enviadas que se encaixam no filtro passado por parâmetro
        ///   </returns>
        [WebMethod(Description = "Retorna as mensagens enviadas que se encaixam no filtro passado por parâmetro")]
        [OperationContract]
        List<SmsSendMessage> GetSendedMessages(SmsFilter filter, int index = 0, int count = 100);

        /// <summary>
        /// In ZenvirenSmsWs this returns -1 when the server cannot be reached. A result of -1
        /// therefore means failure, not zero messages.
        /// </summary>
        [OperationContract]
        [WebMethod(Description = "Retorna o número de mensagens recebidas que se encaixam no filtro passado por parâmetro")]
        int GetReceivedMessagesCount(SmsFilter filter);

        ///   <summary>
        ///   Retorna as mensagens recebidas que se encaixam no filtro passado por parâmetro
        ///   </summary>
        ///   <param name = "filter">
        ///   Filtro utilizado na seleção
        ///   </param>
        ///   <param name = "count">
        ///   Começa na quantidade mandada por parâmetro
        ///   </param>
        ///   <param name = "index">
        ///   Começa do index mandado por parametro
        ///   </param>
        ///   <returns>
        ///   Mensagens recebidas que se encaixam no filtro passado por parâmetro
        ///   </returns>
        [WebMethod(Description = "Retorna as mensagens enviadas que se encaixam no filtro passado por parâmetro")]
        [OperationContract]
        List<SmsReceivedMessage> GetReceivedMessages(SmsFilter filter, int index = 0, int count = 100);

        #endregion

        #region Sms messages operations

        /// <summary>
        /// Unlike the send and get operations, which signal failure with -1 or null, this operation
        /// and the two delete operations report failure as a FaultException carrying the error
        /// text.
        /// </summary>
        [OperationContract]
        [WebMethod(Description = "Cancela o envio das mensagens com o ID presente na lista passada por parâmetro")]
        void CancelMessageSend(List<int> id);

        ///   <summary>
        ///   Deleta as mensagens enviadas com o ID presente na lista passada por parâmetro
        ///   </summary>
        ///   <param name = "id">
        ///   Lista de IDs
        ///   </param>
        [WebMethod(Description = "Deletas as mensagens enviadas com o ID presente na lista passada por parâmetro")]
        [OperationContract]
        void DeleteMessageSend(List<int> id);

        ///   <summary>
        ///   Deleta as mensagens recebidas com o ID presente na lista passada por parâmetro
        ///   </summary>
        ///   <param name = "id">
        ///   Lista de IDs
        ///   </param>
        [OperationContract]
        [WebMethod(Description = "Deletas as mensagens recebidas com o ID presente na lista passada por parâmetro")]
        void DeleteReceivedMessage(List<int> id);

        #endregion
    }
}
