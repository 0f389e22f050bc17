using System;
using System.Drawing;
using System.Windows.Forms;
using GeneralLib;

namespace SolveNor
{
    /// <summary>
    /// 幻灯片饼图参数设置面板
    /// </summary>
    public class PanelSlide : System.Windows.Forms.UserControl, IPanel
    {
        #region 定义字段
        public TagSet TagSet
        {
            get { return mTagSet; }
            set { mTagSet = value; }
        }

        private TagSet mTagSet = null;

        #endregion

        #region 构造、析构函数
        public PanelSlide()
        {
            //Initializes the designer-placed components
            //that are declared below
            InitializeComponent();
            // Starts with zero height, so the panel takes no vertical space in the layout.
            this.Height = 0;
        }
        #endregion

        #region 接口方法 IPanel成员
        /// <summary>
        /// 显示数据
        /// </summary>
        public void LoadData()
        {
        }
        #endregion

        #region 控件事件处理代码
        private void btnChartSet_Click(object sender, EventArgs e)
        {
            FrmChartSet frm = new FrmChartSet();
            // Modal: blocks until the chart settings dialog closes.
            frm.ShowDialog();
        }
        #endregion

        #region VisualStudio设计器代码 组件设计器产生的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required by the designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelSlide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "PanelSlide";
            this.Size = new System.Drawing.Size(210, 160);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
