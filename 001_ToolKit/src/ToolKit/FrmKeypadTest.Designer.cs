namespace ToolKit
{
    partial class FrmKeypadTest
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
            this.btnStartTest = new System.Windows.Forms.Button();
            this.btnStopTest = new System.Windows.Forms.Button();
            this.btnClearTest = new System.Windows.Forms.Button();
            this.lvKeyPress = new System.Windows.Forms.ListView();
            this.colKeyID = new System.Windows.Forms.ColumnHeader();
            this.colKeyValue = new System.Windows.Forms.ColumnHeader();
            this.colKeyCount = new System.Windows.Forms.ColumnHeader();
            this.colKeyTime = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnStartTest
            // 
            this.btnStartTest.Location = new System.Drawing.Point(12, 12);
            this.btnStartTest.Name = "btnStartTest";
            this.btnStartTest.Size = new System.Drawing.Size(100, 30);
            this.btnStartTest.Text = "开始测试";
            this.btnStartTest.Click += new System.EventHandler(this.btnStartTest_Click);
            // 
            // btnStopTest
            // 
            this.btnStopTest.Enabled = false;
            this.btnStopTest.Location = new System.Drawing.Point(118, 12);
            this.btnStopTest.Name = "btnStopTest";
            this.btnStopTest.Size = new System.Drawing.Size(100, 30);
            this.btnStopTest.Text = "停止测试";
            this.btnStopTest.Click += new System.EventHandler(this.btnStopTest_Click);
            // 
            // btnClearTest
            // 
            this.btnClearTest.Location = new System.Drawing.Point(224, 12);
            this.btnClearTest.Name = "btnClearTest";
            this.btnClearTest.Size = new System.Drawing.Size(100, 30);
            this.btnClearTest.Text = "清除";
            this.btnClearTest.Click += new System.EventHandler(this.btnClearTest_Click);
            // 
            // lvKeyPress
            // 
            this.lvKeyPress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvKeyPress.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colKeyID, this.colKeyValue, this.colKeyCount, this.colKeyTime });
            this.lvKeyPress.FullRowSelect = true;
            this.lvKeyPress.Location = new System.Drawing.Point(12, 50);
            this.lvKeyPress.Name = "lvKeyPress";
            this.lvKeyPress.Size = new System.Drawing.Size(410, 300);
            this.lvKeyPress.View = System.Windows.Forms.View.Details;
            // 
            // columns
            // 
            this.colKeyID.Name = "colKeyID";
            this.colKeyID.Text = "键盘编号";
            this.colKeyID.Width = 90;
            this.colKeyValue.Name = "colKeyValue";
            this.colKeyValue.Text = "按键";
            this.colKeyValue.Width = 120;
            this.colKeyCount.Name = "colKeyCount";
            this.colKeyCount.Text = "次数";
            this.colKeyCount.Width = 70;
            this.colKeyTime.Name = "colKeyTime";
            this.colKeyTime.Text = "时间";
            this.colKeyTime.Width = 100;
            // 
            // FrmKeypadTest
            // 
            this.ClientSize = new System.Drawing.Size(434, 362);
            this.Controls.Add(this.lvKeyPress);
            this.Controls.Add(this.btnClearTest);
            this.Controls.Add(this.btnStopTest);
            this.Controls.Add(this.btnStartTest);
            this.Name = "FrmKeypadTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "键盘测试";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKeypadTest_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnStartTest;
        private System.Windows.Forms.Button btnStopTest;
        private System.Windows.Forms.Button btnClearTest;
        private System.Windows.Forms.ListView lvKeyPress;
        private System.Windows.Forms.ColumnHeader colKeyID;
        private System.Windows.Forms.ColumnHeader colKeyValue;
        private System.Windows.Forms.ColumnHeader colKeyCount;
        private System.Windows.Forms.ColumnHeader colKeyTime;
    }
}
