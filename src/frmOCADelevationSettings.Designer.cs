namespace LaserScanning
{
    partial class frmOCADelevationSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbOCADElevation = new System.Windows.Forms.GroupBox();
            this.txbLaserDataEquidistance = new System.Windows.Forms.TextBox();
            this.lblLaserDataEquidistance = new System.Windows.Forms.Label();
            this.cmbMainCurveEquidistance = new System.Windows.Forms.ComboBox();
            this.lblMainCurveEquidistance = new System.Windows.Forms.Label();
            this.cmbMainCurveCode = new System.Windows.Forms.ComboBox();
            this.lblMainCurveCode = new System.Windows.Forms.Label();
            this.grbHelpCurves = new System.Windows.Forms.GroupBox();
            this.cmbHelpCurveCode1 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve1 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode2 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve2 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode3 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve3 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode4 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve4 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode5 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve5 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode6 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve6 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode7 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve7 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode8 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve8 = new System.Windows.Forms.Label();
            this.cmbHelpCurveCode9 = new System.Windows.Forms.ComboBox();
            this.lblHelpCurve9 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbOCADElevation.SuspendLayout();
            this.grbHelpCurves.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbOCADElevation
            // 
            this.grbOCADElevation.Controls.Add(this.txbLaserDataEquidistance);
            this.grbOCADElevation.Controls.Add(this.lblLaserDataEquidistance);
            this.grbOCADElevation.Controls.Add(this.cmbMainCurveEquidistance);
            this.grbOCADElevation.Controls.Add(this.lblMainCurveEquidistance);
            this.grbOCADElevation.Controls.Add(this.cmbMainCurveCode);
            this.grbOCADElevation.Controls.Add(this.lblMainCurveCode);
            this.grbOCADElevation.Location = new System.Drawing.Point(12, 12);
            this.grbOCADElevation.Name = "grbOCADElevation";
            this.grbOCADElevation.Size = new System.Drawing.Size(276, 100);
            this.grbOCADElevation.TabIndex = 1;
            this.grbOCADElevation.TabStop = false;
            this.grbOCADElevation.Text = "Höjdkurvor";
            // 
            // txbLaserDataEquidistance
            // 
            this.txbLaserDataEquidistance.Location = new System.Drawing.Point(180, 18);
            this.txbLaserDataEquidistance.Name = "txbLaserDataEquidistance";
            this.txbLaserDataEquidistance.ReadOnly = true;
            this.txbLaserDataEquidistance.Size = new System.Drawing.Size(80, 20);
            this.txbLaserDataEquidistance.TabIndex = 2;
            // 
            // lblLaserDataEquidistance
            // 
            this.lblLaserDataEquidistance.AutoSize = true;
            this.lblLaserDataEquidistance.Location = new System.Drawing.Point(8, 21);
            this.lblLaserDataEquidistance.Name = "lblLaserDataEquidistance";
            this.lblLaserDataEquidistance.Size = new System.Drawing.Size(150, 13);
            this.lblLaserDataEquidistance.TabIndex = 3;
            this.lblLaserDataEquidistance.Text = "Ekvidistans laserdata (m):";
            // 
            // cmbMainCurveEquidistance
            // 
            this.cmbMainCurveEquidistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMainCurveEquidistance.FormattingEnabled = true;
            this.cmbMainCurveEquidistance.Location = new System.Drawing.Point(180, 44);
            this.cmbMainCurveEquidistance.Name = "cmbMainCurveEquidistance";
            this.cmbMainCurveEquidistance.Size = new System.Drawing.Size(80, 21);
            this.cmbMainCurveEquidistance.TabIndex = 4;
            this.cmbMainCurveEquidistance.SelectedIndexChanged += new System.EventHandler(this.cmbMainCurveEquidistance_SelectedIndexChanged);
            // 
            // lblMainCurveEquidistance
            // 
            this.lblMainCurveEquidistance.AutoSize = true;
            this.lblMainCurveEquidistance.Location = new System.Drawing.Point(8, 47);
            this.lblMainCurveEquidistance.Name = "lblMainCurveEquidistance";
            this.lblMainCurveEquidistance.Size = new System.Drawing.Size(150, 13);
            this.lblMainCurveEquidistance.TabIndex = 5;
            this.lblMainCurveEquidistance.Text = "Ekvidistans stödkurvor (m):";
            // 
            // cmbMainCurveCode
            // 
            this.cmbMainCurveCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMainCurveCode.FormattingEnabled = true;
            this.cmbMainCurveCode.Location = new System.Drawing.Point(180, 70);
            this.cmbMainCurveCode.Name = "cmbMainCurveCode";
            this.cmbMainCurveCode.Size = new System.Drawing.Size(80, 21);
            this.cmbMainCurveCode.TabIndex = 6;
            // 
            // lblMainCurveCode
            // 
            this.lblMainCurveCode.AutoSize = true;
            this.lblMainCurveCode.Location = new System.Drawing.Point(8, 73);
            this.lblMainCurveCode.Name = "lblMainCurveCode";
            this.lblMainCurveCode.Size = new System.Drawing.Size(100, 13);
            this.lblMainCurveCode.TabIndex = 7;
            this.lblMainCurveCode.Text = "Symbol stödkurva:";
            // 
            // grbHelpCurves
            // 
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode1);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve1);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode2);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve2);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode3);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve3);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode4);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve4);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode5);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve5);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode6);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve6);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode7);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve7);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode8);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve8);
            this.grbHelpCurves.Controls.Add(this.cmbHelpCurveCode9);
            this.grbHelpCurves.Controls.Add(this.lblHelpCurve9);
            this.grbHelpCurves.Location = new System.Drawing.Point(12, 118);
            this.grbHelpCurves.Name = "grbHelpCurves";
            this.grbHelpCurves.Size = new System.Drawing.Size(276, 258);
            this.grbHelpCurves.TabIndex = 8;
            this.grbHelpCurves.TabStop = false;
            this.grbHelpCurves.Text = "Mellanliggande kurvor (höjd över stödkurva)";
            // 
            // cmbHelpCurveCode1
            // 
            this.cmbHelpCurveCode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode1.FormattingEnabled = true;
            this.cmbHelpCurveCode1.Location = new System.Drawing.Point(180, 18);
            this.cmbHelpCurveCode1.Name = "cmbHelpCurveCode1";
            this.cmbHelpCurveCode1.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode1.TabIndex = 9;
            // 
            // lblHelpCurve1
            // 
            this.lblHelpCurve1.AutoSize = true;
            this.lblHelpCurve1.Location = new System.Drawing.Point(8, 21);
            this.lblHelpCurve1.Name = "lblHelpCurve1";
            this.lblHelpCurve1.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve1.TabIndex = 10;
            this.lblHelpCurve1.Text = "+1";
            // 
            // cmbHelpCurveCode2
            // 
            this.cmbHelpCurveCode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode2.FormattingEnabled = true;
            this.cmbHelpCurveCode2.Location = new System.Drawing.Point(180, 44);
            this.cmbHelpCurveCode2.Name = "cmbHelpCurveCode2";
            this.cmbHelpCurveCode2.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode2.TabIndex = 11;
            // 
            // lblHelpCurve2
            // 
            this.lblHelpCurve2.AutoSize = true;
            this.lblHelpCurve2.Location = new System.Drawing.Point(8, 47);
            this.lblHelpCurve2.Name = "lblHelpCurve2";
            this.lblHelpCurve2.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve2.TabIndex = 12;
            this.lblHelpCurve2.Text = "+2";
            // 
            // cmbHelpCurveCode3
            // 
            this.cmbHelpCurveCode3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode3.FormattingEnabled = true;
            this.cmbHelpCurveCode3.Location = new System.Drawing.Point(180, 70);
            this.cmbHelpCurveCode3.Name = "cmbHelpCurveCode3";
            this.cmbHelpCurveCode3.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode3.TabIndex = 13;
            // 
            // lblHelpCurve3
            // 
            this.lblHelpCurve3.AutoSize = true;
            this.lblHelpCurve3.Location = new System.Drawing.Point(8, 73);
            this.lblHelpCurve3.Name = "lblHelpCurve3";
            this.lblHelpCurve3.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve3.TabIndex = 14;
            this.lblHelpCurve3.Text = "+3";
            // 
            // cmbHelpCurveCode4
            // 
            this.cmbHelpCurveCode4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode4.FormattingEnabled = true;
            this.cmbHelpCurveCode4.Location = new System.Drawing.Point(180, 96);
            this.cmbHelpCurveCode4.Name = "cmbHelpCurveCode4";
            this.cmbHelpCurveCode4.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode4.TabIndex = 15;
            // 
            // lblHelpCurve4
            // 
            this.lblHelpCurve4.AutoSize = true;
            this.lblHelpCurve4.Location = new System.Drawing.Point(8, 99);
            this.lblHelpCurve4.Name = "lblHelpCurve4";
            this.lblHelpCurve4.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve4.TabIndex = 16;
            this.lblHelpCurve4.Text = "+4";
            // 
            // cmbHelpCurveCode5
            // 
            this.cmbHelpCurveCode5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode5.FormattingEnabled = true;
            this.cmbHelpCurveCode5.Location = new System.Drawing.Point(180, 122);
            this.cmbHelpCurveCode5.Name = "cmbHelpCurveCode5";
            this.cmbHelpCurveCode5.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode5.TabIndex = 17;
            // 
            // lblHelpCurve5
            // 
            this.lblHelpCurve5.AutoSize = true;
            this.lblHelpCurve5.Location = new System.Drawing.Point(8, 125);
            this.lblHelpCurve5.Name = "lblHelpCurve5";
            this.lblHelpCurve5.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve5.TabIndex = 18;
            this.lblHelpCurve5.Text = "+5";
            // 
            // cmbHelpCurveCode6
            // 
            this.cmbHelpCurveCode6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode6.FormattingEnabled = true;
            this.cmbHelpCurveCode6.Location = new System.Drawing.Point(180, 148);
            this.cmbHelpCurveCode6.Name = "cmbHelpCurveCode6";
            this.cmbHelpCurveCode6.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode6.TabIndex = 19;
            // 
            // lblHelpCurve6
            // 
            this.lblHelpCurve6.AutoSize = true;
            this.lblHelpCurve6.Location = new System.Drawing.Point(8, 151);
            this.lblHelpCurve6.Name = "lblHelpCurve6";
            this.lblHelpCurve6.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve6.TabIndex = 20;
            this.lblHelpCurve6.Text = "+6";
            // 
            // cmbHelpCurveCode7
            // 
            this.cmbHelpCurveCode7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode7.FormattingEnabled = true;
            this.cmbHelpCurveCode7.Location = new System.Drawing.Point(180, 174);
            this.cmbHelpCurveCode7.Name = "cmbHelpCurveCode7";
            this.cmbHelpCurveCode7.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode7.TabIndex = 21;
            // 
            // lblHelpCurve7
            // 
            this.lblHelpCurve7.AutoSize = true;
            this.lblHelpCurve7.Location = new System.Drawing.Point(8, 177);
            this.lblHelpCurve7.Name = "lblHelpCurve7";
            this.lblHelpCurve7.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve7.TabIndex = 22;
            this.lblHelpCurve7.Text = "+7";
            // 
            // cmbHelpCurveCode8
            // 
            this.cmbHelpCurveCode8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode8.FormattingEnabled = true;
            this.cmbHelpCurveCode8.Location = new System.Drawing.Point(180, 200);
            this.cmbHelpCurveCode8.Name = "cmbHelpCurveCode8";
            this.cmbHelpCurveCode8.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode8.TabIndex = 23;
            // 
            // lblHelpCurve8
            // 
            this.lblHelpCurve8.AutoSize = true;
            this.lblHelpCurve8.Location = new System.Drawing.Point(8, 203);
            this.lblHelpCurve8.Name = "lblHelpCurve8";
            this.lblHelpCurve8.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve8.TabIndex = 24;
            this.lblHelpCurve8.Text = "+8";
            // 
            // cmbHelpCurveCode9
            // 
            this.cmbHelpCurveCode9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHelpCurveCode9.FormattingEnabled = true;
            this.cmbHelpCurveCode9.Location = new System.Drawing.Point(180, 226);
            this.cmbHelpCurveCode9.Name = "cmbHelpCurveCode9";
            this.cmbHelpCurveCode9.Size = new System.Drawing.Size(80, 21);
            this.cmbHelpCurveCode9.TabIndex = 25;
            // 
            // lblHelpCurve9
            // 
            this.lblHelpCurve9.AutoSize = true;
            this.lblHelpCurve9.Location = new System.Drawing.Point(8, 229);
            this.lblHelpCurve9.Name = "lblHelpCurve9";
            this.lblHelpCurve9.Size = new System.Drawing.Size(30, 13);
            this.lblHelpCurve9.TabIndex = 26;
            this.lblHelpCurve9.Text = "+9";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(158, 384);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 27;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(226, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmOCADelevationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 414);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbHelpCurves);
            this.Controls.Add(this.grbOCADElevation);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOCADelevationSettings";
            this.Text = "Inställningar OCAD-höjdkurvor";
            this.grbOCADElevation.ResumeLayout(false);
            this.grbOCADElevation.PerformLayout();
            this.grbHelpCurves.ResumeLayout(false);
            this.grbHelpCurves.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbOCADElevation;
        private System.Windows.Forms.TextBox txbLaserDataEquidistance;
        private System.Windows.Forms.Label lblLaserDataEquidistance;
        private System.Windows.Forms.ComboBox cmbMainCurveEquidistance;
        private System.Windows.Forms.Label lblMainCurveEquidistance;
        private System.Windows.Forms.ComboBox cmbMainCurveCode;
        private System.Windows.Forms.Label lblMainCurveCode;
        private System.Windows.Forms.GroupBox grbHelpCurves;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode1;
        private System.Windows.Forms.Label lblHelpCurve1;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode2;
        private System.Windows.Forms.Label lblHelpCurve2;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode3;
        private System.Windows.Forms.Label lblHelpCurve3;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode4;
        private System.Windows.Forms.Label lblHelpCurve4;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode5;
        private System.Windows.Forms.Label lblHelpCurve5;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode6;
        private System.Windows.Forms.Label lblHelpCurve6;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode7;
        private System.Windows.Forms.Label lblHelpCurve7;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode8;
        private System.Windows.Forms.Label lblHelpCurve8;
        private System.Windows.Forms.ComboBox cmbHelpCurveCode9;
        private System.Windows.Forms.Label lblHelpCurve9;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
