namespace TalneTor.Forms
{
    partial class FrmSelectTableElements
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
            this.lblName = new System.Windows.Forms.Label();
            this.tvwElements = new System.Windows.Forms.TreeView();
            this.btnOK = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("宋体", 12F);
            this.lblName.Location = new System.Drawing.Point(26, 41);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "label1";
            // 
            // tvwElements
            // 
            this.tvwElements.CheckBoxes = true;
            this.tvwElements.Location = new System.Drawing.Point(24, 73);
            this.tvwElements.Name = "tvwElements";
            this.tvwElements.ShowNodeToolTips = true;
            this.tvwElements.Size = new System.Drawing.Size(600, 331);
            this.tvwElements.TabIndex = 1;
            this.tvwElements.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwElements_AfterCheck);
            this.tvwElements.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwElements_AfterSelect);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.BaseColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = null;
            this.btnOK.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.InheritColor = false;
            this.btnOK.Location = new System.Drawing.Point(522, 419);
            this.btnOK.MouseBack = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = null;
            this.btnOK.Size = new System.Drawing.Size(102, 27);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmSelectTableElements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(645, 470);
            this.CloseBoxSize = new System.Drawing.Size(16, 16);
            this.CloseDownBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseMouseBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseNormlBack = global::TalneTor.Properties.Resources.close__5_1;
            this.ControlBoxOffset = new System.Drawing.Point(10, 8);
            this.ControlBoxSpace = 8;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tvwElements);
            this.Controls.Add(this.lblName);
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(16, 16);
            this.MiniDownBack = global::TalneTor.Properties.Resources.m;
            this.MiniMouseBack = global::TalneTor.Properties.Resources.m;
            this.MiniNormlBack = global::TalneTor.Properties.Resources.m;
            this.MiniSize = new System.Drawing.Size(16, 16);
            this.Name = "FrmSelectTableElements";
            this.Text = "选择元素";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TreeView tvwElements;
        private CCWin.SkinControl.SkinButton btnOK;
    }
}
