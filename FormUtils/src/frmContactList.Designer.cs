namespace SmsService.FormUtils
{
    partial class frmContactList
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContactList));
            this.btSearch = new System.Windows.Forms.Button();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewContacts = new System.Windows.Forms.DataGridView();
            this.checkedcontact = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.idcontact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btAdd = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btExclude = new System.Windows.Forms.Button();
            this.btInclude = new System.Windows.Forms.Button();
            this.btImportList = new System.Windows.Forms.Button();
            this.linkNextPage = new System.Windows.Forms.LinkLabel();
            this.linkPrevPage = new System.Windows.Forms.LinkLabel();
            this.lblPage = new System.Windows.Forms.Label();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkClearSelect = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).BeginInit();
            this.SuspendLayout();
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(237, 21);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 1;
            this.btSearch.Text = "Procurar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(86, 23);
            this.txtFilter.MaxLength = 150;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(145, 20);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilter_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Pesquisar";
            // 
            // dataGridViewContacts
            // 
            this.dataGridViewContacts.AllowUserToAddRows = false;
            this.dataGridViewContacts.AllowUserToDeleteRows = false;
            this.dataGridViewContacts.AllowUserToOrderColumns = true;
            this.dataGridViewContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkedcontact,
            this.idcontact,
            this.contactname,
            this.contactnumber});
            this.dataGridViewContacts.Location = new System.Drawing.Point(30, 62);
            this.dataGridViewContacts.Name = "dataGridViewContacts";
            this.dataGridViewContacts.ReadOnly = true;
            this.dataGridViewContacts.RowHeadersWidth = 20;
            this.dataGridViewContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewContacts.Size = new System.Drawing.Size(418, 249);
            this.dataGridViewContacts.TabIndex = 2;
            this.dataGridViewContacts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewContacts_CellContentClick);
            this.dataGridViewContacts.DoubleClick += new System.EventHandler(this.dataGridViewContacts_DoubleClick);
            // 
            // checkedcontact
            // 
            this.checkedcontact.HeaderText = "#";
            this.checkedcontact.Name = "checkedcontact";
            this.checkedcontact.ReadOnly = true;
            this.checkedcontact.Width = 20;
            // 
            // idcontact
            // 
            this.idcontact.HeaderText = "ID";
            this.idcontact.Name = "idcontact";
            this.idcontact.ReadOnly = true;
            this.idcontact.Width = 50;
            // 
            // contactname
            // 
            this.contactname.HeaderText = "Nome";
            this.contactname.Name = "contactname";
            this.contactname.ReadOnly = true;
            this.contactname.Width = 200;
            // 
            // contactnumber
            // 
            this.contactnumber.HeaderText = "Numero";
            this.contactnumber.Name = "contactnumber";
            this.contactnumber.ReadOnly = true;
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(470, 230);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(91, 23);
            this.btAdd.TabIndex = 5;
            this.btAdd.Text = "Novo Contato";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btEdit
            // 
            this.btEdit.Location = new System.Drawing.Point(470, 259);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(91, 23);
            this.btEdit.TabIndex = 6;
            this.btEdit.Text = "Editar";
            this.btEdit.UseVisualStyleBackColor = true;
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btExclude
            // 
            this.btExclude.Location = new System.Drawing.Point(470, 288);
            this.btExclude.Name = "btExclude";
            this.btExclude.Size = new System.Drawing.Size(91, 23);
            this.btExclude.TabIndex = 7;
            this.btExclude.Text = "Exluir";
            this.btExclude.UseVisualStyleBackColor = true;
            this.btExclude.Click += new System.EventHandler(this.btExclude_Click);
            // 
            // btInclude
            // 
            this.btInclude.Location = new System.Drawing.Point(470, 62);
            this.btInclude.Name = "btInclude";
            this.btInclude.Size = new System.Drawing.Size(91, 30);
            this.btInclude.TabIndex = 3;
            this.btInclude.Text = "Incluir contato";
            this.btInclude.UseVisualStyleBackColor = true;
            this.btInclude.Click += new System.EventHandler(this.btInclude_Click);
            // 
            // btImportList
            // 
            this.btImportList.Location = new System.Drawing.Point(470, 162);
            this.btImportList.Name = "btImportList";
            this.btImportList.Size = new System.Drawing.Size(91, 23);
            this.btImportList.TabIndex = 4;
            this.btImportList.Text = "Importar";
            this.btImportList.UseVisualStyleBackColor = true;
            this.btImportList.Click += new System.EventHandler(this.btImportList_Click);
            // 
            // linkNextPage
            // 
            this.linkNextPage.AutoSize = true;
            this.linkNextPage.Location = new System.Drawing.Point(361, 320);
            this.linkNextPage.Name = "linkNextPage";
            this.linkNextPage.Size = new System.Drawing.Size(13, 13);
            this.linkNextPage.TabIndex = 30;
            this.linkNextPage.TabStop = true;
            this.linkNextPage.Text = ">";
            this.linkNextPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNextPage_LinkClicked);
            // 
            // linkPrevPage
            // 
            this.linkPrevPage.AutoSize = true;
            this.linkPrevPage.Location = new System.Drawing.Point(280, 320);
            this.linkPrevPage.Name = "linkPrevPage";
            this.linkPrevPage.Size = new System.Drawing.Size(13, 13);
            this.linkPrevPage.TabIndex = 29;
            this.linkPrevPage.TabStop = true;
            this.linkPrevPage.Text = "<";
            this.linkPrevPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrevPage_LinkClicked);
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(380, 320);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(37, 13);
            this.lblPage.TabIndex = 28;
            this.lblPage.Text = "1 de 1";
            // 
            // txtPage
            // 
            this.txtPage.Location = new System.Drawing.Point(299, 317);
            this.txtPage.MaxLength = 20;
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(56, 20);
            this.txtPage.TabIndex = 27;
            this.txtPage.Text = "1";
            this.txtPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericValidate);
            this.txtPage.Leave += new System.EventHandler(this.txtPage_Leave);
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.AutoSize = true;
            this.lnkSelectAll.Location = new System.Drawing.Point(27, 320);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(37, 13);
            this.lnkSelectAll.TabIndex = 31;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "Todos";
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
            // 
            // lnkClearSelect
            // 
            this.lnkClearSelect.AutoSize = true;
            this.lnkClearSelect.Location = new System.Drawing.Point(83, 320);
            this.lnkClearSelect.Name = "lnkClearSelect";
            this.lnkClearSelect.Size = new System.Drawing.Size(38, 13);
            this.lnkClearSelect.TabIndex = 32;
            this.lnkClearSelect.TabStop = true;
            this.lnkClearSelect.Text = "Limpar";
            this.lnkClearSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClearSelect_LinkClicked);
            // 
            // frmContactList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 356);
            this.Controls.Add(this.lnkClearSelect);
            this.Controls.Add(this.lnkSelectAll);
            this.Controls.Add(this.linkNextPage);
            this.Controls.Add(this.linkPrevPage);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.txtPage);
            this.Controls.Add(this.btImportList);
            this.Controls.Add(this.btInclude);
            this.Controls.Add(this.btExclude);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.dataGridViewContacts);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.btSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContactList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contatos";
            this.Load += new System.EventHandler(this.frmContactList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridViewContacts;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Button btExclude;
        private System.Windows.Forms.Button btInclude;
        private System.Windows.Forms.Button btImportList;
        private System.Windows.Forms.LinkLabel linkNextPage;
        private System.Windows.Forms.LinkLabel linkPrevPage;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.TextBox txtPage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkedcontact;
        private System.Windows.Forms.DataGridViewTextBoxColumn idcontact;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactname;
        private System.Windows.Forms.DataGridViewTextBoxColumn contactnumber;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.LinkLabel lnkClearSelect;
    }
}
