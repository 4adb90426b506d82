/*
 * Runs a Windows Forms client for an SMS service reached over WCF. It finds and tests the server,
 * then either logs a user in or runs as the manager. From there it queues outgoing messages, pages
 * through the outbox and inbox, manages users and shows device status. Each handler that talks to
 * the server opens its own WcfConnection to ServerAddress and ServerPort, which TestConnection
 * sets before anything else, and disposes it when done. The manager flag, the logged-in name and
 * two SmsFilter objects are shared across handlers, and the sender passed to a refresh decides
 * whether its filter is cleared. Recipients are chip controls in flowContactPanel, which sending,
 * importing, replying and the contact list all read or fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmsService.ContractsWCF;
using SmsService.Utils;
using SmsService.Entities;

namespace SmsService.FormUtils
{
    /// <summary>
    /// One form serves both roles. The constructor argument picks the mode, and Load then shapes
    /// the tabs, title and server fields around it before the first refresh.
    /// </summary>
    public class frmManagerSms : Form
    {
        /// <summary>
        /// Set only in the constructor. While false the form is in user mode: the user and device
        /// tabs are hidden, a login is required, and the host comes from the saved config.
        /// </summary>
        private bool _manager;
        /// <summary>
        /// Replaced by TestConnection before the first server call and by the save button later, so
        /// this initial value matters only as a starting point.
        /// </summary>
        private string ServerAddress = "localhost";
        /// <summary>
        /// Used as the fallback text when the saved config has no "Port" field, because
        /// TestConnection passes the current value as the default to GetField.
        /// </summary>
        private int ServerPort = 5060;
        private int _CurretOutCount;
        private int _CurretInCount;
        /// <summary>
        /// Passed as-is to the outbox and inbox count and page calls. InitFilter and the filter
        /// dialogs replace these objects, and OnClickFilterBy changes the outbox one in place.
        /// </summary>
        SmsFilter _inboxFilter = new SmsFilter();
        SmsFilter _exitboxFilter = new SmsFilter();
        /// <summary>
        /// Empty until Load finishes. In user mode the outbox fetch and the send path treat an
        /// empty name as no login and do nothing. The manager is given "Admin".
        /// </summary>
        private string _userName = "";
        private int _userID = -1;
        /// <summary>
        /// Filled with the trimmed password from the login dialog and cleared for the manager.
        /// </summary>
        private string _userPassword = "";

        /// <summary>
        /// One image per signal level, 0 to 31. The array length sets the valid range in
        /// ShowSignalInfo.
        /// </summary>
        Image[] sinal = new Image[]
            {
                Properties.Resources.sinal0,
                Properties.Resources.sinal1,
                Properties.Resources.sinal2,
                Properties.Resources.sinal3,
                Properties.Resources.sinal4,
                Properties.Resources.sinal5,
                Properties.Resources.sinal6,
                Properties.Resources.sinal7,
                Properties.Resources.sinal8,
                Properties.Resources.sinal9,
                Properties.Resources.sinal10,
                Properties.Resources.sinal11,
                Properties.Resources.sinal12,
                Properties.Resources.sinal13,
                Properties.Resources.sinal14,
                Properties.Resources.sinal15,
                Properties.Resources.sinal16,
                Properties.Resources.sinal17,
                Properties.Resources.sinal18,
                Properties.Resources.sinal19,
                Properties.Resources.sinal20,
                Properties.Resources.sinal21,
                Properties.Resources.sinal22,
                Properties.Resources.sinal23,
                Properties.Resources.sinal24,
                Properties.Resources.sinal25,
                Properties.Resources.sinal26,
                Properties.Resources.sinal27,
                Properties.Resources.sinal28,
                Properties.Resources.sinal29,
                Properties.Resources.sinal30,
                Properties.Resources.sinal31
            };

        /// <summary>
        /// Entry i is shown when bit i-1 of the device error code is set. Entry 0 is a blank
        /// placeholder.
        /// </summary>
        string[] erroCelular = {
		"",
		"Erro: Tensão Celular",
		"Ausência de SIM-card",
		"Erro: Watchdog celular",
		"Sem sinal mínimo",
		"Comunicação serial celular",
		"Pedindo PIN/PUK"
	        };

        /// <summary>
        /// Only FormType.Manager enables manager mode. Any other type runs as a user that must log
        /// in.
        /// </summary>
        public frmManagerSms(FormType tp)
        {
            // Must run before any control is touched. It creates all controls, wires every event
            // handler used below and enables timerUSB with its one-second interval.
            InitializeComponent();
            // Any other FormType leaves _manager false and the name empty, so Load will demand a
            // login.
            if (tp == FormType.Manager)
            {
                _manager = true;
                _userName = "";
                _userPassword = "";
            }
        }

        private void frmManagerSms_Load(object sender, EventArgs e)
        {
            // Reads the version resource of the running assembly's file on disk, so the title
            // shows the file version, not the assembly version.
            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // The file version is appended to the title here. User mode then replaces the whole
            // title with "SMS".
            this.Text = this.Text + " " + ver.FileVersion;

            // A failed connection test that the user does not confirm in the config dialog closes
            // the form.
            if (!TestConnection())
            {
                // Closing inside Load ends the form before it is shown, and the return keeps the
                // rest of Load from using a server that did not answer.
                this.Close();
                return;
            }

            // User mode hides the user and device tabs, so the device timer never finds its tab
            // selected. Manager mode locks the server fields, because the manager always talks to
            // localhost.
            if (!_manager)
            {
                tabCtrl.TabPages.Remove(tabCtrlUser);
                tabCtrl.TabPages.Remove(tabDevices);
                this.Text = "SMS";
                // Shows the host and port that TestConnection settled on, so a user can correct
                // and save them on the server tab.
                txtServiceHost.Text = ServerAddress;
                txtServicePort.Text = ServerPort.ToString("D");
            }
            else
            {
                // Only the port box is refreshed in manager mode. The host box keeps its designer
                // text "localhost", which matches the address a manager uses.
                txtServiceHost.Enabled = false;
                txtServicePort.Enabled = false;
                btSaveServiceCfg.Enabled = false;
                txtServicePort.Text = ServerPort.ToString("D");
            }

            // This is a second connection, separate from the test one. It serves the user list and
            // the login dialog.
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                try
                {
                    IServiceSMS ifc = conn.GetChannel();
                    // A null channel makes Load return at once, which also skips InitFilter and
                    // the first refresh below, so both grids stay empty until a tab switch or
                    // refresh.
                    if (ifc == null)
                        return;

                    // The user list is loaded before the login branch, and only for the manager.
                    if (_manager)
                    {
                        UpdateUserList();
                    }

                    if (!_manager)
                    {
                        // The login dialog receives the open channel to use while it is shown. The
                        // using block keeps that channel alive until the dialog closes.
                        frmLogin frmLogin = new frmLogin(ifc);
                        DialogResult res = frmLogin.ShowDialog();
                        if (res != DialogResult.OK)
                        {
                            this.Close();
                            return;
                        }

                        // Name and password are trimmed before use. The name later scopes both
                        // message filters.
                        _userName = frmLogin.GetUserName().Trim();
                        _userPassword = frmLogin.GetPassword().Trim();

                        // Disposed here on the success path. The cancel path returns above and
                        // closes the form.
                        frmLogin.Dispose();

                    }
                    else
                    {
                        // The manager acts as "Admin" both as the sender name of queued messages
                        // and as the user in both filters.
                        _userName = "Admin";
                    }
                  
                }
                catch (Exception)
                {
                    // Any exception from the channel, the user list or the login ends up here. The
                    // dialog's result is ignored, and Load goes on to build filters and refresh.
                    frmServiceCfg config = new frmServiceCfg(_manager);
                    config.ShowDialog();
                }
            }

            // Lets the chip panel scroll when the recipients outgrow its fixed area.
            flowContactPanel.AutoScroll = true;
            flowContactPanel.HorizontalScroll.Enabled = true;

            // The initial refreshes pass this form as sender, so they use the filters just built
            // and do not re-run InitFilter.
            InitFilter();
            // The inbox is fetched first, then the outbox. Each uses the page in its page box,
            // which starts as "1" from the designer.
            btUpdateInBox_Click(this, new EventArgs());
            btUpdateSend_Click(this, new EventArgs());
        }


        /// <summary>
        /// Both filters are rebuilt with only the current user name, which drops any destination or
        /// other criteria. This must run after _userName is final, which is why Load calls it after
        /// the login.
        /// </summary>
        private void InitFilter()
        {
            _exitboxFilter = new SmsFilter();
            _exitboxFilter.User = new SmsUser();
            _inboxFilter = new SmsFilter();
            _inboxFilter.User = new SmsUser();
            // The chained assignment gives both filters the same name. Each filter still has its
            // own SmsUser object, so a later change to one does not reach the other.
            _exitboxFilter.User.UserName = _inboxFilter.User.UserName = _userName;
        }

        /// <summary>
        /// On the first try a manager always connects to localhost, and a user uses the saved Host.
        /// Port comes from the saved config for both. If the test call fails, the configuration
        /// dialog opens. Confirming it reloads Host and Port, this time without the manager
        /// override, and returns true without testing the new address again.
        /// </summary>
        private bool TestConnection()
        {
            try
            {
                XMLConfig config = new XMLConfig("");
                ServerAddress = (!_manager) ? config.GetField("Host", "localhost") : "localhost";
                // A Port value that is not a number makes Convert.ToInt32 throw. That lands in the
                // catch below and opens the config dialog, just like a failed call.
                ServerPort = Convert.ToInt32(config.GetField("Port", ServerPort.ToString("D")));

                using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    IServiceSMS ifc = conn.GetChannel();
                    // TestCommunication is the probe. Any exception from creating the channel or
                    // from this call counts as a failed connection.
                    ifc.TestCommunication();
                }
                return true;
            }
            catch (Exception)
            {
                // The dialog gets the manager flag, as in Load's own fallback.
                frmServiceCfg config = new frmServiceCfg(_manager);
                if (config.ShowDialog() == DialogResult.OK)
                {
                    XMLConfig xmlcfg = new XMLConfig("");
                    ServerAddress = xmlcfg.GetField("Host", "localhost");
                    // This runs inside the catch block, so a non-numeric saved Port at this point
                    // throws out of TestConnection instead of returning false.
                    ServerPort = Convert.ToInt32(xmlcfg.GetField("Port", ServerPort.ToString("D")));
                    return true;
                }
            }
            // Reached only when the dialog is cancelled. Load then closes the form.
            return false;
        }

        /// <summary>
        /// The duplicate check is case-insensitive and uses the server's full user list. The name
        /// and password are stored trimmed.
        /// </summary>
        private void btAddUser_Click(object sender, EventArgs e)
        {
            // Built with no arguments. The edit path builds the same dialog with true, the user
            // name and an empty password.
            frmUsers frmUser = new frmUsers();

            DialogResult dlgResult = frmUser.ShowDialog();

            if (dlgResult == DialogResult.OK)
            {
                string user = frmUser.GetUserName();
                string password = frmUser.GetUserPassword();

                using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    IServiceSMS ifc = conn.GetChannel();
                    List<SmsUser> users = ifc.GetAllUsers();
                    // The new name is trimmed and lowercased, and each stored name is lowercased
                    // but not trimmed. For example, typing " admin " matches a stored "Admin" and
                    // is refused.
                    if (users.Any(t => t.UserName.ToLowerInvariant().Equals(user.Trim().ToLowerInvariant())))
                    {
                        MessageBox.Show("O nome de usuário já está em uso");
                        return;
                    }
                    
                    // The password is trimmed here. The edit path sends the new password
                    // untrimmed.
                    ifc.CreateUser(user.Trim(), password.Trim());
                    // Reloads the grid over its own new connection, so the new row comes from the
                    // server and not from local state.
                    UpdateUserList();
                }
            }
        }

        /// <summary>
        /// Cell order Id, then user name, matches the "iduser" and "username" columns that edit and
        /// remove read by name.
        /// </summary>
        private void UpdateUserList()
        {
            using (var conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                var ifc = conn.GetChannel();
                var users = ifc.GetAllUsers();

                // The grid is cleared before the null check, so a null user list leaves it empty.
                dataGridUsers.Rows.Clear();

                if (users != null)
                {
                    foreach (var user in users)
                    {
                        // Rows are built by hand with two text cells. These must match the two
                        // designer columns, iduser then username, in count and order.
                        var t = new DataGridViewRow();
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        if (t != null)
                        {
                            // The Id goes in as a boxed int, which btRemoveUser_Click unboxes with
                            // a direct (int) cast.
                            t.Cells[0].Value = user.Id;
                            t.Cells[1].Value = user.UserName;
                            dataGridUsers.Rows.Add(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is sent, and no message is shown, when there is no recipient chip or the text is
        /// empty. An exception while sending is shown in a message.
        /// </summary>
        private void btSend_Click(object sender, EventArgs e)
        {

            try
            {
                // Controls.Count counts every chip in the panel, file chips and empty contact
                // chips alike. This test only rules out a panel with no controls at all.
                if (flowContactPanel.Controls.Count <= 0 || string.IsNullOrEmpty(txtMessage.Text))
                    return;

                using (var conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    var ifc = conn.GetChannel();
                    // Both lists are built before the preview. GetFileNumberList reads and
                    // compresses each imported file now, so an unreadable file throws into the
                    // catch and shows the failure box.
                    var numbersList = GetNumberList();
                    var fileList = GetFileNumberList();

                    var smsText = txtMessage.Text;

                    // Both conversions are computed whatever the checkbox says. Only one of them
                    // is sent.
                    var newSmsText = CharMap.StrChar(smsText);
                    var arrayChars = CharMap.GetArray(smsText);
                    var arrayText = CharMap.GetString(arrayChars);

                    // With the special-characters box checked, the text goes through
                    // CharMap.GetArray/GetString. Otherwise it goes through CharMap.StrChar.
                    string smsMessage = chSpecialChars.Checked ? arrayText : newSmsText;

                    // When any file chip is present the preview gets no number list, only the
                    // text.
                    var frmSms = new frmPrevSms(fileList.Count > 0 ? null : numbersList, smsMessage);
                    // The preview is modal and owned by this form. Anything but OK returns without
                    // queuing.
                    if (frmSms.ShowDialog(this) != DialogResult.OK)
                        return;

                    // A manager without a name sends as "Admin". In user mode an empty name means
                    // nothing is sent and no confirmation appears.
                    if (string.IsNullOrEmpty(_userName))
                    {
                        if (_manager)
                            _userName = "Admin";

                    }
                    // A manager was given "Admin" just above, so this test can fail only for a
                    // user-mode session with no name.
                    if (_userName != "")
                    {
                        // Each picked or typed number is one SendMessageParsed call. Each imported
                        // file is one SendMessageCompacted call carrying the whole compressed
                        // file.
                        foreach (var item in numbersList)
                        {
                            // The calls run one after another. If one throws, the numbers already
                            // sent stay queued and the failure box appears instead of the
                            // confirmation.
                            ifc.SendMessageParsed(_userName, item, smsMessage);
                        }

                        foreach (var item in fileList)
                        {
                            ifc.SendMessageCompacted(_userName, item, smsMessage);
                        }
                        // A single confirmation covers all the number and file calls together.
                        MessageBox.Show("Mensagem enfileirada com sucesso para envio");
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Falha ao enfileirar a mensagem para envio.");
            }
        }

        /// <summary>
        /// The channel stays open while the modal contact list is shown, because the list receives
        /// ifc and the using block closes only after ShowDialog returns.
        /// </summary>
        private void btContact_Click(object sender, EventArgs e)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();

                frmContactList frmContact = new frmContactList(ifc);
                // The handler is attached just for the dialog's lifetime and detached before
                // disposal, so later picks cannot reach this form.
                frmContact.ContactSelected += FrOnContactSelected;
                frmContact.ShowDialog();
                frmContact.ContactSelected -= FrOnContactSelected;
                frmContact.Dispose();
            }
        }

        /// <summary>
        /// A pick from the contact list is ignored when a chip with the same name and number is
        /// already present.
        /// </summary>
        private void FrOnContactSelected(int id, string contactname, string contactnumber)
        {
            // Both name and number must match to count as a duplicate. UcOnLoseFocus compares
            // numbers only.
            foreach (var cn in flowContactPanel.Controls)
            {
                if (cn is ucSuspenseContact)
                {
                    var usc = (ucSuspenseContact)cn;
                    if (usc.ContactName == contactname && usc.ContactNumber == contactnumber)
                        return;
                }
            }
            // Adding the chip raises ControlAdded, which wires its remove and focus-loss events.
            flowContactPanel.Controls.Add(new ucSuspenseContact(contactname, contactnumber));
        }

        /// <summary>
        /// Collects every contact chip's name and number in panel order. File chips are skipped,
        /// and empty contact chips are included.
        /// </summary>
        private List<SmsContact> GetNumberList()
        {
            var contactList = new List<SmsContact>();
            foreach (var cn in flowContactPanel.Controls)
            {
                if (cn is ucSuspenseContact)
                {
                    var usc = (ucSuspenseContact)cn;
                    contactList.Add(new SmsContact() { Name = usc.ContactName, Number = usc.ContactNumber });
                }
            }
            return contactList;
        }

        /// <summary>
        /// Every file chip is read in full and compressed each time this runs, so a file changed
        /// after import is sent in its current state.
        /// </summary>
        private List<byte[]> GetFileNumberList()
        {
            var contactList = new List<byte[]>();
            foreach (var cn in flowContactPanel.Controls)
            {
                if (cn is ucSuspenceFile)
                {
                    var usc = (ucSuspenceFile)cn;
                    var fileName = usc.FileName;

                    // The reader uses StreamReader's default UTF-8 decoding with byte-order-mark
                    // detection, and the whole text is held in memory before compression.
                    var strm = new StreamReader(fileName);

                    var text = strm.ReadToEnd();
                    strm.Close();
                    byte[] compressed = CompDec.Zip(text);
                    contactList.Add(compressed);
                }
            }
            return contactList;
        }

        /// <summary>
        /// Only the refresh button itself resets the filter and restores its "Atualizar" caption.
        /// Paging, delete, cancel, resend, the filter dialog and Enter in the filter box pass
        /// another sender, so they keep the current filter.
        /// </summary>
        private void btUpdateSend_Click(object sender, EventArgs e)
        {
            // This is a reference comparison with the button, so only a real click on it, or Load
            // before login, cannot match. Load passes this form.
            if (sender == btUpdateSend)
            {
                InitFilter();
                btUpdateSend.Text = "Atualizar";
            }
            // An empty page box would make Convert.ToInt32 throw. The Leave handlers refill it
            // with "1".
            int index = Convert.ToInt32(txtPageOut.Text);
            // In user mode FetchOutSmsData returns without fetching while _userName is empty.
            FetchOutSmsData(_exitboxFilter, index);
        }

        /// <summary>
        /// Same rule as the outbox: only the refresh button clears the inbox filter.
        /// </summary>
        private void btUpdateInBox_Click(object sender, EventArgs e)
        {
            if (sender == btUpdateInBox)
            {
                InitFilter();
                btUpdateInBox.Text = "Atualizar";
            }
            // The same parse rule as the outbox: an empty or over-long page box throws here.
            var index = Convert.ToInt32(txtPageIn.Text);
            FetchInSmsData(_inboxFilter,index);

        }

        /// <summary>
        /// Only a single selected row can be edited, and only its password changes. The admin
        /// account is recognised case-insensitively and left untouched.
        /// </summary>
        private void btEditUser_Click(object sender, EventArgs e)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();
                // With no row selected, neither branch runs and the click does nothing, with no
                // message.
                if (dataGridUsers.SelectedRows.Count > 1)
                {
                    MessageBox.Show("Não é possível editar mais de um usuário simultaneamente");
                }
                else if (dataGridUsers.SelectedRows.Count == 1)
                {
                    // The cell is looked up by column name, so it stays correct when the user
                    // drags columns into a new display order (AllowUserToOrderColumns is true).
                    var username = (string)dataGridUsers.SelectedRows[0].Cells["username"].Value;

                    if (username.ToLowerInvariant() != "admin")
                    {
                        var frm = new frmUsers(true, username, "");
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            var userpassword = frm.GetUserPassword();
                            // Only the selected name and the new password go to the server. The
                            // grid is not reloaded, since nothing it shows has changed.
                            ifc.AlterUserPassword(username, userpassword);
                            MessageBox.Show("Senha alterada com sucesso");
                        }
                    }
                    else
                    {
                        MessageBox.Show("O usuário admin é usado apenas para controle e não pode ser excluido ou editado");
                    }
                }
            }
        }

        /// <summary>
        /// The admin row is skipped with a message for each time it is selected. The list is
        /// reloaded once after all deletions.
        /// </summary>
        private void btRemoveUser_Click(object sender, EventArgs e)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();
                var rowCollections = dataGridUsers.SelectedRows;
                if (rowCollections != null && rowCollections.Count > 0)
                {
                    // Each selected row is deleted with its own server call, so a failure partway
                    // leaves earlier rows deleted.
                    foreach (var t in rowCollections)
                    {
                        var row = (DataGridViewRow) t;
                        // The unboxing cast relies on UpdateUserList having stored the Id as an
                        // int.
                        int iduser = (int) row.Cells["iduser"].Value;
                        string username = (string) row.Cells["username"].Value;

                        if (username.ToLowerInvariant() == "admin")
                        {
                            MessageBox.Show(
                                "O usuário admin é usado apenas para controle e não pode ser excluido ou editado");
                            continue;
                        }

                        ifc.DeleteUser(iduser);
                    }
                    UpdateUserList();
                }
            }
        }

        /// <summary>
        /// The same id list is cancelled and then deleted, in that order. When nothing is selected
        /// both calls still run, with an empty list.
        /// </summary>
        private void btExcludeSendMessage_Click(object sender, EventArgs e)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();
                List<int> idList = new List<int>();
                // Rows are taken in SelectedRows order, which follows the order of selection and
                // not the grid order.
                var rowCollections = GetSelectedRowsSend();
                if (rowCollections != null && rowCollections.Count > 0)
                {
                    foreach (var t in rowCollections)
                    {
                        var row = (DataGridViewRow)t;
                        // Cell 0 holds the message Id as an int, as set by FetchOutSmsData.
                        // Reordering the columns would break this cast.
                        int messageId = (int)row.Cells[ 0 ].Value;
                        idList.Add(messageId);
                    }
                }
                ifc.CancelMessageSend( idList );
                ifc.DeleteMessageSend( idList );
                // Passing the delete button as sender keeps the current outbox filter during the
                // refresh.
                btUpdateSend_Click(btExcludeSendMessage, new EventArgs());
            }
        }

        /// <summary>
        /// An empty selection still sends an empty list to CancelMessageSend before the refresh.
        /// </summary>
        private void btCancelSend_Click(object sender, EventArgs e)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();
                List<int> idList = new List<int>();
                var rowCollections = GetSelectedRowsSend();
                if (rowCollections != null && rowCollections.Count > 0)
                {
                    foreach (var t in rowCollections)
                    {
                        var row = (DataGridViewRow) t;
                        int messageId = (int)row.Cells[0].Value;
                        idList.Add(messageId);
                    }
                }
                ifc.CancelMessageSend(idList);
                // Same as delete: the cancel button as sender keeps the filter.
                btUpdateSend_Click(btCancelSend, new EventArgs());
            }
        }

        /// <summary>
        /// An empty selection still calls DeleteReceivedMessage with an empty list.
        /// </summary>
        private void btDeleteInMessage_Click(object sender, EventArgs e)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();
                List<int> idList = new List<int>();
                var rowCollections = GetSelectedRowsReceived();
                if (rowCollections != null && rowCollections.Count > 0)
                {
                    foreach (var t in rowCollections)
                    {
                        var row = (DataGridViewRow)t;
                        int messageId = (int)row.Cells[0].Value;
                        idList.Add(messageId);
                    }
                }
                ifc.DeleteReceivedMessage(idList);
                // The delete button as sender keeps the current inbox filter.
                btUpdateInBox_Click(btDeleteInMessage, new EventArgs());
            }
        }

        /// <summary>
        /// Only emptiness is checked here. Digits and the five-character limit come from the port
        /// box's KeyPress handler and MaxLength. The saved values are written to the config and
        /// this form's fields, but other paths reload them from the config on the next start.
        /// </summary>
        private void btSaveServiceCfg_Click(object sender, EventArgs e)
        {
            // Only empty text is refused. A host made of spaces passes and is saved as typed.
            if (string.IsNullOrEmpty(txtServiceHost.Text) || string.IsNullOrEmpty(txtServicePort.Text))
            {
                MessageBox.Show("As configurações atuais são inválidas");
                return;
            }

            var xmlcfg = new XMLConfig("");
            xmlcfg.SetField("Host", txtServiceHost.Text);
            xmlcfg.SetField("Port", txtServicePort.Text);

            ServerAddress = txtServiceHost.Text;
            // The fields change at once, so connections opened later in this session already use
            // the new address, even though the message asks for a restart.
            ServerPort = Convert.ToInt32(txtServicePort.Text);

            MessageBox.Show("É necessaria reinicialização do software para que as configurações entre em vigor."); 
        }

        /// <summary>
        /// Control keys such as Backspace pass through. char.IsNumber accepts any Unicode numeric
        /// character, not only 0 to 9.
        /// </summary>
        private void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits and control keys are accepted. Enter reloads with the page box as sender, so
        /// the filter is kept.
        /// </summary>
        private void txtPageIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            // Enter arrives as '\r'. As a control character it passes the filter above.
            if (e.KeyChar == '\r')
            {
                btUpdateInBox_Click(txtPageIn, new EventArgs());
            }
        }

        private void txtPageOut_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar == '\r')
            {
                btUpdateSend_Click(txtPageOut, new EventArgs());
            }
        }

        /// <summary>
        /// More than 200 lines switches to summarised mode. The whole file becomes one file chip
        /// and is sent compressed at send time. Answering No imports nothing. At most 200 lines are
        /// parsed into contacts one by one.
        /// </summary>
        private void btImport_Click(object sender, EventArgs e)
        {
            //We can't guarantee that a perfect csv file will be used as the import argument

            var ofd = new OpenFileDialog();
            // The first filter entry, csv, is the one selected when the dialog opens.
            ofd.Filter = "Texto Estruturado|*.csv|Arquivo de Texto|*.txt|Todos os Arquivos|*.*" ;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                var filename = ofd.FileName;
                // The reader is closed explicitly on both exit paths below.
                var sreader = new StreamReader(filename);

                var readText = "";
                var readLines = new List<string>();

                // Lines are buffered first, so the size check finishes before any chip is added. A
                // long file adds either one file chip or nothing.
                while ((readText = sreader.ReadLine()) != null)
                {
                    readLines.Add(readText);
                    // The prompt appears when the 201st line is read, so a file of exactly 200
                    // lines is still imported line by line.
                    if (readLines.Count > 200)
                    {
                        var result = MessageBox.Show(this,
                                                     "A lista importada é muito longa para a importação regular. Deseja continuar com a importação em modo resumido?",
                                                     "Aviso", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            var fi = new FileInfo(filename);
                            // The full path is kept because GetFileNumberList reopens the file at
                            // send time.
                            flowContactPanel.Controls.Add(new ucSuspenceFile(fi.FullName));
                        }
                        sreader.Close();
                        return;
                    }
                }

                sreader.Close();

                foreach (var s in readLines)
                {
                    // A semicolon takes precedence over a comma. Only the first two fields are
                    // used. The second field must be all numeric characters (Char.IsNumber), or
                    // the line is skipped.
                    if (s.Contains(";") || s.Contains(","))
                    {
                        if (s.Contains(";"))
                        {
                            // For example "Office;5511900000000;note" gives a chip named "Office"
                            // with number "5511900000000", and the third field is dropped. Commas
                            // inside the name are kept.
                            var value = s.Split(';');
                            if (value.Length >= 2)
                            {
                                // All() is true for an empty sequence, so a line like "name;"
                                // passes with an empty number.
                                var isNumber = value[1].All(t => Char.IsNumber(t));
                                if (isNumber)
                                    flowContactPanel.Controls.Add(new ucSuspenseContact(value[0], value[1]));
                            }
                        }
                        else if (s.Contains(","))
                        {
                            // Reached only when the line has commas and no semicolons, for example
                            // "Office,5511900000000".
                            var value = s.Split(',');
                            if (value.Length >= 2)
                            {
                                var isNumber = value[1].All(t => Char.IsNumber(t));
                                if (isNumber)
                                    flowContactPanel.Controls.Add(new ucSuspenseContact(value[0], value[1]));
                            }
                        }
                    }
                    else
                    {
                        // A line without separators is taken as a bare number when it is fully
                        // numeric. An empty line also passes this test.
                        var isNumber = s.All(t => Char.IsNumber(t));
                        if (isNumber)
                            flowContactPanel.Controls.Add(new ucSuspenseContact(s));
                    }
                }
            }

        }

        /// <summary>
        /// Runs every second (timer interval 1000). The server is only queried while the device tab
        /// is shown.
        /// </summary>
        private void timerUSB_Tick(object sender, EventArgs e)
        {
            // In user mode tabDevices was removed from the control, so this never matches and the
            // tick does nothing.
            if (tabCtrl.SelectedTab == tabDevices)
            {
                using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    IServiceSMS ifc = conn.GetChannel();

                    // A null channel skips this tick silently, and the next tick tries again.
                    if (ifc != null)
                    {
                        bool isconnected = ifc.DeviceConnected();
                        if (isconnected)
                        {
                            pbLogo.Image = ResourceManager.ConnectedDeviceLogo;
                            pbUSB.Image = ResourceManager.ConnectedDevice;
                            // Device details are fetched only when the device reports as
                            // connected, and a null result leaves the signal and error display as
                            // they were.
                            ZenvirenUSBDeviceInfo devinfo = ifc.GetDeviceInfo();
                            if (devinfo != null)
                            {
                                ShowSignalInfo(  devinfo.SignalIntesity);
                                ShowMessageError(devinfo.ErrorCode);
                            }
                        }
                        else
                        {
                            pbLogo.Image = ResourceManager.DisconnectedDeviceLogo;
                            pbUSB.Image = ResourceManager.DisconnectedDevice;
                            // 255 and 0 force the "no signal" display and an empty error label.
                            ShowSignalInfo(  255);
                            ShowMessageError(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The raw level must have its low seven bits under 32, the number of signal images, to
        /// count as a reading. For example 10 shows image 10 and "-90dB" (10 * 2 - 110). A
        /// disconnected modem is passed as 255; 255 &amp; 0x7F is 127, so it falls to the "Sem
        /// sinal" branch.
        /// </summary>
        private void ShowSignalInfo( int signal )
        {
            if ((signal & 0x7F) < sinal.Length)
            {
                // For example, a raw level of 31 shows image 31 and "-48dB" (31 * 2 - 110). The
                // label uses the unmasked value.
                lblNivelSinal.Text = Convert.ToString((signal * 2) - 110) + "dB";
                // Masking with 0x1F keeps the index within the 32 images.
                sinalGraf.Image = sinal[ signal & 0x1F ];
            }
            else
            {
                // The no-signal image is a separate resource outside the sinal array.
                sinalGraf.Image = Properties.Resources.semsinal;
                lblNivelSinal.Text = "Sem sinal";
            }
        }

        private void ShowMessageError(int error)
        {
            // The cast to byte drops every bit above the lowest eight before the bits are decoded.
            mostrarErro((byte)error);
        }

        /// <summary>
        /// Walks bits 0 to 5 of the code. Bit 0 selects entry 1 of erroCelular, bit 1 entry 2, and
        /// so on. Entry 0 is never read here. For example code 5 (bits 0 and 2) lists entries 1 and
        /// 3, one per line. A code of 0 leaves the label empty.
        /// </summary>
        private void mostrarErro( byte c )
        {
            // Clearing first means a code with none of the six bits set leaves the label blank.
            lblErrorMessage.Text = "";
            for( int i=1; i< erroCelular.Length; i++ )
            {
    				// Only the lowest bit is tested on each pass, and the shift below brings the
    				// next bit into that place.
    				if( (c & 0x0001) == 1 ) {
                        lblErrorMessage.Text += erroCelular[i] + "\n";
                    }
                    // Shifting a byte right fills with zero, so once the remaining bits are used
                    // up the later tests all fail.
                    c >>= 1;
            }
        }

        private void dataGridReceivedMessages_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The index is the one-based page typed by the user, and count is the page size. For
        /// example 250 messages with count 100 give ceil(2.5) = 3 pages, and page 2 asks the server
        /// for 100 rows starting at offset 100.
        /// </summary>
        private void FetchOutSmsData(SmsFilter filter = null, int index = 0, int count = 100)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();

                // In user mode nothing is fetched until a login has set the name, and the grid
                // keeps its current rows.
                if (!_manager && _userName == "")
                {
                    return;
                }

                // The count uses the same filter as the page query, so the record label and page
                // total agree with the rows shown.
                int sendMessagesCount = ifc.GetSendedMessagesCount(filter);
                lblRegistrosOut.Text = string.Format("{0} registro{1} encontrado{1}", sendMessagesCount, sendMessagesCount != 1 ? "s" : "");
                // Both operands are converted to double so the division keeps its fraction before
                // rounding up. For example, 0 messages gives 0 pages, and the next line raises
                // that to 1.
                int pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(sendMessagesCount) / Convert.ToDouble(count)));
                // An empty result still reports one page, so the label reads "1 de 1" and not "1
                // de 0".
                if (pageCount == 0)
                    pageCount = 1;
                // The label shows the one-based index, so it must be set before the index is
                // turned into a zero-based page.
                lblPageOut.Text = string.Format("{0} de {1}", index, pageCount);
                // Page 0 and page 1 both map to offset 0.
                if (index > 0)
                    index--;
                // For example, page 3 with count 100 becomes index 2 and asks for 100 rows from
                // offset 200.
                var sendMessages = ifc.GetSendedMessages(filter, index * count, count);

                // Rows are cleared only after both server calls succeed, so a failed call leaves
                // the old page on screen.
                dataGridSendMessage.Rows.Clear();

                if (sendMessages != null)
                {
                    foreach (var msg in sendMessages)
                    {
                        var t = new DataGridViewRow();
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        if (t != null)
                        {
                            // The Id is stored as a boxed int. Cancel, delete and resend read it
                            // back with a direct (int) cast on cell 0.
                            t.Cells[0].Value = msg.Id;
                            // Owner and destination are stored as strings. The double-click
                            // handler and OnClickFilterBy cast cells 1 and 2 to string.
                            t.Cells[1].Value = msg.Owner;
                            t.Cells[2].Value = msg.Destiny;
                            // The outbox date uses a two-digit year, and the inbox uses four
                            // digits.
                            t.Cells[3].Value = msg.PostDate.ToString("dd/MM/yy HH:mm:ss");
                            t.Cells[4].Value = msg.Content;
                            // The status is stored as the SendStatus enum value, so the grid shows
                            // its name.
                            t.Cells[5].Value = ((Const.SendStatus)msg.Status);
                            dataGridSendMessage.Rows.Add(t);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the outbox, there is no user-mode guard on an empty name, so a query runs
        /// whenever this is called.
        /// </summary>
        private void FetchInSmsData(SmsFilter filter = null, int index = 0, int count = 100)
        {
            using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
            {
                IServiceSMS ifc = conn.GetChannel();

                // The inbox count uses the same filter object as the page query below.
                int receiveMessageCount = ifc.GetReceivedMessagesCount(filter);
                lblRegistrosReceived.Text = string.Format("{0} registro{1} encontrado{1}", receiveMessageCount, receiveMessageCount != 1 ? "s" : "");
                // Same paging rule as the outbox: pages are one-based on screen and zero-based in
                // the offset.
                int pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(receiveMessageCount) / Convert.ToDouble(count)));
                if (pageCount == 0)
                    pageCount = 1;
                lblPageIn.Text = string.Format("{0} de {1}", index, pageCount);
                if (index > 0)
                    index--;
                var receiveMessages = ifc.GetReceivedMessages(filter, index * count, count);
                // Cleared only after both server calls have returned.
                dataGridReceivedMessages.Rows.Clear();

                if (receiveMessages != null)
                {
                    foreach (var msg in receiveMessages)
                    {
                        var t = new DataGridViewRow();
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        t.Cells.Add(new DataGridViewTextBoxCell());
                        if (t != null)
                        {
                            // Cell 0 holds the int Id that btDeleteInMessage_Click casts back, and
                            // cell 1 holds the source string that the reply menu splits.
                            t.Cells[0].Value =  msg.Id;
                            t.Cells[1].Value =  msg.Source;
                            t.Cells[2].Value =  msg.ReceiveDate.ToString("dd/MM/yyyy HH:mm:ss");
                            t.Cells[3].Value =  msg.Content;
                            dataGridReceivedMessages.Rows.Add(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Previous stops at page 1. The page is written back with two digits, for example "03".
        /// </summary>
        private void linkPrevIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An empty box throws here. The Leave handlers normally refill it with "1" before a
            // link can be clicked.
            var curpage = Convert.ToInt32(txtPageIn.Text);
            if (curpage > 1)
                curpage--;
            // The "00" format pads single digits. A page of 100 or more is written in full, for
            // example "100".
            txtPageIn.Text = curpage.ToString("00");
            btUpdateInBox_Click(linkPrevIn, new EventArgs());
        }

        /// <summary>
        /// Next has no upper bound. A page past the last one shows an empty grid.
        /// </summary>
        private void linkNextIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var curpage = Convert.ToInt32(txtPageIn.Text);
            curpage++;
            txtPageIn.Text = curpage.ToString("00");
            // The link as sender keeps the current filter while paging.
            btUpdateInBox_Click(linkNextIn, new EventArgs());

        }

        private void linkPrevOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same lower bound as the inbox: page 1 stays page 1.
            var curpage = Convert.ToInt32(txtPageOut.Text);
            if (curpage > 1)
                curpage--;
            txtPageOut.Text = curpage.ToString("00");
            btUpdateSend_Click(linkPrevOut, new EventArgs());

        }

        private void linkNextOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var curpage = Convert.ToInt32(txtPageOut.Text);
            // No upper bound here either. Going past the last page shows an empty grid with the
            // label still giving the real page count.
            curpage++;
            txtPageOut.Text = curpage.ToString("00");
            btUpdateSend_Click(linkNextOut, new EventArgs());
        }

        /// <summary>
        /// An empty page box would make the next Convert.ToInt32 throw, so it is refilled with "1".
        /// </summary>
        private void txtPageOut_Leave(object sender, EventArgs e)
        {
            // Runs when focus leaves the box, restoring a page the Convert calls can parse.
            if (txtPageOut.Text == "")
            {
                txtPageOut.Text = "1";
            }
        }

        private void txtPageIn_Leave(object sender, EventArgs e)
        {
            // Same refill for the inbox page box.
            if (txtPageIn.Text == "")
            {
                txtPageIn.Text = "1";
            }
        }

        /// <summary>
        /// Typed characters that CharMap marks as special are rejected. Text pasted into the box
        /// does not raise KeyPress, so it is not filtered here.
        /// </summary>
        private void txtMessage_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Control characters are let through before CharMap is asked, so Backspace and
                // Enter work even if CharMap lists them.
                if( !Char.IsControl(e.KeyChar) && CharMap.IsSpecialChar(e.KeyChar)){
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                //nao faz nada
            }
        }

        /// <summary>
        /// The counter shows "characters left in the current part/number of parts". Parts are 160
        /// counted characters each, counted by CharMap. For example 170 gives 2 parts with 150
        /// left. An empty box gives "160/1", the designer default. At exactly 160 the label reads
        /// "160/2".
        /// </summary>
        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            var text = txtMessage.Text;
            var num = CharMap.GetCharCount(text);

            var m_mul = (num / 160) + 1;

            // For example, 330 counted characters gives 330 / 160 = 2, so 3 parts, and 160 - (330
            // % 160) = 150 left, shown as "150/3".
            var m_dif = (160 - (num % 160));
            lblMessageCount.Text = string.Format("{0}/{1}", m_dif, m_mul);
        }
        
        private void btFilterSmsOut_Click(object sender, EventArgs e)
        {
            
        }

        private void btFilterSmsIn_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Opens only when exactly one row is selected. Cells 1 to 4 are read as strings, which
        /// holds because the date is stored already formatted.
        /// </summary>
        private void dataGridSendMessage_DoubleClick(object sender, EventArgs e)
        {
            var row = GetSelectedRowSend();
            if (row != null)
            {
                // frmMessage receives owner, destination, content, then date. That is why cell 4
                // is passed before cell 3.
                var frmMessage = new frmMessage((string)row.Cells[1].Value, (string)row.Cells[2].Value, (string)row.Cells[4].Value, (string)row.Cells[3].Value);
                frmMessage.ShowDialog();
            }
        }

        private void dataGridReceivedMessages_DoubleClick(object sender, EventArgs e)
        {
            var row = GetSelectedRowReceive();
            if (row != null)
            {
                // A received message has no destination column, so an empty string takes that
                // place. The date in cell 2 was stored already formatted as a string.
                var frmMessage = new frmMessage((string)row.Cells[1].Value, "", (string)row.Cells[3].Value, (string)row.Cells[2].Value);
                frmMessage.ShowDialog();
            }
        }

        private DataGridViewSelectedRowCollection GetSelectedRowsSend()
        {
            try
            {
                var selrow = dataGridSendMessage.SelectedRows;
                // Returns the grid's live selection collection. Callers take their ids from it
                // before anything refreshes the grid.
                return selrow;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null unless exactly one row is selected. With several rows selected, a
        /// double-click does nothing.
        /// </summary>
        private DataGridViewRow GetSelectedRowSend()
        {
            try
            {
                var selrow = GetSelectedRowsSend();
                // If GetSelectedRowsSend returned null, reading Count throws and the catch turns
                // that into null as well.
                if (selrow.Count == 1)
                    return selrow[0];
                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }

        private DataGridViewSelectedRowCollection GetSelectedRowsReceived()
        {
            try
            {
                var selrow = dataGridReceivedMessages.SelectedRows;
                return selrow;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private DataGridViewRow GetSelectedRowReceive()
        {
            try
            {
                var selrow = GetSelectedRowsReceived();
                // The same single-row rule as the outbox helper.
                if (selrow.Count == 1)
                    return selrow[0];
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void txtFilterOutSms_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // A fresh object as sender matches neither refresh button, so the current filter
                // is kept and the caption is unchanged.
                btUpdateSend_Click(new object(), new EventArgs());
            }
        }

        private void txtFilterSmsIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Same as the outbox: Enter refreshes the inbox and keeps its filter.
                btUpdateInBox_Click(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Resends every selected row by Id. Any error is swallowed, including the refresh that
        /// follows.
        /// </summary>
        private void btResend_Click(object sender, EventArgs e)
        {
            try
            {
                using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    IServiceSMS ifc = conn.GetChannel();
                    var rows = GetSelectedRowsSend();
                    // A null selection throws on Count, and the catch below swallows it with no
                    // refresh.
                    if (rows.Count > 0)
                    {
                        var idList = new List<int>();
                        foreach (var t in rows)
                        {
                            var t1 = (DataGridViewRow) t;
                            // Same int unboxing of cell 0 as cancel and delete.
                            idList.Add((int) t1.Cells[0].Value);
                        }
                        ifc.ResendMessage(idList);
                    }
                }
                // The refresh runs after the resend connection is disposed, over its own
                // connection, and keeps the filter because the sender is btResend.
                btUpdateSend_Click(btResend, new EventArgs());
            }
            catch(Exception)
            {
            }
        }

        private void txtNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A)
            {
                if (e.Modifiers == Keys.Control)
                {
                    
                }
            }
        }

        /// <summary>
        /// Ctrl+A selects the whole message text.
        /// </summary>
        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A)
            {
                if (e.Modifiers == Keys.Control)
                {
                    // Ctrl+A is handled here by calling SelectAll on the message box.
                    txtMessage.SelectAll();
                }
            }
        }

        /// <summary>
        /// Every chip added to the panel is wired here, including the empty ones added by click and
        /// focus loss. File chips get only the remove event.
        /// </summary>
        private void flowContactPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // Raised for every control added by any path: clicks, focus loss, imports, replies and
            // contact picks.
            if (e.Control is ucSuspenseContact)
            {
                var t = (ucSuspenseContact)e.Control;
                t.RemoveControl += UcOnRemoveControl;
                t.LoseFocus += UcOnLoseFocus;
            }
            else if (e.Control is ucSuspenceFile)
            {
                var t = (ucSuspenceFile)e.Control;
                // File chips can only be removed, so they are not tracked for focus loss.
                t.RemoveControl += UcOnRemoveControl;
            }

        }

        /// <summary>
        /// When a contact chip loses focus, it is dropped if another chip already has the same
        /// number. Names are ignored in this check. A new empty chip is always appended afterwards,
        /// ready for the next number.
        /// </summary>
        private void UcOnLoseFocus(ucSuspenseContact sp)
        {
            bool exists = false;
            foreach (var cn in flowContactPanel.Controls)
            {
                if (cn is ucSuspenseContact)
                {
                    var usc = (ucSuspenseContact)cn;
                    // The reference test skips the chip itself. Two empty chips also count as
                    // duplicates, so an empty chip losing focus while another empty chip exists is
                    // removed.
                    if (sp != usc && usc.ContactNumber == sp.ContactNumber)
                    {
                        exists = true;
                        break;
                    }
                }
            }
            if (exists)
            {
                // The duplicate that lost focus is removed, and the earlier chip with the same
                // number stays.
                flowContactPanel.Controls.Remove(sp);
            }

            // Appended whether or not sp was removed.
            flowContactPanel.Controls.Add(new ucSuspenseContact(""));
         }

        private void UcOnRemoveControl(Control sp)
        {
            // The Contains guard makes a second remove request for the same chip do nothing.
            if (flowContactPanel.Controls.Contains(sp))
            {
                flowContactPanel.Controls.Remove(sp);
            }
        }

        private void flowContactPanel_Enter(object sender, EventArgs e)
        {
            
        }

        private void flowContactPanel_Click(object sender, EventArgs e)
        {
            // Each click on the panel's empty area adds another empty chip, which ControlAdded
            // then wires.
            flowContactPanel.Controls.Add(new ucSuspenseContact(""));
        }

        /// <summary>
        /// Removes every chip, including imported file chips.
        /// </summary>
        private void btClearDestinyList_Click(object sender, EventArgs e)
        {
            // The message text is left as it is. Only the recipients are cleared.
            flowContactPanel.Controls.Clear();
        }

        private void dataGridReceivedMessages_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A new menu is built on each right-click. Its items act on the current selection,
                // not necessarily the row under the mouse, because their handlers read
                // SelectedRows.
                var ctxMenu = new ContextMenu();
                ctxMenu.MenuItems.Add(new MenuItem("Responder", OnClickRespondMessage));
                ctxMenu.MenuItems.Add(new MenuItem("Excluir", OnClickDeleteMessage));
                int currentMouseOverRow = dataGridReceivedMessages.HitTest(e.X, e.Y).RowIndex;
                // Shown after the click is done: under Mono the grid reads the clicked row again after this
                // handler, and an action that reloads the grid would leave it past the last row.
                BeginInvoke((Action)(() => ctxMenu.Show(dataGridReceivedMessages, new Point(e.X, e.Y))));
            }
        }

        /// <summary>
        /// Acts on the first selected row. The sender text is split on '-': one part becomes a
        /// number-only chip, and two parts become name and number. With more parts the compose tab
        /// is still cleared, but no chip is added.
        /// </summary>
        private void OnClickRespondMessage(object sender, EventArgs eventArgs)
        {
            // The first entry of SelectedRows, which follows the order of selection and is not
            // always the top row.
            DataGridViewRow row = dataGridReceivedMessages.SelectedRows[0];
            txtMessage.Text = "";
            flowContactPanel.Controls.Clear();
            string destiny = (string)row.Cells[1].Value;
            // For example "Office-5511900000000" gives a chip named "Office" with that number, and
            // a source without '-' becomes a number-only chip.
            var destinyParts = destiny.Split('-');
            if (destinyParts.Length == 1)
            {
                ucSuspenseContact contact = new ucSuspenseContact(destinyParts[0]);
                flowContactPanel.Controls.Add(contact);
            }
            else if (destinyParts.Length == 2)
            {
                var contact = new ucSuspenseContact(destinyParts[0], destinyParts[1]);
                flowContactPanel.Controls.Add(contact);
            }
            // Switches to the compose tab so the reply can be typed at once.
            tabCtrl.SelectedTab = tabMessages;
        }

        private void OnClickDeleteMessage(object sender, EventArgs eventArgs)
        {
            // Delete reads the current selection and refreshes the inbox with its own button as
            // sender, so the inbox filter is kept.
            btDeleteInMessage_Click(sender, eventArgs);
        }

        private void dataGridSendMessage_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridSendMessage_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)    
            {
                // Four actions are offered. Each works on the selected rows, not on the row under
                // the mouse.
                var ctxMenu = new ContextMenu();
                ctxMenu.MenuItems.Add(new MenuItem("Cancelar", OnClickMessageSendCancel));
                ctxMenu.MenuItems.Add(new MenuItem("Excluir", OnClickDeleteMessageSend));
                ctxMenu.MenuItems.Add(new MenuItem("Reenviar", OnClickResendMessage));
                ctxMenu.MenuItems.Add(new MenuItem("Filtrar por número", OnClickFilterBy));
                int currentMouseOverRow = dataGridSendMessage.HitTest(e.X, e.Y).RowIndex;
                // Shown after the click is done: under Mono the grid reads the clicked row again after this
                // handler, and an action that reloads the grid would leave it past the last row.
                BeginInvoke((Action)(() => ctxMenu.Show(dataGridSendMessage, new Point(e.X, e.Y))));
            }
        }

        private void OnClickDeleteMessageSend(object sender, EventArgs eventArgs)
        {
            // Passes the menu item through. The delete handler ignores its sender and refreshes
            // with its own button.
            btExcludeSendMessage_Click(sender, eventArgs);
        }

        private void OnClickResendMessage(object sender, EventArgs eventArgs)
        {
            // The resend step and its refresh run first, then the inbox filter handler is called
            // with the same arguments.
            btResend_Click(sender, eventArgs);
            btFilterSmsIn_Click(sender, eventArgs);
        }

        private void OnClickMessageSendCancel(object sender, EventArgs eventArgs)
        {
            // Cancels the selected rows and refreshes the outbox with the cancel button as sender.
            btCancelSend_Click(sender, eventArgs);
        }

        /// <summary>
        /// A two-part destination filters by its second part. The destination is set on the current
        /// filter, so other criteria stay. The compose text and chips are also cleared.
        /// </summary>
        private void OnClickFilterBy(object sender, EventArgs eventArgs)
        {
            // Reads the first selected row, in SelectedRows order.
            DataGridViewRow row = dataGridSendMessage.SelectedRows[0];
            txtMessage.Text = "";
            flowContactPanel.Controls.Clear();
            string destiny = (string)row.Cells[2].Value;
            var destinyParts = destiny.Split('-');
            if (destinyParts.Length == 1)
            {
                // For example "Office-5511900000000" sets Destiny to "5511900000000", and
                // "5511900000000" alone is used as it is.
                _exitboxFilter.Destiny = destinyParts[0];
            }
            else if (destinyParts.Length == 2)
            {
                _exitboxFilter.Destiny = destinyParts[1];
            }
            // This is set even when the destination has three or more parts, in which case Destiny
            // keeps whatever value it had before.
            _exitboxFilter.EnableNumber = true;
            // The menu item is passed as sender, so the outbox refresh keeps the filter just set.
            btUpdateSend_Click(sender, eventArgs);

        }

        private void dataGridSendMessage_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tabCtrl_Selected(object sender, TabControlEventArgs e)
        {
            // tabCtrl is passed as sender, so switching tabs refreshes the grid and keeps its
            // filter.
            if (tabCtrl.SelectedTab == tabOutMessage)
            {
                btUpdateSend_Click(sender, e);
            }
            else if (tabCtrl.SelectedTab == tabInBox)
            {
                btUpdateInBox_Click(sender, e);
            }
        }

        private void chSpecialChars_CheckedChanged(object sender, EventArgs e)
        {
            // The operator warning appears only while special characters are enabled, the mode in
            // which btSend_Click sends the CharMap array text.
            lblMessageSms.Visible = chSpecialChars.Checked;
        }

        private void timerAutomaticUpdate_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog starts from a filter holding only the user name, and its result replaces the
        /// outbox filter. Any error is silently ignored.
        /// </summary>
        private void btFilterOut_Click(object sender, EventArgs e)
        {
            try 
            {
                using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    IServiceSMS ifc = conn.GetChannel();
                    // The dialog starts from a filter holding just the user name, not from
                    // _exitboxFilter, so earlier criteria are not carried into the dialog.
                    var user = new SmsUser() { UserName = _userName };
                    var filter = new SmsFilter() { User = user };
                    frmFilter filterForm = new frmFilter(ifc, filter, frmFilter.FilterType.OutBox);
                    var dlgResult = filterForm.ShowDialog();
                    if (dlgResult == DialogResult.OK)
                    {
                        // The caption becomes "Limpar Filtro", so the next click on the refresh
                        // button clears the filter.
                        _exitboxFilter = filterForm.GetFilter();
                        if (btUpdateSend.Text == "Atualizar")
                        {
                            btUpdateSend.Text = "Limpar Filtro";
                        }
                        // btFilterOut as sender keeps the filter just set during this refresh.
                        btUpdateSend_Click(btFilterOut,e);
                    }
                }
            }
            catch(Exception)
            {
                // nao faz nada
            }           
        }

        /// <summary>
        /// Same flow as the outbox filter. Here the caption changes after the refresh, which has no
        /// effect on the refresh itself.
        /// </summary>
        private void btFilterInbox_Click(object sender, EventArgs e)
        {
            try
            {
                using (WcfConnection<IServiceSMS> conn = new WcfConnection<IServiceSMS>(ServerAddress, ServerPort))
                {
                    IServiceSMS ifc = conn.GetChannel();
                    var user = new SmsUser() { UserName = _userName };
                    var filter = new SmsFilter() { User = user };
                    frmFilter filterForm = new frmFilter(ifc, filter, frmFilter.FilterType.Inbox);
                    var dlgResult = filterForm.ShowDialog();
                    if (dlgResult == DialogResult.OK)
                    {
                        // Replaces the inbox filter before the refresh, so the refresh uses the
                        // dialog's result.
                        _inboxFilter = filterForm.GetFilter();
                        btUpdateInBox_Click(btFilterInbox, e);
                        if (btUpdateInBox.Text == "Atualizar" )
                        {
                            btUpdateInBox.Text = "Limpar Filtro";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // nao faz nada
            }
        }

        /// <summary>
        /// Owns timerUSB, which is created with this container, so Dispose below also disposes the
        /// timer.
        /// </summary>
        private IContainer components;
        private TabControl tabCtrl;
        private TabPage tabCtrlUser;
        private Button btAddUser;
        private TabPage tabOutMessage;
        private TabPage tabInBox;
        private Button btUpdateSend;
        private DataGridView dataGridSendMessage;
        private Button btRemoveUser;
        private Button btEditUser;
        private DataGridView dataGridUsers;
        private DataGridView dataGridReceivedMessages;
        private Button btExcludeSendMessage;
        private Button btCancelSend;
        /// <summary>
        /// The Name of this column, "iduser", is the key btRemoveUser_Click uses to read the cell.
        /// </summary>
        private DataGridViewTextBoxColumn iduser;
        /// <summary>
        /// The Name of this column, "username", is the key the edit and remove handlers use.
        /// </summary>
        private DataGridViewTextBoxColumn username;
        private Button btDeleteInMessage;
        private Button btUpdateInBox;
        private TabPage tabMessages;
        private Button btContact;
        private Label label3;
        private TextBox txtMessage;
        private Label label4;
        private Button btSend;
        private TabPage tabServiceCfg;
        private TextBox txtServicePort;
        private Label label6;
        private TextBox txtServiceHost;
        private Label label5;
        private Button btSaveServiceCfg;
        private TabPage tabDevices;
        private Button btImport;
        private PictureBox pbLogo;
        private PictureBox pbUSB;
        /// <summary>
        /// Ticks every 1000 ms from InitializeComponent on, in both modes. In user mode the tick
        /// finds no device tab and does nothing.
        /// </summary>
        private Timer timerUSB;
        private LinkLabel linkNextOut;
        private LinkLabel linkPrevOut;
        private Label lblPageOut;
        private TextBox txtPageOut;
        private LinkLabel linkNextIn;
        private LinkLabel linkPrevIn;
        private Label lblPageIn;
        private TextBox txtPageIn;
        private Label lblMessageCount;
        private Button btResend;
        private FlowLayoutPanel flowContactPanel;
        private Button btClearDestinyList;
        /// <summary>
        /// The first of the six outbox columns. Their order matches the cells FetchOutSmsData
        /// fills: Id, owner, destination, date, content, status.
        /// </summary>
        private DataGridViewTextBoxColumn idmessage;
        private DataGridViewTextBoxColumn source;
        private DataGridViewTextBoxColumn destiny;
        private DataGridViewTextBoxColumn date;
        private DataGridViewTextBoxColumn messagebody;
        private DataGridViewTextBoxColumn messagestatus;
        /// <summary>
        /// The first of the four inbox columns: Id, source, date and content, in the order
        /// FetchInSmsData fills them.
        /// </summary>
        private DataGridViewTextBoxColumn idreceive;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn datereceive;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private CheckBox chSpecialChars;
        private Label lblMessageSms;
        private Button btFilterOut;
        private Button btFilterInbox;
        private Label lblRegistrosReceived;
        private Label lblRegistrosOut;
        /// <summary>
        /// A Label used only to show an image. ShowSignalInfo swaps its Image for the matching
        /// signal bar.
        /// </summary>
        private Label sinalGraf;
        private Label lblNivelSinal;
        private Label label25;
        /// <summary>
        /// Auto-sized and red. mostrarErro writes one line per set error bit, so the label grows
        /// with the number of errors.
        /// </summary>
        private Label lblErrorMessage;

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the six tabs in the order users, outbox, inbox, compose, server config and
        /// devices, and wires every handler the form uses. Layout is suspended during setup and
        /// resumed at the end. The grid columns added here set the cell order the fetch methods
        /// fill. It also fixes limits the handlers rely on: page boxes starting at "1", a
        /// five-character port box and a 990-character message box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmManagerSms));
            this.tabCtrl = new TabControl();
            this.tabCtrlUser = new TabPage();
            this.btRemoveUser = new Button();
            this.btEditUser = new Button();
            this.dataGridUsers = new DataGridView();
            this.iduser = new DataGridViewTextBoxColumn();
            this.username = new DataGridViewTextBoxColumn();
            this.btAddUser = new Button();
            this.tabOutMessage = new TabPage();
            this.lblRegistrosOut = new Label();
            this.btFilterOut = new Button();
            this.btResend = new Button();
            this.linkNextOut = new LinkLabel();
            this.linkPrevOut = new LinkLabel();
            this.lblPageOut = new Label();
            this.txtPageOut = new TextBox();
            this.btExcludeSendMessage = new Button();
            this.btCancelSend = new Button();
            this.btUpdateSend = new Button();
            this.dataGridSendMessage = new DataGridView();
            this.idmessage = new DataGridViewTextBoxColumn();
            this.source = new DataGridViewTextBoxColumn();
            this.destiny = new DataGridViewTextBoxColumn();
            this.date = new DataGridViewTextBoxColumn();
            this.messagebody = new DataGridViewTextBoxColumn();
            this.messagestatus = new DataGridViewTextBoxColumn();
            this.tabInBox = new TabPage();
            this.lblRegistrosReceived = new Label();
            this.btFilterInbox = new Button();
            this.linkNextIn = new LinkLabel();
            this.linkPrevIn = new LinkLabel();
            this.lblPageIn = new Label();
            this.txtPageIn = new TextBox();
            this.btDeleteInMessage = new Button();
            this.btUpdateInBox = new Button();
            this.dataGridReceivedMessages = new DataGridView();
            this.idreceive = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.datereceive = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.tabMessages = new TabPage();
            this.lblMessageSms = new Label();
            this.chSpecialChars = new CheckBox();
            this.btClearDestinyList = new Button();
            this.flowContactPanel = new FlowLayoutPanel();
            this.lblMessageCount = new Label();
            this.btImport = new Button();
            this.btContact = new Button();
            this.label3 = new Label();
            this.txtMessage = new TextBox();
            this.label4 = new Label();
            this.btSend = new Button();
            this.tabServiceCfg = new TabPage();
            this.btSaveServiceCfg = new Button();
            this.txtServicePort = new TextBox();
            this.label6 = new Label();
            this.txtServiceHost = new TextBox();
            this.label5 = new Label();
            this.tabDevices = new TabPage();
            this.pbUSB = new PictureBox();
            this.pbLogo = new PictureBox();
            this.timerUSB = new Timer(this.components);
            this.sinalGraf = new Label();
            this.lblNivelSinal = new Label();
            this.label25 = new Label();
            this.lblErrorMessage = new Label();
            this.tabCtrl.SuspendLayout();
            this.tabCtrlUser.SuspendLayout();
            ((ISupportInitialize)(this.dataGridUsers)).BeginInit();
            this.tabOutMessage.SuspendLayout();
            ((ISupportInitialize)(this.dataGridSendMessage)).BeginInit();
            this.tabInBox.SuspendLayout();
            ((ISupportInitialize)(this.dataGridReceivedMessages)).BeginInit();
            this.tabMessages.SuspendLayout();
            this.tabServiceCfg.SuspendLayout();
            this.tabDevices.SuspendLayout();
            ((ISupportInitialize)(this.pbUSB)).BeginInit();
            ((ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabCtrlUser);
            this.tabCtrl.Controls.Add(this.tabOutMessage);
            this.tabCtrl.Controls.Add(this.tabInBox);
            this.tabCtrl.Controls.Add(this.tabMessages);
            this.tabCtrl.Controls.Add(this.tabServiceCfg);
            this.tabCtrl.Controls.Add(this.tabDevices);
            this.tabCtrl.Location = new Point(30, 30);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new Size(857, 481);
            this.tabCtrl.TabIndex = 5;
            this.tabCtrl.Selected += new TabControlEventHandler(this.tabCtrl_Selected);
            // 
            // tabCtrlUser
            // 
            this.tabCtrlUser.BackColor = SystemColors.Control;
            this.tabCtrlUser.Controls.Add(this.btRemoveUser);
            this.tabCtrlUser.Controls.Add(this.btEditUser);
            this.tabCtrlUser.Controls.Add(this.dataGridUsers);
            this.tabCtrlUser.Controls.Add(this.btAddUser);
            this.tabCtrlUser.Location = new Point(4, 22);
            this.tabCtrlUser.Name = "tabCtrlUser";
            this.tabCtrlUser.Padding = new Padding(3);
            this.tabCtrlUser.Size = new Size(849, 455);
            this.tabCtrlUser.TabIndex = 1;
            this.tabCtrlUser.Text = "Usuários";
            // 
            // btRemoveUser
            // 
            this.btRemoveUser.Location = new Point(540, 317);
            this.btRemoveUser.Name = "btRemoveUser";
            this.btRemoveUser.Size = new Size(75, 23);
            this.btRemoveUser.TabIndex = 2;
            this.btRemoveUser.Text = "Remover";
            this.btRemoveUser.UseVisualStyleBackColor = true;
            this.btRemoveUser.Click += new EventHandler(this.btRemoveUser_Click);
            // 
            // btEditUser
            // 
            this.btEditUser.Location = new Point(540, 288);
            this.btEditUser.Name = "btEditUser";
            this.btEditUser.Size = new Size(75, 23);
            this.btEditUser.TabIndex = 1;
            this.btEditUser.Text = "Editar";
            this.btEditUser.UseVisualStyleBackColor = true;
            this.btEditUser.Click += new EventHandler(this.btEditUser_Click);
            // 
            // dataGridUsers
            // 
            this.dataGridUsers.AllowUserToAddRows = false;
            this.dataGridUsers.AllowUserToDeleteRows = false;
            this.dataGridUsers.AllowUserToOrderColumns = true;
            this.dataGridUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridUsers.Columns.AddRange(new DataGridViewColumn[] {
            this.iduser,
            this.username});
            this.dataGridUsers.Location = new Point(268, 91);
            this.dataGridUsers.Name = "dataGridUsers";
            this.dataGridUsers.ReadOnly = true;
            this.dataGridUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridUsers.Size = new Size(266, 249);
            this.dataGridUsers.TabIndex = 3;
            // 
            // iduser
            // 
            this.iduser.HeaderText = "ID";
            this.iduser.Name = "iduser";
            this.iduser.ReadOnly = true;
            this.iduser.Width = 40;
            // 
            // username
            // 
            this.username.HeaderText = "Usuários";
            this.username.Name = "username";
            this.username.ReadOnly = true;
            this.username.Width = 180;
            // 
            // btAddUser
            // 
            this.btAddUser.Location = new Point(540, 259);
            this.btAddUser.Name = "btAddUser";
            this.btAddUser.Size = new Size(75, 23);
            this.btAddUser.TabIndex = 0;
            this.btAddUser.Text = "Adicionar";
            this.btAddUser.UseVisualStyleBackColor = true;
            this.btAddUser.Click += new EventHandler(this.btAddUser_Click);
            // 
            // tabOutMessage
            // 
            this.tabOutMessage.BackColor = SystemColors.Control;
            this.tabOutMessage.Controls.Add(this.lblRegistrosOut);
            this.tabOutMessage.Controls.Add(this.btFilterOut);
            this.tabOutMessage.Controls.Add(this.btResend);
            this.tabOutMessage.Controls.Add(this.linkNextOut);
            this.tabOutMessage.Controls.Add(this.linkPrevOut);
            this.tabOutMessage.Controls.Add(this.lblPageOut);
            this.tabOutMessage.Controls.Add(this.txtPageOut);
            this.tabOutMessage.Controls.Add(this.btExcludeSendMessage);
            this.tabOutMessage.Controls.Add(this.btCancelSend);
            this.tabOutMessage.Controls.Add(this.btUpdateSend);
            this.tabOutMessage.Controls.Add(this.dataGridSendMessage);
            this.tabOutMessage.Location = new Point(4, 22);
            this.tabOutMessage.Name = "tabOutMessage";
            this.tabOutMessage.Size = new Size(849, 455);
            this.tabOutMessage.TabIndex = 2;
            this.tabOutMessage.Text = "Caixa de Saída";
            // 
            // lblRegistrosOut
            // 
            this.lblRegistrosOut.AutoSize = true;
            this.lblRegistrosOut.Location = new Point(15, 418);
            this.lblRegistrosOut.Name = "lblRegistrosOut";
            this.lblRegistrosOut.Size = new Size(0, 13);
            this.lblRegistrosOut.TabIndex = 30;
            // 
            // btFilterOut
            // 
            this.btFilterOut.Location = new Point(759, 66);
            this.btFilterOut.Name = "btFilterOut";
            this.btFilterOut.Size = new Size(75, 23);
            this.btFilterOut.TabIndex = 29;
            this.btFilterOut.Text = "Filtrar";
            this.btFilterOut.UseVisualStyleBackColor = true;
            this.btFilterOut.Click += new EventHandler(this.btFilterOut_Click);
            // 
            // btResend
            // 
            this.btResend.Location = new Point(759, 310);
            this.btResend.Name = "btResend";
            this.btResend.Size = new Size(75, 25);
            this.btResend.TabIndex = 2;
            this.btResend.Text = "Reenviar";
            this.btResend.UseVisualStyleBackColor = true;
            this.btResend.Click += new EventHandler(this.btResend_Click);
            // 
            // linkNextOut
            // 
            this.linkNextOut.AutoSize = true;
            this.linkNextOut.Location = new Point(661, 421);
            this.linkNextOut.Name = "linkNextOut";
            this.linkNextOut.Size = new Size(13, 13);
            this.linkNextOut.TabIndex = 8;
            this.linkNextOut.TabStop = true;
            this.linkNextOut.Text = ">";
            this.linkNextOut.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkNextOut_LinkClicked);
            // 
            // linkPrevOut
            // 
            this.linkPrevOut.AutoSize = true;
            this.linkPrevOut.Location = new Point(580, 421);
            this.linkPrevOut.Name = "linkPrevOut";
            this.linkPrevOut.Size = new Size(13, 13);
            this.linkPrevOut.TabIndex = 6;
            this.linkPrevOut.TabStop = true;
            this.linkPrevOut.Text = "<";
            this.linkPrevOut.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkPrevOut_LinkClicked);
            // 
            // lblPageOut
            // 
            this.lblPageOut.AutoSize = true;
            this.lblPageOut.Location = new Point(680, 421);
            this.lblPageOut.Name = "lblPageOut";
            this.lblPageOut.Size = new Size(37, 13);
            this.lblPageOut.TabIndex = 20;
            this.lblPageOut.Text = "1 de 1";
            // 
            // txtPageOut
            // 
            this.txtPageOut.Location = new Point(599, 418);
            this.txtPageOut.MaxLength = 20;
            this.txtPageOut.Name = "txtPageOut";
            this.txtPageOut.Size = new Size(56, 20);
            this.txtPageOut.TabIndex = 7;
            this.txtPageOut.Text = "1";
            this.txtPageOut.KeyPress += new KeyPressEventHandler(this.txtPageOut_KeyPress);
            this.txtPageOut.Leave += new EventHandler(this.txtPageOut_Leave);
            // 
            // btExcludeSendMessage
            // 
            this.btExcludeSendMessage.Location = new Point(759, 389);
            this.btExcludeSendMessage.Name = "btExcludeSendMessage";
            this.btExcludeSendMessage.Size = new Size(75, 23);
            this.btExcludeSendMessage.TabIndex = 4;
            this.btExcludeSendMessage.Text = "Excluir";
            this.btExcludeSendMessage.UseVisualStyleBackColor = true;
            this.btExcludeSendMessage.Click += new EventHandler(this.btExcludeSendMessage_Click);
            // 
            // btCancelSend
            // 
            this.btCancelSend.Location = new Point(759, 341);
            this.btCancelSend.Name = "btCancelSend";
            this.btCancelSend.Size = new Size(75, 42);
            this.btCancelSend.TabIndex = 3;
            this.btCancelSend.Text = "Cancelar Envio";
            this.btCancelSend.UseVisualStyleBackColor = true;
            this.btCancelSend.Click += new EventHandler(this.btCancelSend_Click);
            // 
            // btUpdateSend
            // 
            this.btUpdateSend.Location = new Point(759, 16);
            this.btUpdateSend.Name = "btUpdateSend";
            this.btUpdateSend.Size = new Size(75, 23);
            this.btUpdateSend.TabIndex = 0;
            this.btUpdateSend.Text = "Atualizar";
            this.btUpdateSend.UseVisualStyleBackColor = true;
            this.btUpdateSend.Click += new EventHandler(this.btUpdateSend_Click);
            // 
            // dataGridSendMessage
            // 
            this.dataGridSendMessage.AllowUserToAddRows = false;
            this.dataGridSendMessage.AllowUserToDeleteRows = false;
            this.dataGridSendMessage.AllowUserToOrderColumns = true;
            this.dataGridSendMessage.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSendMessage.Columns.AddRange(new DataGridViewColumn[] {
            this.idmessage,
            this.source,
            this.destiny,
            this.date,
            this.messagebody,
            this.messagestatus});
            this.dataGridSendMessage.Location = new Point(18, 16);
            this.dataGridSendMessage.Name = "dataGridSendMessage";
            this.dataGridSendMessage.ReadOnly = true;
            this.dataGridSendMessage.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridSendMessage.Size = new Size(735, 396);
            this.dataGridSendMessage.TabIndex = 5;
            this.dataGridSendMessage.CellClick += new DataGridViewCellEventHandler(this.dataGridSendMessage_CellClick);
            this.dataGridSendMessage.CellContentClick += new DataGridViewCellEventHandler(this.dataGridSendMessage_CellContentClick);
            this.dataGridSendMessage.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridSendMessage_CellMouseClick);
            this.dataGridSendMessage.DoubleClick += new EventHandler(this.dataGridSendMessage_DoubleClick);
            // 
            // idmessage
            // 
            this.idmessage.HeaderText = "ID";
            this.idmessage.Name = "idmessage";
            this.idmessage.ReadOnly = true;
            this.idmessage.Width = 40;
            // 
            // source
            // 
            this.source.HeaderText = "De";
            this.source.Name = "source";
            this.source.ReadOnly = true;
            // 
            // destiny
            // 
            this.destiny.HeaderText = "Para";
            this.destiny.Name = "destiny";
            this.destiny.ReadOnly = true;
            // 
            // date
            // 
            this.date.HeaderText = "Data";
            this.date.Name = "date";
            this.date.ReadOnly = true;
            // 
            // messagebody
            // 
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.messagebody.DefaultCellStyle = dataGridViewCellStyle1;
            this.messagebody.HeaderText = "Mensagem";
            this.messagebody.Name = "messagebody";
            this.messagebody.ReadOnly = true;
            this.messagebody.Width = 250;
            // 
            // messagestatus
            // 
            this.messagestatus.HeaderText = "Status";
            this.messagestatus.Name = "messagestatus";
            this.messagestatus.ReadOnly = true;
            this.messagestatus.Width = 80;
            // 
            // tabInBox
            // 
            this.tabInBox.BackColor = SystemColors.Control;
            this.tabInBox.Controls.Add(this.lblRegistrosReceived);
            this.tabInBox.Controls.Add(this.btFilterInbox);
            this.tabInBox.Controls.Add(this.linkNextIn);
            this.tabInBox.Controls.Add(this.linkPrevIn);
            this.tabInBox.Controls.Add(this.lblPageIn);
            this.tabInBox.Controls.Add(this.txtPageIn);
            this.tabInBox.Controls.Add(this.btDeleteInMessage);
            this.tabInBox.Controls.Add(this.btUpdateInBox);
            this.tabInBox.Controls.Add(this.dataGridReceivedMessages);
            this.tabInBox.Location = new Point(4, 22);
            this.tabInBox.Name = "tabInBox";
            this.tabInBox.Size = new Size(849, 455);
            this.tabInBox.TabIndex = 3;
            this.tabInBox.Text = "Caixa de Entrada";
            // 
            // lblRegistrosReceived
            // 
            this.lblRegistrosReceived.AutoSize = true;
            this.lblRegistrosReceived.Location = new Point(15, 418);
            this.lblRegistrosReceived.Name = "lblRegistrosReceived";
            this.lblRegistrosReceived.Size = new Size(0, 13);
            this.lblRegistrosReceived.TabIndex = 31;
            // 
            // btFilterInbox
            // 
            this.btFilterInbox.Location = new Point(759, 66);
            this.btFilterInbox.Name = "btFilterInbox";
            this.btFilterInbox.Size = new Size(75, 23);
            this.btFilterInbox.TabIndex = 30;
            this.btFilterInbox.Text = "Filtrar";
            this.btFilterInbox.UseVisualStyleBackColor = true;
            this.btFilterInbox.Click += new EventHandler(this.btFilterInbox_Click);
            // 
            // linkNextIn
            // 
            this.linkNextIn.AutoSize = true;
            this.linkNextIn.Location = new Point(661, 421);
            this.linkNextIn.Name = "linkNextIn";
            this.linkNextIn.Size = new Size(13, 13);
            this.linkNextIn.TabIndex = 6;
            this.linkNextIn.TabStop = true;
            this.linkNextIn.Text = ">";
            this.linkNextIn.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkNextIn_LinkClicked);
            // 
            // linkPrevIn
            // 
            this.linkPrevIn.AutoSize = true;
            this.linkPrevIn.Location = new Point(580, 421);
            this.linkPrevIn.Name = "linkPrevIn";
            this.linkPrevIn.Size = new Size(13, 13);
            this.linkPrevIn.TabIndex = 4;
            this.linkPrevIn.TabStop = true;
            this.linkPrevIn.Text = "<";
            this.linkPrevIn.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkPrevIn_LinkClicked);
            // 
            // lblPageIn
            // 
            this.lblPageIn.AutoSize = true;
            this.lblPageIn.Location = new Point(680, 421);
            this.lblPageIn.Name = "lblPageIn";
            this.lblPageIn.Size = new Size(37, 13);
            this.lblPageIn.TabIndex = 24;
            this.lblPageIn.Text = "1 de 1";
            // 
            // txtPageIn
            // 
            this.txtPageIn.Location = new Point(599, 418);
            this.txtPageIn.MaxLength = 20;
            this.txtPageIn.Name = "txtPageIn";
            this.txtPageIn.Size = new Size(56, 20);
            this.txtPageIn.TabIndex = 5;
            this.txtPageIn.Text = "1";
            this.txtPageIn.KeyPress += new KeyPressEventHandler(this.txtPageIn_KeyPress);
            this.txtPageIn.Leave += new EventHandler(this.txtPageIn_Leave);
            // 
            // btDeleteInMessage
            // 
            this.btDeleteInMessage.Location = new Point(759, 389);
            this.btDeleteInMessage.Name = "btDeleteInMessage";
            this.btDeleteInMessage.Size = new Size(75, 23);
            this.btDeleteInMessage.TabIndex = 2;
            this.btDeleteInMessage.Text = "Excluir";
            this.btDeleteInMessage.UseVisualStyleBackColor = true;
            this.btDeleteInMessage.Click += new EventHandler(this.btDeleteInMessage_Click);
            // 
            // btUpdateInBox
            // 
            this.btUpdateInBox.Location = new Point(759, 16);
            this.btUpdateInBox.Name = "btUpdateInBox";
            this.btUpdateInBox.Size = new Size(75, 23);
            this.btUpdateInBox.TabIndex = 0;
            this.btUpdateInBox.Text = "Atualizar";
            this.btUpdateInBox.UseVisualStyleBackColor = true;
            this.btUpdateInBox.Click += new EventHandler(this.btUpdateInBox_Click);
            // 
            // dataGridReceivedMessages
            // 
            this.dataGridReceivedMessages.AllowUserToAddRows = false;
            this.dataGridReceivedMessages.AllowUserToDeleteRows = false;
            this.dataGridReceivedMessages.AllowUserToOrderColumns = true;
            this.dataGridReceivedMessages.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridReceivedMessages.Columns.AddRange(new DataGridViewColumn[] {
            this.idreceive,
            this.dataGridViewTextBoxColumn1,
            this.datereceive,
            this.dataGridViewTextBoxColumn3});
            this.dataGridReceivedMessages.Location = new Point(18, 16);
            this.dataGridReceivedMessages.Name = "dataGridReceivedMessages";
            this.dataGridReceivedMessages.ReadOnly = true;
            this.dataGridReceivedMessages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridReceivedMessages.Size = new Size(735, 396);
            this.dataGridReceivedMessages.TabIndex = 3;
            this.dataGridReceivedMessages.CellContentClick += new DataGridViewCellEventHandler(this.dataGridReceivedMessages_CellContentClick);
            this.dataGridReceivedMessages.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridReceivedMessages_CellMouseClick);
            this.dataGridReceivedMessages.DoubleClick += new EventHandler(this.dataGridReceivedMessages_DoubleClick);
            // 
            // idreceive
            // 
            this.idreceive.HeaderText = "ID";
            this.idreceive.Name = "idreceive";
            this.idreceive.ReadOnly = true;
            this.idreceive.Width = 40;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "De";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // datereceive
            // 
            this.datereceive.HeaderText = "Data";
            this.datereceive.Name = "datereceive";
            this.datereceive.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn3.HeaderText = "Mensagem";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 440;
            // 
            // tabMessages
            // 
            this.tabMessages.BackColor = SystemColors.Control;
            this.tabMessages.Controls.Add(this.lblMessageSms);
            this.tabMessages.Controls.Add(this.chSpecialChars);
            this.tabMessages.Controls.Add(this.btClearDestinyList);
            this.tabMessages.Controls.Add(this.flowContactPanel);
            this.tabMessages.Controls.Add(this.lblMessageCount);
            this.tabMessages.Controls.Add(this.btImport);
            this.tabMessages.Controls.Add(this.btContact);
            this.tabMessages.Controls.Add(this.label3);
            this.tabMessages.Controls.Add(this.txtMessage);
            this.tabMessages.Controls.Add(this.label4);
            this.tabMessages.Controls.Add(this.btSend);
            this.tabMessages.Location = new Point(4, 22);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.Padding = new Padding(3);
            this.tabMessages.Size = new Size(849, 455);
            this.tabMessages.TabIndex = 4;
            this.tabMessages.Text = "Mensagem";
            // 
            // lblMessageSms
            // 
            this.lblMessageSms.AutoSize = true;
            this.lblMessageSms.ForeColor = Color.Red;
            this.lblMessageSms.Location = new Point(118, 396);
            this.lblMessageSms.Name = "lblMessageSms";
            this.lblMessageSms.Size = new Size(368, 26);
            this.lblMessageSms.TabIndex = 16;
            this.lblMessageSms.Text = "Algumas operadoras utilizam diferentes codificações de caracteres especias,\r\no que pode implicar em mudanças em relação ao texto enviado";
            this.lblMessageSms.Visible = false;
            // 
            // chSpecialChars
            // 
            this.chSpecialChars.AutoSize = true;
            this.chSpecialChars.Location = new Point(121, 376);
            this.chSpecialChars.Name = "chSpecialChars";
            this.chSpecialChars.Size = new Size(157, 17);
            this.chSpecialChars.TabIndex = 15;
            this.chSpecialChars.Text = "Utilizar caracteres especiais";
            this.chSpecialChars.UseVisualStyleBackColor = true;
            this.chSpecialChars.CheckedChanged += new EventHandler(this.chSpecialChars_CheckedChanged);
            // 
            // btClearDestinyList
            // 
            this.btClearDestinyList.Location = new Point(714, 133);
            this.btClearDestinyList.Name = "btClearDestinyList";
            this.btClearDestinyList.Size = new Size(75, 23);
            this.btClearDestinyList.TabIndex = 5;
            this.btClearDestinyList.Text = "Limpar";
            this.btClearDestinyList.UseVisualStyleBackColor = true;
            this.btClearDestinyList.Click += new EventHandler(this.btClearDestinyList_Click);
            // 
            // flowContactPanel
            // 
            this.flowContactPanel.BorderStyle = BorderStyle.FixedSingle;
            this.flowContactPanel.Location = new Point(121, 56);
            this.flowContactPanel.Name = "flowContactPanel";
            this.flowContactPanel.Size = new Size(574, 115);
            this.flowContactPanel.TabIndex = 0;
            this.flowContactPanel.Click += new EventHandler(this.flowContactPanel_Click);
            this.flowContactPanel.ControlAdded += new ControlEventHandler(this.flowContactPanel_ControlAdded);
            // 
            // lblMessageCount
            // 
            this.lblMessageCount.AutoSize = true;
            this.lblMessageCount.Location = new Point(659, 373);
            this.lblMessageCount.Name = "lblMessageCount";
            this.lblMessageCount.Size = new Size(36, 13);
            this.lblMessageCount.TabIndex = 14;
            this.lblMessageCount.Text = "160/1";
            // 
            // btImport
            // 
            this.btImport.Location = new Point(714, 104);
            this.btImport.Name = "btImport";
            this.btImport.Size = new Size(75, 23);
            this.btImport.TabIndex = 4;
            this.btImport.Text = "Importar";
            this.btImport.UseVisualStyleBackColor = true;
            this.btImport.Click += new EventHandler(this.btImport_Click);
            // 
            // btContact
            // 
            this.btContact.Location = new Point(714, 75);
            this.btContact.Name = "btContact";
            this.btContact.Size = new Size(75, 23);
            this.btContact.TabIndex = 3;
            this.btContact.Text = "Contatos";
            this.btContact.UseVisualStyleBackColor = true;
            this.btContact.Click += new EventHandler(this.btContact_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(41, 210);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Mensagem";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new Point(121, 210);
            this.txtMessage.MaxLength = 990;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new Size(574, 160);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.TextChanged += new EventHandler(this.txtMessage_TextChanged);
            this.txtMessage.KeyDown += new KeyEventHandler(this.txtMessage_KeyDown);
            this.txtMessage.KeyPress += new KeyPressEventHandler(this.txtMessage_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(56, 59);
            this.label4.Name = "label4";
            this.label4.Size = new Size(49, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Numeros";
            // 
            // btSend
            // 
            this.btSend.Location = new Point(714, 347);
            this.btSend.Name = "btSend";
            this.btSend.Size = new Size(75, 23);
            this.btSend.TabIndex = 2;
            this.btSend.Text = "Enviar";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new EventHandler(this.btSend_Click);
            // 
            // tabServiceCfg
            // 
            this.tabServiceCfg.BackColor = SystemColors.Control;
            this.tabServiceCfg.Controls.Add(this.btSaveServiceCfg);
            this.tabServiceCfg.Controls.Add(this.txtServicePort);
            this.tabServiceCfg.Controls.Add(this.label6);
            this.tabServiceCfg.Controls.Add(this.txtServiceHost);
            this.tabServiceCfg.Controls.Add(this.label5);
            this.tabServiceCfg.Location = new Point(4, 22);
            this.tabServiceCfg.Name = "tabServiceCfg";
            this.tabServiceCfg.Padding = new Padding(3);
            this.tabServiceCfg.Size = new Size(849, 455);
            this.tabServiceCfg.TabIndex = 5;
            this.tabServiceCfg.Text = "Configuração Servidor";
            // 
            // btSaveServiceCfg
            // 
            this.btSaveServiceCfg.Location = new Point(453, 220);
            this.btSaveServiceCfg.Name = "btSaveServiceCfg";
            this.btSaveServiceCfg.Size = new Size(75, 23);
            this.btSaveServiceCfg.TabIndex = 2;
            this.btSaveServiceCfg.Text = "Salvar";
            this.btSaveServiceCfg.UseVisualStyleBackColor = true;
            this.btSaveServiceCfg.Click += new EventHandler(this.btSaveServiceCfg_Click);
            // 
            // txtServicePort
            // 
            this.txtServicePort.Location = new Point(347, 222);
            this.txtServicePort.MaxLength = 5;
            this.txtServicePort.Name = "txtServicePort";
            this.txtServicePort.Size = new Size(100, 20);
            this.txtServicePort.TabIndex = 1;
            this.txtServicePort.Text = "5060";
            this.txtServicePort.KeyPress += new KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(306, 225);
            this.label6.Name = "label6";
            this.label6.Size = new Size(32, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Porta";
            // 
            // txtServiceHost
            // 
            this.txtServiceHost.Location = new Point(347, 196);
            this.txtServiceHost.MaxLength = 120;
            this.txtServiceHost.Name = "txtServiceHost";
            this.txtServiceHost.Size = new Size(100, 20);
            this.txtServiceHost.TabIndex = 0;
            this.txtServiceHost.Text = "localhost";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(296, 199);
            this.label5.Name = "label5";
            this.label5.Size = new Size(45, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "IP/DNS";
            // 
            // tabDevices
            // 
            this.tabDevices.BackColor = SystemColors.Control;
            this.tabDevices.Controls.Add(this.lblErrorMessage);
            this.tabDevices.Controls.Add(this.sinalGraf);
            this.tabDevices.Controls.Add(this.lblNivelSinal);
            this.tabDevices.Controls.Add(this.label25);
            this.tabDevices.Controls.Add(this.pbUSB);
            this.tabDevices.Controls.Add(this.pbLogo);
            this.tabDevices.Location = new Point(4, 22);
            this.tabDevices.Name = "tabDevices";
            this.tabDevices.Padding = new Padding(3);
            this.tabDevices.Size = new Size(849, 455);
            this.tabDevices.TabIndex = 6;
            this.tabDevices.Text = "Dispositivos";
            // 
            // pbUSB
            // 
            this.pbUSB.Image = Properties.Resources.Desconectado;
            this.pbUSB.InitialImage = Properties.Resources.logo_pb;
            this.pbUSB.Location = new Point(546, 204);
            this.pbUSB.Name = "pbUSB";
            this.pbUSB.Size = new Size(82, 60);
            this.pbUSB.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbUSB.TabIndex = 1;
            this.pbUSB.TabStop = false;
            // 
            // pbLogo
            // 
            this.pbLogo.Image = Properties.Resources.logo_pb;
            this.pbLogo.InitialImage = Properties.Resources.logo_pb;
            this.pbLogo.Location = new Point(224, 189);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(301, 75);
            this.pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // timerUSB
            // 
            this.timerUSB.Enabled = true;
            this.timerUSB.Interval = 1000;
            this.timerUSB.Tick += new EventHandler(this.timerUSB_Tick);
            // 
            // sinalGraf
            // 
            this.sinalGraf.Image = ((Image)(resources.GetObject("sinalGraf.Image")));
            this.sinalGraf.Location = new Point(796, 117);
            this.sinalGraf.Name = "sinalGraf";
            this.sinalGraf.Size = new Size(20, 235);
            this.sinalGraf.TabIndex = 21;
            this.sinalGraf.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblNivelSinal
            // 
            this.lblNivelSinal.AutoSize = true;
            this.lblNivelSinal.Location = new Point(781, 101);
            this.lblNivelSinal.Name = "lblNivelSinal";
            this.lblNivelSinal.Size = new Size(50, 13);
            this.lblNivelSinal.TabIndex = 20;
            this.lblNivelSinal.Text = "sem sinal";
            this.lblNivelSinal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(791, 79);
            this.label25.Name = "label25";
            this.label25.Size = new Size(30, 13);
            this.label25.TabIndex = 19;
            this.label25.Text = "Sinal";
            this.label25.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMessage.ForeColor = Color.Red;
            this.lblErrorMessage.Location = new Point(260, 289);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new Size(0, 16);
            this.lblErrorMessage.TabIndex = 22;
            // 
            // frmManagerSms
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(916, 553);
            this.Controls.Add(this.tabCtrl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmManagerSms";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Gerenciador";
            this.Load += new EventHandler(this.frmManagerSms_Load);
            this.tabCtrl.ResumeLayout(false);
            this.tabCtrlUser.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridUsers)).EndInit();
            this.tabOutMessage.ResumeLayout(false);
            this.tabOutMessage.PerformLayout();
            ((ISupportInitialize)(this.dataGridSendMessage)).EndInit();
            this.tabInBox.ResumeLayout(false);
            this.tabInBox.PerformLayout();
            ((ISupportInitialize)(this.dataGridReceivedMessages)).EndInit();
            this.tabMessages.ResumeLayout(false);
            this.tabMessages.PerformLayout();
            this.tabServiceCfg.ResumeLayout(false);
            this.tabServiceCfg.PerformLayout();
            this.tabDevices.ResumeLayout(false);
            this.tabDevices.PerformLayout();
            ((ISupportInitialize)(this.pbUSB)).EndInit();
            ((ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
