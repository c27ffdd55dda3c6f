namespace TalneTor.Forms
{
    partial class FrmPasteSubset
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txTabControl1 = new TX.Framework.WindowUI.Controls.TXTabControl();
            this.tpgGeneral = new System.Windows.Forms.TabPage();
            this.cbxCubes = new TX.Framework.WindowUI.Controls.TXComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txRadioButton1 = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.txRadioButton3 = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.txRadioButton2 = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.rdoPlane = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.rdoGraded = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.chkShowLower = new TX.Framework.WindowUI.Controls.TXCheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.cbxProperties2 = new TX.Framework.WindowUI.Controls.TXComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxProperties1 = new TX.Framework.WindowUI.Controls.TXComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxDimensions = new TX.Framework.WindowUI.Controls.TXComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpgGraded = new System.Windows.Forms.TabPage();
            this.cbxLevelElements = new CCWin.SkinControl.SkinComboBox();
            this.numEndLevel = new System.Windows.Forms.NumericUpDown();
            this.numStartLevel = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txCheckBox1 = new TX.Framework.WindowUI.Controls.TXCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdoLevelToTop = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.rdoLevelToBottom = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.txRadioButton4 = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.chkActiveLevelFilter = new TX.Framework.WindowUI.Controls.TXCheckBox();
            this.tpgSort = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rdoDesc = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.rdoAsc = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdoSortByIndex = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.rdoSortByValue = new TX.Framework.WindowUI.Controls.TXRadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tvwPreview = new System.Windows.Forms.TreeView();
            this.btnPaste = new CCWin.SkinControl.SkinButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkActiveElementValueFilter = new TX.Framework.WindowUI.Controls.TXCheckBox();
            this.tbxElementValue = new TX.Framework.WindowUI.Controls.TXTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txTabControl1.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpgGraded.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLevel)).BeginInit();
            this.panel3.SuspendLayout();
            this.tpgSort.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txTabControl1
            // 
            this.txTabControl1.BaseTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(250)))));
            this.txTabControl1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.txTabControl1.CaptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txTabControl1.CheckedTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txTabControl1.Controls.Add(this.tpgGeneral);
            this.txTabControl1.Controls.Add(this.tpgGraded);
            this.txTabControl1.Controls.Add(this.tpgSort);
            this.txTabControl1.Controls.Add(this.tabPage1);
            this.txTabControl1.HeightLightTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txTabControl1.Location = new System.Drawing.Point(16, 31);
            this.txTabControl1.Name = "txTabControl1";
            this.txTabControl1.SelectedIndex = 0;
            this.txTabControl1.Size = new System.Drawing.Size(460, 433);
            this.txTabControl1.TabCornerRadius = 3;
            this.txTabControl1.TabIndex = 0;
            // 
            // tpgGeneral
            // 
            this.tpgGeneral.Controls.Add(this.cbxCubes);
            this.tpgGeneral.Controls.Add(this.label15);
            this.tpgGeneral.Controls.Add(this.panel2);
            this.tpgGeneral.Controls.Add(this.panel1);
            this.tpgGeneral.Controls.Add(this.label5);
            this.tpgGeneral.Controls.Add(this.lblLine1);
            this.tpgGeneral.Controls.Add(this.cbxProperties2);
            this.tpgGeneral.Controls.Add(this.label3);
            this.tpgGeneral.Controls.Add(this.cbxProperties1);
            this.tpgGeneral.Controls.Add(this.label4);
            this.tpgGeneral.Controls.Add(this.cbxDimensions);
            this.tpgGeneral.Controls.Add(this.label2);
            this.tpgGeneral.Location = new System.Drawing.Point(4, 29);
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGeneral.Size = new System.Drawing.Size(452, 400);
            this.tpgGeneral.TabIndex = 0;
            this.tpgGeneral.Text = "通常";
            this.tpgGeneral.UseVisualStyleBackColor = true;
            // 
            // cbxCubes
            // 
            this.cbxCubes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCubes.FormattingEnabled = true;
            this.cbxCubes.Location = new System.Drawing.Point(32, 69);
            this.cbxCubes.Name = "cbxCubes";
            this.cbxCubes.Size = new System.Drawing.Size(174, 20);
            this.cbxCubes.TabIndex = 22;
            this.cbxCubes.SelectedIndexChanged += new System.EventHandler(this.cbxCubes_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label15.Location = new System.Drawing.Point(30, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 21;
            this.label15.Text = "选择立方体";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txRadioButton1);
            this.panel2.Controls.Add(this.txRadioButton3);
            this.panel2.Controls.Add(this.txRadioButton2);
            this.panel2.Location = new System.Drawing.Point(245, 198);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(174, 150);
            this.panel2.TabIndex = 20;
            this.panel2.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new System.Drawing.Point(14, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "层次枚举";
            // 
            // txRadioButton1
            // 
            this.txRadioButton1.AutoSize = true;
            this.txRadioButton1.Checked = true;
            this.txRadioButton1.Location = new System.Drawing.Point(16, 48);
            this.txRadioButton1.MaxRadius = 8;
            this.txRadioButton1.MinimumSize = new System.Drawing.Size(22, 22);
            this.txRadioButton1.MinRadius = 4;
            this.txRadioButton1.Name = "txRadioButton1";
            this.txRadioButton1.Size = new System.Drawing.Size(47, 22);
            this.txRadioButton1.TabIndex = 16;
            this.txRadioButton1.TabStop = true;
            this.txRadioButton1.Text = "平面";
            this.txRadioButton1.UseVisualStyleBackColor = true;
            // 
            // txRadioButton3
            // 
            this.txRadioButton3.AutoSize = true;
            this.txRadioButton3.Location = new System.Drawing.Point(16, 104);
            this.txRadioButton3.MaxRadius = 8;
            this.txRadioButton3.MinimumSize = new System.Drawing.Size(22, 22);
            this.txRadioButton3.MinRadius = 4;
            this.txRadioButton3.Name = "txRadioButton3";
            this.txRadioButton3.Size = new System.Drawing.Size(47, 22);
            this.txRadioButton3.TabIndex = 18;
            this.txRadioButton3.Text = "平面";
            this.txRadioButton3.UseVisualStyleBackColor = true;
            // 
            // txRadioButton2
            // 
            this.txRadioButton2.AutoSize = true;
            this.txRadioButton2.Location = new System.Drawing.Point(16, 76);
            this.txRadioButton2.MaxRadius = 8;
            this.txRadioButton2.MinimumSize = new System.Drawing.Size(22, 22);
            this.txRadioButton2.MinRadius = 4;
            this.txRadioButton2.Name = "txRadioButton2";
            this.txRadioButton2.Size = new System.Drawing.Size(47, 22);
            this.txRadioButton2.TabIndex = 17;
            this.txRadioButton2.Text = "平面";
            this.txRadioButton2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.rdoPlane);
            this.panel1.Controls.Add(this.rdoGraded);
            this.panel1.Controls.Add(this.chkShowLower);
            this.panel1.Location = new System.Drawing.Point(32, 199);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(162, 150);
            this.panel1.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label8.Location = new System.Drawing.Point(28, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "布局选项";
            // 
            // rdoPlane
            // 
            this.rdoPlane.AutoSize = true;
            this.rdoPlane.Checked = true;
            this.rdoPlane.Location = new System.Drawing.Point(30, 48);
            this.rdoPlane.MaxRadius = 8;
            this.rdoPlane.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoPlane.MinRadius = 4;
            this.rdoPlane.Name = "rdoPlane";
            this.rdoPlane.Size = new System.Drawing.Size(47, 22);
            this.rdoPlane.TabIndex = 13;
            this.rdoPlane.TabStop = true;
            this.rdoPlane.Text = "平面";
            this.rdoPlane.UseVisualStyleBackColor = true;
            this.rdoPlane.CheckedChanged += new System.EventHandler(this.rdoPlane_CheckedChanged);
            // 
            // rdoGraded
            // 
            this.rdoGraded.AutoSize = true;
            this.rdoGraded.Location = new System.Drawing.Point(30, 76);
            this.rdoGraded.MaxRadius = 8;
            this.rdoGraded.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoGraded.MinRadius = 4;
            this.rdoGraded.Name = "rdoGraded";
            this.rdoGraded.Size = new System.Drawing.Size(47, 22);
            this.rdoGraded.TabIndex = 14;
            this.rdoGraded.Text = "层级";
            this.rdoGraded.UseVisualStyleBackColor = true;
            this.rdoGraded.CheckedChanged += new System.EventHandler(this.rdoGraded_CheckedChanged);
            // 
            // chkShowLower
            // 
            this.chkShowLower.AutoSize = true;
            this.chkShowLower.Checked = true;
            this.chkShowLower.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowLower.Location = new System.Drawing.Point(30, 104);
            this.chkShowLower.MinimumSize = new System.Drawing.Size(20, 20);
            this.chkShowLower.Name = "chkShowLower";
            this.chkShowLower.Size = new System.Drawing.Size(72, 20);
            this.chkShowLower.TabIndex = 15;
            this.chkShowLower.Text = "显示下级";
            this.chkShowLower.UseVisualStyleBackColor = true;
            this.chkShowLower.CheckedChanged += new System.EventHandler(this.chkShowLower_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label5.Location = new System.Drawing.Point(30, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "服务器";
            // 
            // lblLine1
            // 
            this.lblLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLine1.Location = new System.Drawing.Point(32, 162);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(392, 1);
            this.lblLine1.TabIndex = 8;
            // 
            // cbxProperties2
            // 
            this.cbxProperties2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProperties2.FormattingEnabled = true;
            this.cbxProperties2.Location = new System.Drawing.Point(229, 162);
            this.cbxProperties2.Name = "cbxProperties2";
            this.cbxProperties2.Size = new System.Drawing.Size(174, 20);
            this.cbxProperties2.TabIndex = 7;
            this.cbxProperties2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(219, 163);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "选择第二个别名";
            this.label3.Visible = false;
            // 
            // cbxProperties1
            // 
            this.cbxProperties1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProperties1.FormattingEnabled = true;
            this.cbxProperties1.Location = new System.Drawing.Point(202, 160);
            this.cbxProperties1.Name = "cbxProperties1";
            this.cbxProperties1.Size = new System.Drawing.Size(174, 20);
            this.cbxProperties1.TabIndex = 5;
            this.cbxProperties1.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label4.Location = new System.Drawing.Point(227, 170);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "选择第一个别名";
            this.label4.Visible = false;
            // 
            // cbxDimensions
            // 
            this.cbxDimensions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDimensions.FormattingEnabled = true;
            this.cbxDimensions.Location = new System.Drawing.Point(32, 121);
            this.cbxDimensions.Name = "cbxDimensions";
            this.cbxDimensions.Size = new System.Drawing.Size(174, 20);
            this.cbxDimensions.TabIndex = 3;
            this.cbxDimensions.SelectedIndexChanged += new System.EventHandler(this.cbxDimensions_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(30, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "选择维度";
            // 
            // tpgGraded
            // 
            this.tpgGraded.BackColor = System.Drawing.Color.White;
            this.tpgGraded.Controls.Add(this.cbxLevelElements);
            this.tpgGraded.Controls.Add(this.numEndLevel);
            this.tpgGraded.Controls.Add(this.numStartLevel);
            this.tpgGraded.Controls.Add(this.label13);
            this.tpgGraded.Controls.Add(this.label12);
            this.tpgGraded.Controls.Add(this.label11);
            this.tpgGraded.Controls.Add(this.label10);
            this.tpgGraded.Controls.Add(this.txCheckBox1);
            this.tpgGraded.Controls.Add(this.panel3);
            this.tpgGraded.Controls.Add(this.txRadioButton4);
            this.tpgGraded.Controls.Add(this.label9);
            this.tpgGraded.Controls.Add(this.chkActiveLevelFilter);
            this.tpgGraded.Location = new System.Drawing.Point(4, 29);
            this.tpgGraded.Name = "tpgGraded";
            this.tpgGraded.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGraded.Size = new System.Drawing.Size(452, 400);
            this.tpgGraded.TabIndex = 1;
            this.tpgGraded.Text = "层级";
            // 
            // cbxLevelElements
            // 
            this.cbxLevelElements.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLevelElements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLevelElements.FormattingEnabled = true;
            this.cbxLevelElements.Location = new System.Drawing.Point(37, 85);
            this.cbxLevelElements.Name = "cbxLevelElements";
            this.cbxLevelElements.Size = new System.Drawing.Size(287, 22);
            this.cbxLevelElements.TabIndex = 29;
            this.cbxLevelElements.WaterText = "";
            this.cbxLevelElements.SelectedValueChanged += new System.EventHandler(this.cbxLevelElements_SelectedValueChanged);
            // 
            // numEndLevel
            // 
            this.numEndLevel.Location = new System.Drawing.Point(292, 203);
            this.numEndLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEndLevel.Name = "numEndLevel";
            this.numEndLevel.Size = new System.Drawing.Size(38, 21);
            this.numEndLevel.TabIndex = 27;
            this.numEndLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEndLevel.Visible = false;
            // 
            // numStartLevel
            // 
            this.numStartLevel.Location = new System.Drawing.Point(292, 163);
            this.numStartLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartLevel.Name = "numStartLevel";
            this.numStartLevel.Size = new System.Drawing.Size(38, 21);
            this.numStartLevel.TabIndex = 26;
            this.numStartLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartLevel.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label13.Location = new System.Drawing.Point(347, 205);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 25;
            this.label13.Text = "缩进枚举";
            this.label13.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label12.Location = new System.Drawing.Point(220, 205);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 24;
            this.label12.Text = "结束层次";
            this.label12.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label11.Location = new System.Drawing.Point(347, 165);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 23;
            this.label11.Text = "缩进枚举";
            this.label11.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label10.Location = new System.Drawing.Point(220, 165);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "开始层次";
            this.label10.Visible = false;
            // 
            // txCheckBox1
            // 
            this.txCheckBox1.AutoSize = true;
            this.txCheckBox1.Location = new System.Drawing.Point(222, 124);
            this.txCheckBox1.MinimumSize = new System.Drawing.Size(20, 20);
            this.txCheckBox1.Name = "txCheckBox1";
            this.txCheckBox1.Size = new System.Drawing.Size(108, 20);
            this.txCheckBox1.TabIndex = 21;
            this.txCheckBox1.Text = "按层次过滤元素";
            this.txCheckBox1.UseVisualStyleBackColor = true;
            this.txCheckBox1.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdoLevelToTop);
            this.panel3.Controls.Add(this.rdoLevelToBottom);
            this.panel3.Location = new System.Drawing.Point(37, 124);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(106, 76);
            this.panel3.TabIndex = 20;
            // 
            // rdoLevelToTop
            // 
            this.rdoLevelToTop.AutoSize = true;
            this.rdoLevelToTop.Checked = true;
            this.rdoLevelToTop.Location = new System.Drawing.Point(17, 12);
            this.rdoLevelToTop.MaxRadius = 8;
            this.rdoLevelToTop.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoLevelToTop.MinRadius = 4;
            this.rdoLevelToTop.Name = "rdoLevelToTop";
            this.rdoLevelToTop.Size = new System.Drawing.Size(47, 22);
            this.rdoLevelToTop.TabIndex = 13;
            this.rdoLevelToTop.TabStop = true;
            this.rdoLevelToTop.Text = "以上";
            this.rdoLevelToTop.UseVisualStyleBackColor = true;
            this.rdoLevelToTop.CheckedChanged += new System.EventHandler(this.rdoLevelToTop_CheckedChanged);
            // 
            // rdoLevelToBottom
            // 
            this.rdoLevelToBottom.AutoSize = true;
            this.rdoLevelToBottom.Location = new System.Drawing.Point(17, 45);
            this.rdoLevelToBottom.MaxRadius = 8;
            this.rdoLevelToBottom.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoLevelToBottom.MinRadius = 4;
            this.rdoLevelToBottom.Name = "rdoLevelToBottom";
            this.rdoLevelToBottom.Size = new System.Drawing.Size(47, 22);
            this.rdoLevelToBottom.TabIndex = 14;
            this.rdoLevelToBottom.Text = "以下";
            this.rdoLevelToBottom.UseVisualStyleBackColor = true;
            this.rdoLevelToBottom.CheckedChanged += new System.EventHandler(this.rdoLevelToBottom_CheckedChanged);
            // 
            // txRadioButton4
            // 
            this.txRadioButton4.AutoSize = true;
            this.txRadioButton4.Checked = true;
            this.txRadioButton4.Location = new System.Drawing.Point(35, 52);
            this.txRadioButton4.MaxRadius = 8;
            this.txRadioButton4.MinimumSize = new System.Drawing.Size(22, 22);
            this.txRadioButton4.MinRadius = 4;
            this.txRadioButton4.Name = "txRadioButton4";
            this.txRadioButton4.Size = new System.Drawing.Size(95, 22);
            this.txRadioButton4.TabIndex = 18;
            this.txRadioButton4.TabStop = true;
            this.txRadioButton4.Text = "层级过滤元素";
            this.txRadioButton4.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label9.Location = new System.Drawing.Point(33, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "层级";
            // 
            // chkActiveLevelFilter
            // 
            this.chkActiveLevelFilter.AutoSize = true;
            this.chkActiveLevelFilter.Location = new System.Drawing.Point(347, 18);
            this.chkActiveLevelFilter.MinimumSize = new System.Drawing.Size(20, 20);
            this.chkActiveLevelFilter.Name = "chkActiveLevelFilter";
            this.chkActiveLevelFilter.Size = new System.Drawing.Size(84, 20);
            this.chkActiveLevelFilter.TabIndex = 16;
            this.chkActiveLevelFilter.Text = "激活过滤器";
            this.chkActiveLevelFilter.UseVisualStyleBackColor = true;
            this.chkActiveLevelFilter.CheckedChanged += new System.EventHandler(this.chkActiveLevelFilter_CheckedChanged);
            // 
            // tpgSort
            // 
            this.tpgSort.Controls.Add(this.label6);
            this.tpgSort.Controls.Add(this.chkActiveElementValueFilter);
            this.tpgSort.Controls.Add(this.tbxElementValue);
            this.tpgSort.Location = new System.Drawing.Point(4, 29);
            this.tpgSort.Name = "tpgSort";
            this.tpgSort.Padding = new System.Windows.Forms.Padding(3);
            this.tpgSort.Size = new System.Drawing.Size(452, 400);
            this.tpgSort.TabIndex = 2;
            this.tpgSort.Text = "值筛选";
            this.tpgSort.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(246, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "排序行为";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rdoDesc);
            this.panel5.Controls.Add(this.rdoAsc);
            this.panel5.Location = new System.Drawing.Point(248, 51);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(106, 90);
            this.panel5.TabIndex = 22;
            // 
            // rdoDesc
            // 
            this.rdoDesc.AutoSize = true;
            this.rdoDesc.Location = new System.Drawing.Point(17, 54);
            this.rdoDesc.MaxRadius = 8;
            this.rdoDesc.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoDesc.MinRadius = 4;
            this.rdoDesc.Name = "rdoDesc";
            this.rdoDesc.Size = new System.Drawing.Size(47, 22);
            this.rdoDesc.TabIndex = 14;
            this.rdoDesc.Text = "降序";
            this.rdoDesc.UseVisualStyleBackColor = true;
            this.rdoDesc.CheckedChanged += new System.EventHandler(this.rdoSort);
            // 
            // rdoAsc
            // 
            this.rdoAsc.AutoSize = true;
            this.rdoAsc.Checked = true;
            this.rdoAsc.Location = new System.Drawing.Point(17, 12);
            this.rdoAsc.MaxRadius = 8;
            this.rdoAsc.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoAsc.MinRadius = 4;
            this.rdoAsc.Name = "rdoAsc";
            this.rdoAsc.Size = new System.Drawing.Size(47, 22);
            this.rdoAsc.TabIndex = 13;
            this.rdoAsc.TabStop = true;
            this.rdoAsc.Text = "升序";
            this.rdoAsc.UseVisualStyleBackColor = true;
            this.rdoAsc.CheckedChanged += new System.EventHandler(this.rdoSort);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdoSortByIndex);
            this.panel4.Controls.Add(this.rdoSortByValue);
            this.panel4.Location = new System.Drawing.Point(71, 51);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(106, 90);
            this.panel4.TabIndex = 21;
            // 
            // rdoSortByIndex
            // 
            this.rdoSortByIndex.AutoSize = true;
            this.rdoSortByIndex.Location = new System.Drawing.Point(17, 54);
            this.rdoSortByIndex.MaxRadius = 8;
            this.rdoSortByIndex.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoSortByIndex.MinRadius = 4;
            this.rdoSortByIndex.Name = "rdoSortByIndex";
            this.rdoSortByIndex.Size = new System.Drawing.Size(71, 22);
            this.rdoSortByIndex.TabIndex = 14;
            this.rdoSortByIndex.Text = "元素顺序";
            this.rdoSortByIndex.UseVisualStyleBackColor = true;
            this.rdoSortByIndex.CheckedChanged += new System.EventHandler(this.rdoSort);
            // 
            // rdoSortByValue
            // 
            this.rdoSortByValue.AutoSize = true;
            this.rdoSortByValue.Checked = true;
            this.rdoSortByValue.Location = new System.Drawing.Point(17, 12);
            this.rdoSortByValue.MaxRadius = 8;
            this.rdoSortByValue.MinimumSize = new System.Drawing.Size(22, 22);
            this.rdoSortByValue.MinRadius = 4;
            this.rdoSortByValue.Name = "rdoSortByValue";
            this.rdoSortByValue.Size = new System.Drawing.Size(59, 22);
            this.rdoSortByValue.TabIndex = 13;
            this.rdoSortByValue.TabStop = true;
            this.rdoSortByValue.Text = "元素值";
            this.rdoSortByValue.UseVisualStyleBackColor = true;
            this.rdoSortByValue.CheckedChanged += new System.EventHandler(this.rdoSort);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label14.Location = new System.Drawing.Point(69, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 18;
            this.label14.Text = "排序方式";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvwPreview);
            this.groupBox1.Location = new System.Drawing.Point(495, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(255, 433);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "预览";
            // 
            // tvwPreview
            // 
            this.tvwPreview.Location = new System.Drawing.Point(16, 22);
            this.tvwPreview.Name = "tvwPreview";
            this.tvwPreview.Size = new System.Drawing.Size(224, 405);
            this.tvwPreview.TabIndex = 0;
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
            this.btnPaste.Location = new System.Drawing.Point(648, 484);
            this.btnPaste.MouseBack = null;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.NormlBack = null;
            this.btnPaste.Size = new System.Drawing.Size(102, 27);
            this.btnPaste.TabIndex = 15;
            this.btnPaste.Text = "粘贴";
            this.btnPaste.UseVisualStyleBackColor = false;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.panel5);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(452, 400);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "排序";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkActiveElementValueFilter
            // 
            this.chkActiveElementValueFilter.AutoSize = true;
            this.chkActiveElementValueFilter.Location = new System.Drawing.Point(386, 18);
            this.chkActiveElementValueFilter.MinimumSize = new System.Drawing.Size(20, 20);
            this.chkActiveElementValueFilter.Name = "chkActiveElementValueFilter";
            this.chkActiveElementValueFilter.Size = new System.Drawing.Size(48, 20);
            this.chkActiveElementValueFilter.TabIndex = 27;
            this.chkActiveElementValueFilter.Text = "激活";
            this.chkActiveElementValueFilter.UseVisualStyleBackColor = true;
            this.chkActiveElementValueFilter.CheckedChanged += new System.EventHandler(this.chkActiveElementValueFilter_CheckedChanged);
            // 
            // tbxElementValue
            // 
            this.tbxElementValue.BackColor = System.Drawing.Color.Transparent;
            this.tbxElementValue.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.tbxElementValue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxElementValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxElementValue.HeightLightBolorColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(67)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.tbxElementValue.Image = null;
            this.tbxElementValue.ImageSize = new System.Drawing.Size(0, 0);
            this.tbxElementValue.Location = new System.Drawing.Point(38, 48);
            this.tbxElementValue.Name = "tbxElementValue";
            this.tbxElementValue.Padding = new System.Windows.Forms.Padding(2);
            this.tbxElementValue.PasswordChar = '\0';
            this.tbxElementValue.Required = false;
            this.tbxElementValue.Size = new System.Drawing.Size(180, 20);
            this.tbxElementValue.TabIndex = 26;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label6.Location = new System.Drawing.Point(42, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 25;
            this.label6.Text = "元素值筛选";
            // 
            // FrmPasteSubset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(769, 541);
            this.CloseBoxSize = new System.Drawing.Size(16, 16);
            this.CloseDownBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseMouseBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseNormlBack = global::TalneTor.Properties.Resources.close__5_1;
            this.ControlBoxOffset = new System.Drawing.Point(10, 8);
            this.ControlBoxSpace = 8;
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txTabControl1);
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(16, 16);
            this.MiniDownBack = global::TalneTor.Properties.Resources.m;
            this.MiniMouseBack = global::TalneTor.Properties.Resources.m;
            this.MiniNormlBack = global::TalneTor.Properties.Resources.m;
            this.MiniSize = new System.Drawing.Size(16, 16);
            this.Name = "FrmPasteSubset";
            this.Text = "粘贴子集";
            this.Load += new System.EventHandler(this.FrmPasteSubset_Load);
            this.txTabControl1.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.tpgGeneral.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tpgGraded.ResumeLayout(false);
            this.tpgGraded.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartLevel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tpgSort.ResumeLayout(false);
            this.tpgSort.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Entity.TableViewInfo selectTableView;
        private TX.Framework.WindowUI.Controls.TXTabControl txTabControl1;
        private System.Windows.Forms.TabPage tpgGeneral;
        private System.Windows.Forms.TabPage tpgGraded;
        private System.Windows.Forms.Label lblLine1;
        private TX.Framework.WindowUI.Controls.TXComboBox cbxProperties2;
        private System.Windows.Forms.Label label3;
        private TX.Framework.WindowUI.Controls.TXComboBox cbxProperties1;
        private System.Windows.Forms.Label label4;
        private TX.Framework.WindowUI.Controls.TXComboBox cbxDimensions;
        private System.Windows.Forms.Label label2;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoGraded;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoPlane;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private TX.Framework.WindowUI.Controls.TXCheckBox chkShowLower;
        private System.Windows.Forms.Panel panel2;
        private TX.Framework.WindowUI.Controls.TXRadioButton txRadioButton1;
        private TX.Framework.WindowUI.Controls.TXRadioButton txRadioButton3;
        private TX.Framework.WindowUI.Controls.TXRadioButton txRadioButton2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tvwPreview;
        private System.Windows.Forms.Panel panel3;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoLevelToTop;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoLevelToBottom;
        private TX.Framework.WindowUI.Controls.TXRadioButton txRadioButton4;
        private System.Windows.Forms.Label label9;
        private TX.Framework.WindowUI.Controls.TXCheckBox chkActiveLevelFilter;
        private TX.Framework.WindowUI.Controls.TXCheckBox txCheckBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numEndLevel;
        private System.Windows.Forms.NumericUpDown numStartLevel;
        private System.Windows.Forms.TabPage tpgSort;
        private System.Windows.Forms.Panel panel4;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoSortByValue;
        private System.Windows.Forms.Label label14;
        private CCWin.SkinControl.SkinComboBox cbxLevelElements;
        private CCWin.SkinControl.SkinButton btnPaste;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoSortByIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoDesc;
        private TX.Framework.WindowUI.Controls.TXRadioButton rdoAsc;
        private TX.Framework.WindowUI.Controls.TXComboBox cbxCubes;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage tabPage1;
        private TX.Framework.WindowUI.Controls.TXCheckBox chkActiveElementValueFilter;
        private TX.Framework.WindowUI.Controls.TXTextBox tbxElementValue;
        private System.Windows.Forms.Label label6;
    }
}
