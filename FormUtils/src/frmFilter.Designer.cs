namespace SmsService.FormUtils
{
    partial class frmFilter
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
            this.chDate = new System.Windows.Forms.CheckBox();
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.chNumber = new System.Windows.Forms.CheckBox();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.chContent = new System.Windows.Forms.CheckBox();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.chStatus = new System.Windows.Forms.CheckBox();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chDate
            // 
            this.chDate.AutoSize = true;
            this.chDate.Location = new System.Drawing.Point(27, 25);
            this.chDate.Name = "chDate";
            this.chDate.Size = new System.Drawing.Size(64, 17);
            this.chDate.TabIndex = 0;
            this.chDate.Text = "Período";
            this.chDate.UseVisualStyleBackColor = true;
            // 
            // dtStart
            // 
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtStart.Location = new System.Drawing.Point(120, 23);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(100, 20);
            this.dtStart.TabIndex = 1;
            // 
            // dtEnd
            // 
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEnd.Location = new System.Drawing.Point(230, 23);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(100, 20);
            this.dtEnd.TabIndex = 2;
            // 
            // chNumber
            // 
            this.chNumber.AutoSize = true;
            this.chNumber.Location = new System.Drawing.Point(27, 54);
            this.chNumber.Name = "chNumber";
            this.chNumber.Size = new System.Drawing.Size(63, 17);
            this.chNumber.TabIndex = 3;
            this.chNumber.Text = "Número";
            this.chNumber.UseVisualStyleBackColor = true;
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(120, 52);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(210, 20);
            this.txtNumber.TabIndex = 4;
            // 
            // chContent
            // 
            this.chContent.AutoSize = true;
            this.chContent.Location = new System.Drawing.Point(27, 83);
            this.chContent.Name = "chContent";
            this.chContent.Size = new System.Drawing.Size(72, 17);
            this.chContent.TabIndex = 5;
            this.chContent.Text = "Conteúdo";
            this.chContent.UseVisualStyleBackColor = true;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(120, 81);
            this.txtContent.MaxLength = 990;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(210, 20);
            this.txtContent.TabIndex = 6;
            // 
            // chStatus
            // 
            this.chStatus.AutoSize = true;
            this.chStatus.Location = new System.Drawing.Point(27, 112);
            this.chStatus.Name = "chStatus";
            this.chStatus.Size = new System.Drawing.Size(56, 17);
            this.chStatus.TabIndex = 7;
            this.chStatus.Text = "Status";
            this.chStatus.UseVisualStyleBackColor = true;
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.Location = new System.Drawing.Point(120, 110);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(210, 21);
            this.cbStatus.TabIndex = 8;
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(174, 150);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 9;
            this.btOk.Text = "Filtrar";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(255, 150);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 10;
            this.btCancel.Text = "Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // frmFilter
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(360, 190);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.cbStatus);
            this.Controls.Add(this.chStatus);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.chContent);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.chNumber);
            this.Controls.Add(this.dtEnd);
            this.Controls.Add(this.dtStart);
            this.Controls.Add(this.chDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtro";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chDate;
        private System.Windows.Forms.DateTimePicker dtStart;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.Windows.Forms.CheckBox chNumber;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.CheckBox chContent;
        private System.Windows.Forms.TextBox txtContent;
        private System.Windows.Forms.CheckBox chStatus;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
