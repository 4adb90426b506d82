/*
 * Pulls outgoing SMS rows from the messages table through a SQLCEConnection and writes each send
 * result back to the same table. GetNextMessageToSend picks the lowest idmessage among rows
 * awaiting resend, then among rows awaiting first send, in both cases with send_tries below
 * MaxSendTries, and marks that row Enviando. PeekNextMessageToSend makes the same choice but
 * leaves the row unchanged. The caller then reports the outcome by id through ConfirmSendMessage,
 * FailureSendMessage or CancelSendMessage. When the connection is null or not connected, the two
 * getters return null and the three reporting methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmsService.Entities;
using SmsService.DBControl.Connection;
using SmsService.Utils;

namespace SmsService.SmsServer
{
    class SmsSenderCtrl
    {
        /// <summary>
        /// Both selects skip rows whose send_tries has reached this count, and FailureSendMessage
        /// marks such rows Falhou.
        /// </summary>
        public const int MaxSendTries = 3;

        private SQLCEConnection _conn;

        /// <summary>
        /// The connection is stored as given, so a null value turns every method into a no-op.
        /// </summary>
        public SmsSenderCtrl(SQLCEConnection conn)
        {
            _conn = conn;
        }

        public SmsSendMessage GetNextMessageToSend()
        {
            if (_conn != null && _conn.IsConnected())
            {
                // Rows awaiting resend are checked first, so a message that failed earlier goes
                // out before any fresh one.
                List<string[]> _tbl = _conn.ExecReader(string.Format("select top(1) idmessage, destinyNumber, messageBody from messages "
                    + "where status = {0} AND send_tries < {1} order by idmessage asc", (int)Const.SendStatus.AguardandoReenvio, SmsSenderCtrl.MaxSendTries));
                if (_tbl != null && _tbl.Count > 0)
                {
                    string _num = _tbl[0][1];
                    // A number stored as "prefix-number" keeps everything after the first dash,
                    // for example "54-1155" becomes "1155" and "Ana-11-55" becomes "11-55".
                    if (_num.Contains('-'))
                    {
                        _num = _num.Substring(_num.IndexOf('-') + 1);
                    }
                    // Trimming removes spaces left after the prefix, for example "54- 1155"
                    // becomes " 1155" and then "1155".
                    _num = _num.Trim();
                    SmsSendMessage _mensaje = new SmsSendMessage() { Id = Convert.ToInt32(_tbl[0][0]), Destiny = _num, Content = _tbl[0][2] };
                    // Setting Enviando takes the row out of both selects, so the next call returns
                    // the following message instead of this one.
                    _conn.ExecQuery(string.Format("UPDATE messages SET status={1} WHERE idmessage={0}",
                        _mensaje.Id, (int)Const.SendStatus.Enviando));
                    return _mensaje;
                }
                else
                {
                    // Rows waiting for their first send are considered only when no resend row
                    // qualifies.
                    _tbl = _conn.ExecReader(string.Format("select top(1) idmessage, destinyNumber, messageBody from messages "
                    + "where status = {0} AND send_tries < {1} order by idmessage asc", (int)Const.SendStatus.Aguardando, SmsSenderCtrl.MaxSendTries));
                    if (_tbl != null && _tbl.Count > 0)
                    {
                        string _num = _tbl[0][1];
                        if (_num.Contains('-'))
                        {
                            _num = _num.Substring(_num.IndexOf('-') + 1);
                        }
                        _num = _num.Trim();
                        SmsSendMessage _mensaje = new SmsSendMessage() { Id = Convert.ToInt32(_tbl[0][0]), Destiny = _num, Content = _tbl[0][2] };
                        _conn.ExecQuery(string.Format("UPDATE messages SET status={1} WHERE idmessage={0}",
                            _mensaje.Id, (int)Const.SendStatus.Enviando));
                        return _mensaje;
                    }
                }
            }
            // Null covers both a missing connection and an empty queue, and the caller cannot tell
            // them apart.
            return null;
        }

        //obtiene mensaje respetando su idmessage
        public SmsMessage PeekNextMessageToSend()
        {
            // Uses the same selection order as GetNextMessageToSend but never updates the status,
            // so repeated calls return the same message until one of the reporting methods changes
            // that row.
            if (_conn != null && _conn.IsConnected())
            {
                List<string[]> _tbl = _conn.ExecReader(string.Format("select top(1) idmessage, destinyNumber, messageBody from messages "
                    + "where status = {0} AND send_tries < {1} order by idmessage asc", (int)Const.SendStatus.AguardandoReenvio, SmsSenderCtrl.MaxSendTries));
                if (_tbl != null && _tbl.Count > 0)
                {
                    // Unlike GetNextMessageToSend, this method does not trim the number, and the
                    // number becomes the only entry in Destinies.
                    string _num = _tbl[0][1];
                    if (_num.Contains('-'))
                    {
                        _num = _num.Substring(_num.IndexOf('-') + 1);
                    }
                    SmsMessage _mensaje = new SmsMessage() { ID = Convert.ToInt32(_tbl[0][0]), Destinies = new List<string>() { _num }, Content = _tbl[0][2] };
                    return _mensaje;
                }
                else
                {
                    _tbl = _conn.ExecReader(string.Format("select top(1) idmessage, destinyNumber, messageBody from messages "
                    + "where status = {0} AND send_tries < {1} order by idmessage asc", (int)Const.SendStatus.Aguardando, SmsSenderCtrl.MaxSendTries));
                    if (_tbl != null && _tbl.Count > 0)
                    {
                        string _num = _tbl[0][1];
                        if (_num.Contains('-'))
                        {
                            _num = _num.Substring(_num.IndexOf('-') + 1);
                        }
                        SmsMessage _mensaje = new SmsMessage() { ID = Convert.ToInt32(_tbl[0][0]), Destinies = new List<string>() { _num }, Content = _tbl[0][2] };
                        return _mensaje;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Enviado matches neither select, so a confirmed message is never picked again.
        /// </summary>
        public void ConfirmSendMessage(int ID)
        {
            if (_conn != null && _conn.IsConnected())
            {
                _conn.ExecQuery(string.Format("UPDATE messages SET status={1} WHERE idmessage={0}",
                        ID, (int)Const.SendStatus.Enviado));
            }
        }

        /// <summary>
        /// The row goes back to the resend queue, which is checked ahead of fresh messages, unless
        /// its try count reaches the limit.
        /// </summary>
        public void FailureSendMessage(int ID)
        {
            if (_conn != null && _conn.IsConnected())
            {
                //pongo el estado para que se vuelva a procesar y le aumento el contador de envíos
                _conn.ExecQuery(string.Format("UPDATE messages SET status={1} WHERE idmessage={0}",
                    ID, (int)Const.SendStatus.AguardandoReenvio));
                // With MaxSendTries 3, the third failure raises send_tries from 2 to 3, and the
                // next statement sets Falhou; that statement has no idmessage filter, so it
                // applies to every row at or above the limit.
                _conn.ExecQuery(string.Format("UPDATE messages SET send_tries=(send_tries+1) WHERE idmessage={0}", ID));
                //si llego al maximo, no insiste mas
                _conn.ExecQuery(string.Format("UPDATE messages SET status={0} WHERE send_tries>={1}",
                    (int)Const.SendStatus.Falhou, SmsSenderCtrl.MaxSendTries));
            }
        }

        /// <summary>
        /// Cancelado matches neither select, so a cancelled message is not sent again and its try
        /// count stays unchanged.
        /// </summary>
        public void CancelSendMessage(int ID)
        {
            if (_conn != null && _conn.IsConnected())
            {
                _conn.ExecQuery(string.Format("UPDATE messages SET status={1} WHERE idmessage={0}",
                        ID, (int)Const.SendStatus.Cancelado));
            }
        }
    }
}
