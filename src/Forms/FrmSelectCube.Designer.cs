namespace TalneTor.Forms
{
    partial class FrmSelectCube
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
            this.btnCancel = new CCWin.SkinControl.SkinButton();
            this.btnOK = new CCWin.SkinControl.SkinButton();
            this.cbxReports = new CCWin.SkinControl.SkinComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tvwGroups = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.BaseColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnCancel.DownBack = null;
            this.btnCancel.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.btnCancel.ForeColor = System.Drawing.Color.Gray;
            this.btnCancel.InheritColor = false;
            this.btnCancel.Location = new System.Drawing.Point(271, 312);
            this.btnCancel.MouseBack = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = null;
            this.btnCancel.Size = new System.Drawing.Size(102, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.btnOK.Location = new System.Drawing.Point(152, 312);
            this.btnOK.MouseBack = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = null;
            this.btnOK.Size = new System.Drawing.Size(102, 27);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbxReports
            // 
            this.cbxReports.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxReports.FormattingEnabled = true;
            this.cbxReports.Location = new System.Drawing.Point(26, 268);
            this.cbxReports.Name = "cbxReports";
            this.cbxReports.Size = new System.Drawing.Size(347, 22);
            this.cbxReports.TabIndex = 20;
            this.cbxReports.WaterText = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 253);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "选择报表";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "选择分组";
            // 
            // tvwGroups
            // 
            this.tvwGroups.Location = new System.Drawing.Point(26, 56);
            this.tvwGroups.Name = "tvwGroups";
            this.tvwGroups.Size = new System.Drawing.Size(347, 183);
            this.tvwGroups.TabIndex = 17;
            this.tvwGroups.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwGroups_NodeMouseClick);
            // 
            // FrmSelectCube
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 362);
            this.ControlBox = false;
            this.Controls.Add(this.cbxReports);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tvwGroups);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "FrmSelectCube";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择报表";
            this.Load += new System.EventHandler(this.FrmSelectCube_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private CCWin.SkinControl.SkinButton btnCancel;
        private CCWin.SkinControl.SkinButton btnOK;
        private CCWin.SkinControl.SkinComboBox cbxReports;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tvwGroups;
    }
}
