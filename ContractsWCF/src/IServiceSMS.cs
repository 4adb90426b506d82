using System.Collections.Generic;
using System.Net.Security;
using SmsService.Entities;
using System.ServiceModel;
using SmsService.Utils;

namespace SmsService.ContractsWCF
{
    /// <summary>
    /// Contract of the SMS server reached over net.tcp through UtilWCF. ProtectionLevel.None lets
    /// it run on a binding with SecurityMode.None; an explicit sign or encrypt level would be
    /// refused by that binding when the channel opens. Operation names must stay unique, because
    /// WCF does not allow two operations with the same name. That is why each send variant has its
    /// own name. Default parameter values, such as index 0 and count 100, are compiled into callers
    /// that build against this interface. They are not sent as part of the contract, so proxies
    /// generated from metadata see the parameters as required. List parameters and results travel
    /// as serialized arrays, and each list crosses in a single message.
    /// </summary>
    [ServiceContract(ProtectionLevel = ProtectionLevel.None)]
    public interface IServiceSMS
    {
        /// <summary>
        /// ZenvirenSmsWs calls this before every other operation. A broken link therefore fails
        /// here, before any message is queued, cancelled or deleted, and the real operation is
        /// never attempted.
        /// </summary>
        [OperationContract]
        void TestCommunication();

        /// <summary>
        /// Takes nothing and returns nothing. A caller learns of a failure only through a fault or
        /// a communication exception on the channel.
        /// </summary>
        [OperationContract]
        void Start();

        #region SMS

        //Todas as operações feitas pelo SMS //
        /// <summary>
        /// Envia a mensagem para o server que faz a inserção na fila de mensagens
        /// </summary>
        /// <param name="user">usuário</param>
        /// <param name="number">número de telefone nesta parte, número já deve está no formato internacional</param>
        /// <param name="message">mensagem</param>
        /// <returns>Código da  inserção</returns>
        /// <remarks>
        /// Controlar a hora de chamada de envio para que a mensagem não seja duplicada mais de uma vez. 
        /// </remarks>
        [OperationContract]
        int SendMessageParsed(string user, SmsContact number, string message);

        /// <summary>
        /// Envia a mensagem para o server que faz a inserção na fila de mensagens
        /// </summary>
        /// <param name="user">usuário</param>
        /// <param name="number">número de telefone nesta parte, número já deve está no formato internacional</param>
        /// <param name="message">mensagem</param>
        /// <returns>Código da  inserção</returns>
        /// <remarks>
        /// Controlar a hora de chamada de envio para que a mensagem não seja duplicada mais de uma vez. 
        /// </remarks>
        [OperationContract]
        int SendMessage(string user, string number, string message);

        /// <summary>
        /// Unlike CancelMessageSend and the delete operations, this one reports its outcome as a
        /// bool. What true and false mean is decided by the service implementation. The whole ID
        /// list is sent in one call.
        /// </summary>
        [OperationContract]
        bool ResendMessage(List<int> messageId);

        /// <summary>
        /// Envia a mensagem para o server que faz a inserção na fila de mensagens
        /// </summary>
        /// <param name="user">usuário</param>
        /// <param name="compactedList">Lista compactada de contatos que receberam a mensagem</param>
        /// <param name="message">mensagem</param>
        /// <returns>Código da  inserção</returns>
        /// <remarks>
        /// Controlar a hora de chamada de envio para que a mensagem não seja duplicada mais de uma vez. 
        /// </remarks>
        [OperationContract]
        int SendMessageCompacted(string user, byte[] compactedList, string message);

        ///<summary>
        ///Retorna o número de mensagens enviadas que obedecem o filtro passado por parâmetro
        ///</summary>
        ///<param name="filter">Filtro para a busca no banco de dados</param>
        ///<returns>Número de mensagens enviadas que obedecem o fitro</returns>
        [OperationContract]
        int GetSendedMessagesCount(SmsFilter filter);

        ///<summary>
        ///Retorna as mensagens enviadas que obedecem o filtro passado por parâmetro
        ///</summary>
        ///<param name="filter">Filtro para a busca no banco de dados</param>
        ///<param name="index">A partir deste índice serão recuperada as mensagens</param>
        ///<param name="count">Número de mensagens recuperadas</param>
        ///<returns>Uma lista de mensagens</returns>
        [OperationContract]
        List<SmsSendMessage> GetSendedMessages(SmsFilter filter, int index = 0, int count = 100);

        /// <summary>
        /// Retorna o número de mensagens recebidas que obedecem o filtro passado por parâmetro
        /// </summary>
        /// <param name="filter">Filtro para a busca no banco de dados</param>
        /// <returns> Número de mensagens recebidas que obedecem o fitro</returns>
        [OperationContract]
        int GetReceivedMessagesCount(SmsFilter filter);

        /// <summary>
        /// Retorna as mensagens recebidas que obedecem o filtro passado por parâmetro
        /// </summary>
        /// <param name="filter">Filtro para a busca no banco de dados</param>
        /// <param name="index">A partir deste índice serão recuperada as mensagens</param>
        /// <param name="count">Número de mensagens recuperadas</param>
        /// <returns>Uma lista de mensagens</returns>
        [OperationContract]
        List<SmsReceivedMessage> GetReceivedMessages(SmsFilter filter, int index = 0, int count = 100);

        ///<summary>
        /// Cancela o envio das mensagens com o ID presente na lista passada por parâmetro
        ///</summary>
        ///<param name="id">Lista de IDs, o ID será obtido pela análise das mensagens recuperadas no GetSendedMessages</param>
        [OperationContract]
        void CancelMessageSend(List<int> id);

        /// <summary>
        /// Deletas as mensagens enviadas com o ID presente na lista passada por parâmetro
        /// </summary>
        /// <param name="id">Lista de IDs, o ID será obtido pela análise das mensagens recuperadas no GetSendedMessages</param>
        [OperationContract]
        void DeleteMessageSend(List<int> id);

        /// <summary>
        /// Deletas as mensagens recebidas com o ID presente na lista passada por parâmetro
        /// </summary>
        /// <param name="id">Lista de IDs, o ID será obtido pela análise das mensagens recuperadas no GetReceivedMessages</param>
        [OperationContract]
        void DeleteReceivedMessage(List<int> id);

        #endregion
        
        #region Contatc

        /// <summary>
        /// Retorna a lista de contatos referente ao filtro de nome que lhe foi passado. A ordenação é feita por daeSalva.
        /// </summary>
        /// <param name="filter">filtro de nome para a consulta ao banco de dados</param>
        /// <param name="page">Indice que será captura</param>
        /// <param name="count">Número máximo de contatos a serem retornados</param>
        /// <returns>Lista de contatos do banco de dados</returns>
        [OperationContract]
        List<SmsContact> GetContactList(string filter = "", int page = 0, int count = 500);

        /// <summary>
        /// Retorna a quantidade de contatos que obediecem ao filtro, este filtro deve conter somente letras
        /// </summary>
        /// <param name="filter">Filtro por nome de contato que deve conter ao menos uma letra</param>
        /// <returns>Número de contatos na base de dados</returns>
        [OperationContract]
        int GetContactListCount(string filter = "");

        /// <summary>
        /// Insere um novo contato no Banco de Dados
        /// </summary>
        /// <param name="name">Nome do contato</param>
        /// <param name="number">Número de telefone</param>
        /// <returns>Retorna <see langword="true"/> se o contato foi inserido, retorna <see langword="false"/> em caso o contrário</returns>
        [OperationContract]
        bool InsertNewContact(string name, string number);

        /// <summary>
        /// Altera um contato já registrado no banco de dados
        /// </summary>
        /// <param name="id">Id do Contato</param>
        /// <param name="name">Nome do Contato</param>
        /// <param name="number">Número de telefone</param>
        /// <returns>Retorna <see langword="true"/> se o contato foi alterado, retorna <see langword="false"/> em caso o contrário</returns>
        [OperationContract]
        bool AlterContact(int id, string name, string number);

        /// <summary>
        /// Exclui um determinado contato do banco de dados com o id passado por parâmetro
        /// </summary>
        /// <param name="id">ID do contato criado na tabela</param>
        /// <returns>Retorna <see langword="true"/> se o contato foi excluído, retorna <see langword="false"/> em caso o contrário</returns>
        [OperationContract]
        bool DeleteContact(int id);

        #endregion

        #region User maneger

        /// <summary>
        /// Valida o usuário, caso o usário tenha sido verificado corretamente, retorna true para o mesmo
        /// </summary>
        /// <param name="user">Username</param>
        /// <param name="password">Senha deve conter no mínimo 4 caracteres</param>
        /// <returns>Retorna <see langword="true"/> se o usuário foi validado, retorna <see langword="false"/> em caso o contrário</returns>
        [OperationContract]
        bool ValidadeUser(string user, string password);

        /// <summary>
        /// Cria um novo usuário, caso o usuário já exista ou a senha tenha menos que quatro letras, retornará false
        /// </summary>
        /// <param name="user">Username</param>
        /// <param name="password">Senha deve conter no mínimo 4 caracteres</param>
        /// <returns>Retorna <see langword="true"/> se o usuário foi criado, retorna <see langword="false"/> em caso o contrário</returns>
        [OperationContract]
        bool CreateUser(string user, string password);

        /// <summary>
        /// Altera a senha do usuário
        /// </summary>
        /// <param name="user">Username</param>
        /// <param name="password">Senha deve conter no mínimo 4 caracteres</param>
        /// <returns>Retorna <see langword="true"/> se o usuário foi alterado, retorna <see langword="false"/> em caso o contrário</returns>
        [OperationContract]
        bool AlterUserPassword(string user, string password);

        /// <summary>
        /// Exclui o usuário
        /// </summary>
        /// <param name="id">Identificador do usuário</param>
        ///<returns>Retorna true caso seja excluído com sucesso</returns>
        [OperationContract]
        bool DeleteUser(int id);

        /// <summary>
        /// Retorna todos os usuários
        /// </summary>
        /// <returns>Lista de todos os usuários</returns>
        [OperationContract]
        List<SmsUser> GetAllUsers();

        /// <summary>
        /// Retorna todos os usuários referente ao nome passado por parâmetro
        /// </summary>
        /// <param name="name">filtro de nome para a consulta ao banco de dados</param>
        /// <returns>Lista de usuários referentes ao nome passado por parâmetro</returns>
        [OperationContract]
        List<SmsUser> GetUsersByName(string name);

        #endregion

        #region Device Methods

        /// <summary>
        /// Retorna se o dispositivo está ou não conectado no servidor
        /// </summary>
        [OperationContract]
        bool DeviceConnected();

        /// <summary>
        /// Retorna se o dispositivo está ou não no modo de configuração
        /// </summary>
        [OperationContract]
        bool ConfigMode();

        /// <summary>
        /// Entra ou sai do modo de configuração
        /// </summary>
        [OperationContract]
        void SetConfigMode(bool mode);

        /// <summary>
        /// Retorna a estrura de informação do dispositivo GSM, mesmo que não exista nenhuma comunicação direta com o dispositivo
        /// </summary>
        [OperationContract]
        ZenvirenUSBDeviceInfo GetDeviceInfo();
        #endregion

    }
}
