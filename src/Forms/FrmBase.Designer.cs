namespace TalneTor.Forms
{
    public class FrmBase : CCWin.CCSkinMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmBase()
        {
            InitializeComponent();
        }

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(408, 353);
            this.CloseBoxSize = new System.Drawing.Size(16, 16);
            this.CloseDownBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseMouseBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseNormlBack = global::TalneTor.Properties.Resources.close__5_1;
            this.ControlBoxOffset = new System.Drawing.Point(10, 8);
            this.ControlBoxSpace = 8;
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(16, 16);
            this.MiniDownBack = global::TalneTor.Properties.Resources.m;
            this.MiniMouseBack = global::TalneTor.Properties.Resources.m;
            this.MiniNormlBack = global::TalneTor.Properties.Resources.m;
            this.MiniSize = new System.Drawing.Size(16, 16);
            this.Name = "FrmBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormBase";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
