namespace TalneTor.Forms
{
    partial class FrmPasteElements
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
            this.label15 = new System.Windows.Forms.Label();
            this.cbxCubes = new TX.Framework.WindowUI.Controls.TXComboBox();
            this.tvwElements = new System.Windows.Forms.TreeView();
            this.btnToRight = new TX.Framework.WindowUI.Controls.TXButton();
            this.btnToLeft = new TX.Framework.WindowUI.Controls.TXButton();
            this.tvwSelectedElements = new System.Windows.Forms.TreeView();
            this.btnPaste = new CCWin.SkinControl.SkinButton();
            this.rdoHorizontalPaste = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.rdoVerticalPaste = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label15.Location = new System.Drawing.Point(35, 59);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 14);
            this.label15.TabIndex = 22;
            this.label15.Text = "选择立方体";
            // 
            // cbxCubes
            // 
            this.cbxCubes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCubes.FormattingEnabled = true;
            this.cbxCubes.Location = new System.Drawing.Point(118, 56);
            this.cbxCubes.Name = "cbxCubes";
            this.cbxCubes.Size = new System.Drawing.Size(712, 21);
            this.cbxCubes.TabIndex = 23;
            this.cbxCubes.SelectedIndexChanged += new System.EventHandler(this.cbxCubes_SelectedIndexChanged);
            // 
            // tvwElements
            // 
            this.tvwElements.CheckBoxes = true;
            this.tvwElements.Location = new System.Drawing.Point(38, 93);
            this.tvwElements.Name = "tvwElements";
            this.tvwElements.Size = new System.Drawing.Size(351, 371);
            this.tvwElements.TabIndex = 24;
            this.tvwElements.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwElements_AfterCheck);
            // 
            // btnToRight
            // 
            this.btnToRight.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.btnToRight.Image = null;
            this.btnToRight.Location = new System.Drawing.Point(408, 232);
            this.btnToRight.Name = "btnToRight";
            this.btnToRight.Size = new System.Drawing.Size(28, 28);
            this.btnToRight.TabIndex = 25;
            this.btnToRight.Text = ">";
            this.btnToRight.UseVisualStyleBackColor = true;
            this.btnToRight.Click += new System.EventHandler(this.btnToRight_Click);
            // 
            // btnToLeft
            // 
            this.btnToLeft.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.btnToLeft.Image = null;
            this.btnToLeft.Location = new System.Drawing.Point(408, 280);
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.Size = new System.Drawing.Size(28, 28);
            this.btnToLeft.TabIndex = 26;
            this.btnToLeft.Text = "<";
            this.btnToLeft.UseVisualStyleBackColor = true;
            this.btnToLeft.Click += new System.EventHandler(this.btnToLeft_Click);
            // 
            // tvwSelectedElements
            // 
            this.tvwSelectedElements.CheckBoxes = true;
            this.tvwSelectedElements.Location = new System.Drawing.Point(462, 93);
            this.tvwSelectedElements.Name = "tvwSelectedElements";
            this.tvwSelectedElements.Size = new System.Drawing.Size(368, 371);
            this.tvwSelectedElements.TabIndex = 27;
            // 
            // btnPaste
            // 
            this.btnPaste.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnPaste.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPaste.BaseColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnPaste.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnPaste.DownBack = null;
            this.btnPaste.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.btnPaste.ForeColor = System.Drawing.Color.White;
            this.btnPaste.InheritColor = false;
            this.btnPaste.Location = new System.Drawing.Point(728, 486);
            this.btnPaste.MouseBack = null;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.NormlBack = null;
            this.btnPaste.Size = new System.Drawing.Size(102, 27);
            this.btnPaste.TabIndex = 28;
            this.btnPaste.Text = "粘贴";
            this.btnPaste.UseVisualStyleBackColor = false;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // rdoHorizontalPaste
            // 
            this.rdoHorizontalPaste.AutoSize = true;
            this.rdoHorizontalPaste.Checked = true;
            this.rdoHorizontalPaste.Location = new System.Drawing.Point(38, 488);
            this.rdoHorizontalPaste.MaxRadius = 8;
            this.rdoHorizontalPaste.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoHorizontalPaste.MinRadius = 4;
            this.rdoHorizontalPaste.Name = "rdoHorizontalPaste";
            this.rdoHorizontalPaste.Size = new System.Drawing.Size(81, 22);
            this.rdoHorizontalPaste.TabIndex = 29;
            this.rdoHorizontalPaste.TabStop = true;
            this.rdoHorizontalPaste.Text = "水平粘贴";
            this.rdoHorizontalPaste.UseVisualStyleBackColor = true;
            // 
            // rdoVerticalPaste
            // 
            this.rdoVerticalPaste.AutoSize = true;
            this.rdoVerticalPaste.Location = new System.Drawing.Point(125, 488);
            this.rdoVerticalPaste.MaxRadius = 8;
            this.rdoVerticalPaste.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoVerticalPaste.MinRadius = 4;
            this.rdoVerticalPaste.Name = "rdoVerticalPaste";
            this.rdoVerticalPaste.Size = new System.Drawing.Size(81, 22);
            this.rdoVerticalPaste.TabIndex = 30;
            this.rdoVerticalPaste.Text = "垂直粘贴";
            this.rdoVerticalPaste.UseVisualStyleBackColor = true;
            // 
            // FrmPasteElements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 540);
            this.Controls.Add(this.rdoHorizontalPaste);
            this.Controls.Add(this.rdoVerticalPaste);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.tvwSelectedElements);
            this.Controls.Add(this.btnToLeft);
            this.Controls.Add(this.btnToRight);
            this.Controls.Add(this.tvwElements);
            this.Controls.Add(this.cbxCubes);
            this.Controls.Add(this.label15);
            this.Name = "FrmPasteElements";
            this.Text = "粘贴元素";
            this.Load += new System.EventHandler(this.FrmPasteElements_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label15;
        private TX.Framework.WindowUI.Controls.TXComboBox cbxCubes;
        private System.Windows.Forms.TreeView tvwElements;
        private TX.Framework.WindowUI.Controls.TXButton btnToRight;
        private TX.Framework.WindowUI.Controls.TXButton btnToLeft;
        private System.Windows.Forms.TreeView tvwSelectedElements;
        private CCWin.SkinControl.SkinButton btnPaste;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoHorizontalPaste;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoVerticalPaste;
    }
}
