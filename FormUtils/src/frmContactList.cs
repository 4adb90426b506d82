/*
 * Shows a paged, filterable grid of contacts read through an IServiceSMS instance, and lets the
 * user add, edit, delete and import contacts or hand chosen ones to a subscriber. FetchContactList
 * is the reload path: it reads txtPage and txtFilter, asks the service for a count and one page of
 * 500 rows, and PrintResult rebuilds the grid from that page. The paging links and the page box
 * only change txtPage's text and then call it, so that box holds the page state. GetSelectedRows
 * decides which rows an action applies to: ticked rows first, otherwise highlighted rows.
 * Including raises ContactSelected once per chosen row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using SmsService.Entities;
using SmsService.ContractsWCF;

namespace SmsService.FormUtils
{
    public partial class frmContactList : Form
    {
        /// <summary>
        /// Service used for every read and write; FetchContactList skips all work when it is null.
        /// </summary>
        IServiceSMS _sms;
        /// <summary>
        /// Raised by btInclude_Click once per chosen contact, with the id, name and number read
        /// from grid cells 1 to 3. With no subscriber, including does nothing.
        /// </summary>
        public delegate void ContactSelectedDelegate(int id, string contactname, string contactnumber);
        public event ContactSelectedDelegate ContactSelected;

        /// <summary>
        /// The first fetch runs on Load, not here, so _sms is already set when it is first used.
        /// </summary>
        public frmContactList(IServiceSMS sms)
        {
            InitializeComponent();            
            _sms = sms;
        }

        private void frmContactList_Load(object sender, EventArgs e)
        {
            FetchContactList();
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            txtPage.Text = "1";
            FetchContactList();
        }

        private void FetchContactList()
        {
            // TestCommunication runs first so an unreachable service fails before any paging
            // values are worked out. Any exception, including unparsable page text, shows one
            // generic message and leaves the grid as it was.
            try
            {
                if (_sms != null)
                {
                    _sms.TestCommunication();

                    int maxRowsPerPage = 500;
                    // The page box is one-based but the service offset is zero-based, so page text
                    // "3" becomes 2 and the offset below is 1000; "0" is read as page 1. Empty or
                    // non-numeric text throws here and ends in the message in the catch.
                    int page = Math.Max(Convert.ToInt32(txtPage.Text), 1) - 1;
                    string filter = txtFilter.Text;

                    int rows = _sms.GetContactListCount(filter);
                    // 1001 rows gives 1001 / 500 = 2.002, rounded up to 3 pages; 0 rows gives 0,
                    // forced to 1 so the label reads "1 de 1".
                    int maxPages = Convert.ToInt32(Math.Ceiling((Convert.ToDouble(rows) / Convert.ToDouble(maxRowsPerPage))));
                    if (maxPages == 0) maxPages = 1;
                    // The page is not clamped to maxPages, so the label can show a page past the
                    // last one, and the service is asked for that offset.
                    lblPage.Text = string.Format("{0} de {1}", (page + 1), maxPages);

                    // Offset and size come from the zero-based page: index 2 skips 1000 rows and
                    // takes up to 500.
                    List<SmsContact> result = _sms.GetContactList(filter, page * maxRowsPerPage, maxRowsPerPage);
                    PrintResult(result);
                }
            }
            catch (Exception)
            {                
                MessageBox.Show("Falha ao contactar o serviço.");
            }
        }

        /// <summary>
        /// Clears first, so a null or empty list leaves an empty grid. Cells are added in the same
        /// order as the designer columns (checkbox, ID, Nome, Numero); the edit, delete and include
        /// handlers read indexes 1 to 3. The checkbox cell keeps a null value, which the rest of
        /// the form treats as unticked.
        /// </summary>
        private void PrintResult(List<SmsContact> list)
        {
            dataGridViewContacts.Rows.Clear();
            if (list != null)
            {
                DataGridViewRow dataGridViewRow;

                foreach (var sms in list)
                {
                    dataGridViewRow = new DataGridViewRow();                    
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxCell());
                    dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell());
                    dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell());
                    dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell());

                    if (dataGridViewRow != null)
                    {
                        dataGridViewRow.Cells[1].Value = sms.Id;
                        dataGridViewRow.Cells[2].Value = sms.Name;
                        dataGridViewRow.Cells[3].Value = sms.Number;

                        dataGridViewContacts.Rows.Add(dataGridViewRow);
                    }
                }
            }
        }

        /// <summary>
        /// Passing the grid as sender makes btInclude_Click ask for confirmation; a click on the
        /// button does not ask.
        /// </summary>
        private void dataGridViewContacts_DoubleClick(object sender, EventArgs e)
        {
            btInclude_Click(dataGridViewContacts, e);
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            var formAddContact = new frmAddContact();
            if (DialogResult.OK == formAddContact.ShowDialog())
            {
                // A false result shows the message and leaves the grid unreloaded.
                if (!_sms.InsertNewContact(formAddContact.GetContactName(), formAddContact.GetContactNumber()))
                {
                    MessageBox.Show("Não foi possível efetuar a adição do contato. Verifique se o mesmo não está duplicado e se todos os campos estão preenchidos corretamente.");
                }
                else
                {
                    // Reloads page 1 for the current filter, with txtPage and lblPage, as Procurar does.
                    btSearch_Click(sender, e);
                }
            }
        }



        private void btEdit_Click(object sender, EventArgs e)
        {
            

            // Acts only when exactly one row is highlighted; ticked checkboxes are ignored here,
            // and with none highlighted nothing happens.
            if (dataGridViewContacts.SelectedRows.Count == 1 )
            {
                var dataGridViewRow = dataGridViewContacts.SelectedRows[0];

                string contactname = (string) dataGridViewRow.Cells[2].Value;
                string contactnumber = (string)dataGridViewRow.Cells[3].Value;
                int contactId = Convert.ToInt32(dataGridViewRow.Cells[1].Value);

                var formAddContact = new frmAddContact();
                // The dialog opens prefilled with the current name and number; the id stays in
                // this method and is sent with the edited values.
                formAddContact.ConfigAsEdit(contactname, contactnumber);

                if (DialogResult.OK == formAddContact.ShowDialog())
                {
                    contactname = formAddContact.GetContactName();
                    contactnumber = formAddContact.GetContactNumber();

                    if (!_sms.AlterContact(contactId, contactname, contactnumber))
                    {
                        MessageBox.Show("O número não pode ser editado. Verifique o conteúdo dos campos.");
                    }
                    else
                    {
                        // Reloads the current page and filter, unlike adding, which goes back to
                        // page 1.
                        FetchContactList();
                    }
                }
            }

            if (dataGridViewContacts.SelectedRows.Count > 1)
            {
                MessageBox.Show("Não é possível editar mais de um contato simultaneamente.");
                return;
            }

            
        }

        private void btExclude_Click(object sender, EventArgs e)
        {
            // This check looks at highlighted rows, but the rows deleted come from
            // GetSelectedRows, which prefers ticked rows: with one row highlighted and three
            // ticked, the three ticked ones are deleted.
            if (dataGridViewContacts.SelectedRows.Count > 0)
            {
                int contatos = GetSelectedRows().Count;
                string textoMsg = string.Format("Deseja continuar com a exlusão de {0} contato{1}?", contatos, contatos > 1 ? "s" : "");
                if (MessageBox.Show(textoMsg, "Aviso", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Asked again after the dialog; the grid is not changed while the dialog is
                    // open, so this is the same set that was counted.
                    var linhasParaRemover = GetSelectedRows();
                    if (linhasParaRemover != null)
                    {
                        foreach (var dataGridViewRow in linhasParaRemover)
                        {

                        string contactname = (string)dataGridViewRow.Cells[2].Value;
                        string contactnumber = (string)dataGridViewRow.Cells[3].Value;
                        int contactId = Convert.ToInt32(dataGridViewRow.Cells[1].Value);

                            // The result of each delete is ignored; the grid is reloaded once
                            // after the loop.
                            _sms.DeleteContact(contactId);
                        }
                    }
                    FetchContactList();
                }


            }
        }

        /// <summary>
        /// The grid and its columns are read-only, so the checkbox value is flipped here by hand.
        /// Header clicks (index -1) are ignored.
        /// </summary>
        private void dataGridViewContacts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }

            DataGridViewCell cell = dataGridViewContacts.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (cell is DataGridViewCheckBoxCell)
            {
                DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)cell;

                // A cell never clicked holds null; it is treated as false and so becomes true
                // below.
                if (checkBoxCell.Value == null) checkBoxCell.Value = false;

                if (checkBoxCell.Value.Equals(true))
                {
                    checkBoxCell.Value = false;
                    // Each branch returns so a value just set to true is not flipped back by the
                    // next check.
                    return;
                }

                if (checkBoxCell.Value.Equals(false))
                {
                    checkBoxCell.Value = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Uses GetSelectedRows; if that returns an empty list, it falls back to the rows of the
        /// selected cells. A null result, from an exception, does nothing.
        /// </summary>
        private void btInclude_Click(object sender, EventArgs e)
        {
            if (sender == dataGridViewContacts)
            {
                if (MessageBox.Show("Deseja incluir os contatos selecionados na lista de envios?", "Aviso", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            if (ContactSelected != null)
            {
                var linhasParaIncluir = GetSelectedRows();
                if (linhasParaIncluir != null)
                {
                    if (linhasParaIncluir.Count > 0)
                    {
                        foreach (var dataGridViewRow in linhasParaIncluir)
                        {

                            string contactname = (string)dataGridViewRow.Cells[2].Value;
                            string contactnumber = (string)dataGridViewRow.Cells[3].Value;
                            int contactId = Convert.ToInt32(dataGridViewRow.Cells[1].Value);

                            ContactSelected(contactId, contactname, contactnumber);
                        }
                    }
                    else
                    {
                        // Several selected cells can share a row; cells on rows 2, 2 and 5 give
                        // rows 2 and 5, so each contact is raised once.
                        var cells = dataGridViewContacts.SelectedCells;
                        List<int> rows = new List<int>();
                        foreach (DataGridViewCell cell in cells)
                        {
                            if (!rows.Contains(cell.RowIndex))
                            {
                                rows.Add(cell.RowIndex);
                            }
                        }


                        foreach (var r in rows)
                        {
                            var dataGridViewRow = dataGridViewContacts.Rows[r];

                            string contactname = (string)dataGridViewRow.Cells[2].Value;
                            string contactnumber = (string)dataGridViewRow.Cells[3].Value;
                            int contactId = Convert.ToInt32(dataGridViewRow.Cells[1].Value);

                            ContactSelected(contactId, contactname, contactnumber);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ticked rows win: highlighted rows are used only when no box is ticked. Equals(true)
        /// makes null and false both count as unticked. Rows come back in grid order, and any
        /// exception returns null, which callers check.
        /// </summary>
        private List<DataGridViewRow> GetSelectedRows()
        {
            try
            {
                List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in dataGridViewContacts.Rows)
                {
                    if (row.Cells[0].Value != null && row.Cells[0].Value.Equals(true))
                    {
                        selectedRows.Add(row);
                    }
                }
                if (selectedRows.Count <= 0)
                {
                    foreach (DataGridViewRow row in dataGridViewContacts.Rows)
                    {
                        if (row.Selected)
                        {
                            selectedRows.Add(row);
                        }
                    }
                }
                return selectedRows;
            }
            catch (Exception)
            {

                return null;
            }            
        }


        /// <summary>
        /// Each line loses every single and double quote and is split on ';'. The first two fields
        /// are name and number, further fields are ignored, and lines with fewer than two are
        /// skipped: 'Name';'123';x inserts name Name with number 123.
        /// </summary>
        private void btImportList_Click(object sender, EventArgs e)
        {
            try
            {

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Texto Estruturado (*.csv)|*.csv|Todos os Arquivos|*.*";
                if (ofd.ShowDialog() == DialogResult.OK)
                {

                    var fileName = ofd.FileName;

                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Removes one quote per pass until none remains; the next loop does
                            // the same for double quotes.
                            while (line.Contains('\''))
                            {
                                var index = line.IndexOf('\'');
                                line = line.Remove(index, 1);
                            }
                            while (line.Contains('\"'))
                            {
                                var index = line.IndexOf('\"');
                                line = line.Remove(index, 1);
                            }
                            var splited = line.Split(';');
                            if (splited.Length >= 2)
                            {
                                // The insert result is not checked. Contacts inserted before an
                                // exception stay; the catch says the import failed and shows them.
                                _sms.InsertNewContact(splited[0], splited[1]);
                            }
                        }

                        sr.Close();
                    }
    
                    // Reloads the current page after the file is closed so imported rows can show.
                    FetchContactList();

                }
            }
            catch (Exception)
            {
                MessageBox.Show("Falha ao importar a lista de contatos.");
                FetchContactList();
            }
        }

        /// <summary>
        /// Enter in the filter box runs the same search as the button, going back to page 1;
        /// btSearch_Click does not use its arguments.
        /// </summary>
        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btSearch_Click(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Blocks typed characters that are neither control keys nor numbers; char.IsNumber accepts
        /// any Unicode number character, not only 0 to 9. Enter passes and reloads the typed page
        /// without resetting it.
        /// </summary>
        private void NumericValidate(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }

            if (e.KeyChar == '\r')
            {
                FetchContactList();
            }
        }

        /// <summary>
        /// Puts "1" back into an empty box so the paging links and FetchContactList have a number
        /// to parse.
        /// </summary>
        private void txtPage_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPage.Text))
            {
                txtPage.Text = "1";
            }
        }

        /// <summary>
        /// Never goes below 1: on "1" the text stays "1" but the page is still fetched again.
        /// </summary>
        private void linkPrevPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int pagina = Convert.ToInt32(txtPage.Text);
            if (pagina > 1)
            {
                pagina--;
            }
            txtPage.Text = pagina.ToString("D");
            FetchContactList();
        }

        /// <summary>
        /// Adds one without comparing to the page count; FetchContactList fetches whatever page
        /// results.
        /// </summary>
        private void linkNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int pagina = Convert.ToInt32(txtPage.Text);
            pagina++;
            txtPage.Text = pagina.ToString("D");
            FetchContactList();
        }

        /// <summary>
        /// Ticks only the rows on screen, which are the current page, so GetSelectedRows then
        /// returns all of them.
        /// </summary>
        private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewContacts.Rows)
            {
                row.Cells[0].Value = true;
            }
        }

        /// <summary>
        /// Sets every box to false, so GetSelectedRows falls back to the highlighted rows.
        /// </summary>
        private void lnkClearSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewContacts.Rows)
            {
                row.Cells[0].Value = false;
            }
        }





    }
}
