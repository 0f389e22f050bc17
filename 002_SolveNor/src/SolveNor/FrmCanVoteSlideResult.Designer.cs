namespace SolveNor
{
    partial class FrmCanVoteSlideResult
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
            this.cboSlide = new System.Windows.Forms.ComboBox();
            this.lvwOption = new System.Windows.Forms.ListView();
            this.lvwOption_0 = new System.Windows.Forms.ColumnHeader();
            this.lvwOption_1 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboSlide
            // 
            this.cboSlide.Location = new System.Drawing.Point(12, 12);
            this.cboSlide.Name = "cboSlide";
            this.cboSlide.Size = new System.Drawing.Size(336, 20);
            this.cboSlide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSlide.SelectedIndexChanged += new System.EventHandler(this.cboSlide_SelectedIndexChanged);
            // 
            // lvwOption
            // 
            this.lvwOption.Location = new System.Drawing.Point(12, 40);
            this.lvwOption.Name = "lvwOption";
            this.lvwOption.Size = new System.Drawing.Size(336, 236);
            this.lvwOption.CheckBoxes = true;
            this.lvwOption.View = System.Windows.Forms.View.Details;
            this.lvwOption.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.lvwOption_0, this.lvwOption_1 });
            this.lvwOption_0.Text = "No.";
            this.lvwOption_0.Width = 60;
            this.lvwOption_1.Text = "Option text";
            this.lvwOption_1.Width = 250;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(192, 286);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(273, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmCanVoteSlideResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 320);
            this.Controls.Add(this.cboSlide);
            this.Controls.Add(this.lvwOption);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Name = "FrmCanVoteSlideResult";
            this.Text = "Slide result that can vote";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cboSlide;
        private System.Windows.Forms.ListView lvwOption;
        private System.Windows.Forms.ColumnHeader lvwOption_0;
        private System.Windows.Forms.ColumnHeader lvwOption_1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
