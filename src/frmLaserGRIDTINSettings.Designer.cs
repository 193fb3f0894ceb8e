namespace LaserScanning
{
    partial class frmLaserGRIDTINSettings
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
            this.grbType = new System.Windows.Forms.GroupBox();
            this.rbGRID = new System.Windows.Forms.RadioButton();
            this.rbTIN = new System.Windows.Forms.RadioButton();
            this.grbGRID = new System.Windows.Forms.GroupBox();
            this.lblGRIDSize = new System.Windows.Forms.Label();
            this.txbGRIDSize = new System.Windows.Forms.TextBox();
            this.lblComplementDistance = new System.Windows.Forms.Label();
            this.txbComplementDistance = new System.Windows.Forms.TextBox();
            this.lblComplementDirections = new System.Windows.Forms.Label();
            this.txbComplementDirections = new System.Windows.Forms.TextBox();
            this.chkCreateBaseGroundGRID = new System.Windows.Forms.CheckBox();
            this.grbPointClasses = new System.Windows.Forms.GroupBox();
            this.clbPointClasses = new System.Windows.Forms.CheckedListBox();
            this.grbReturnNumbers = new System.Windows.Forms.GroupBox();
            this.chkFirstReturn = new System.Windows.Forms.CheckBox();
            this.chkLastReturn = new System.Windows.Forms.CheckBox();
            this.chkAllReturns = new System.Windows.Forms.CheckBox();
            this.grbLimits = new System.Windows.Forms.GroupBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.txbXMax = new System.Windows.Forms.TextBox();
            this.txbXMin = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.txbYMax = new System.Windows.Forms.TextBox();
            this.txbYMin = new System.Windows.Forms.TextBox();
            this.lblZ = new System.Windows.Forms.Label();
            this.txbZMax = new System.Windows.Forms.TextBox();
            this.txbZMin = new System.Windows.Forms.TextBox();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.txbIntensityMax = new System.Windows.Forms.TextBox();
            this.txbIntensityMin = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbType.SuspendLayout();
            this.grbGRID.SuspendLayout();
            this.grbPointClasses.SuspendLayout();
            this.grbReturnNumbers.SuspendLayout();
            this.grbLimits.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbType
            // 
            this.grbType.Controls.Add(this.rbGRID);
            this.grbType.Controls.Add(this.rbTIN);
            this.grbType.Location = new System.Drawing.Point(12, 12);
            this.grbType.Name = "grbType";
            this.grbType.Size = new System.Drawing.Size(200, 70);
            this.grbType.TabIndex = 0;
            this.grbType.TabStop = false;
            this.grbType.Text = "Typ";
            // 
            // rbGRID
            // 
            this.rbGRID.Location = new System.Drawing.Point(10, 20);
            this.rbGRID.Name = "rbGRID";
            this.rbGRID.Size = new System.Drawing.Size(120, 17);
            this.rbGRID.TabIndex = 0;
            this.rbGRID.Text = "GRID";
            this.rbGRID.CheckedChanged += new System.EventHandler(this.rbGRID_CheckedChanged);
            // 
            // rbTIN
            // 
            this.rbTIN.Location = new System.Drawing.Point(10, 43);
            this.rbTIN.Name = "rbTIN";
            this.rbTIN.Size = new System.Drawing.Size(120, 17);
            this.rbTIN.TabIndex = 1;
            this.rbTIN.Text = "TIN";
            // 
            // grbGRID
            // 
            this.grbGRID.Controls.Add(this.lblGRIDSize);
            this.grbGRID.Controls.Add(this.txbGRIDSize);
            this.grbGRID.Controls.Add(this.lblComplementDistance);
            this.grbGRID.Controls.Add(this.txbComplementDistance);
            this.grbGRID.Controls.Add(this.lblComplementDirections);
            this.grbGRID.Controls.Add(this.txbComplementDirections);
            this.grbGRID.Controls.Add(this.chkCreateBaseGroundGRID);
            this.grbGRID.Location = new System.Drawing.Point(12, 88);
            this.grbGRID.Name = "grbGRID";
            this.grbGRID.Size = new System.Drawing.Size(200, 130);
            this.grbGRID.TabIndex = 1;
            this.grbGRID.TabStop = false;
            this.grbGRID.Text = "GRID";
            // 
            // lblGRIDSize
            // 
            this.lblGRIDSize.AutoSize = true;
            this.lblGRIDSize.Location = new System.Drawing.Point(8, 22);
            this.lblGRIDSize.Name = "lblGRIDSize";
            this.lblGRIDSize.Size = new System.Drawing.Size(130, 13);
            this.lblGRIDSize.TabIndex = 0;
            this.lblGRIDSize.Text = "GRID-storlek (m):";
            // 
            // txbGRIDSize
            // 
            this.txbGRIDSize.Location = new System.Drawing.Point(144, 19);
            this.txbGRIDSize.Name = "txbGRIDSize";
            this.txbGRIDSize.Size = new System.Drawing.Size(46, 20);
            this.txbGRIDSize.TabIndex = 1;
            // 
            // lblComplementDistance
            // 
            this.lblComplementDistance.AutoSize = true;
            this.lblComplementDistance.Location = new System.Drawing.Point(8, 48);
            this.lblComplementDistance.Name = "lblComplementDistance";
            this.lblComplementDistance.Size = new System.Drawing.Size(130, 13);
            this.lblComplementDistance.TabIndex = 2;
            this.lblComplementDistance.Text = "Komplettera inom (celler):";
            // 
            // txbComplementDistance
            // 
            this.txbComplementDistance.Location = new System.Drawing.Point(144, 45);
            this.txbComplementDistance.Name = "txbComplementDistance";
            this.txbComplementDistance.Size = new System.Drawing.Size(46, 20);
            this.txbComplementDistance.TabIndex = 3;
            // 
            // lblComplementDirections
            // 
            this.lblComplementDirections.AutoSize = true;
            this.lblComplementDirections.Location = new System.Drawing.Point(8, 74);
            this.lblComplementDirections.Name = "lblComplementDirections";
            this.lblComplementDirections.Size = new System.Drawing.Size(130, 13);
            this.lblComplementDirections.TabIndex = 4;
            this.lblComplementDirections.Text = "Minsta antal riktningar:";
            // 
            // txbComplementDirections
            // 
            this.txbComplementDirections.Location = new System.Drawing.Point(144, 71);
            this.txbComplementDirections.Name = "txbComplementDirections";
            this.txbComplementDirections.Size = new System.Drawing.Size(46, 20);
            this.txbComplementDirections.TabIndex = 5;
            // 
            // chkCreateBaseGroundGRID
            // 
            this.chkCreateBaseGroundGRID.Location = new System.Drawing.Point(10, 100);
            this.chkCreateBaseGroundGRID.Name = "chkCreateBaseGroundGRID";
            this.chkCreateBaseGroundGRID.Size = new System.Drawing.Size(180, 17);
            this.chkCreateBaseGroundGRID.TabIndex = 6;
            this.chkCreateBaseGroundGRID.Text = "Skapa mark-GRID";
            // 
            // grbPointClasses
            // 
            this.grbPointClasses.Controls.Add(this.clbPointClasses);
            this.grbPointClasses.Location = new System.Drawing.Point(218, 12);
            this.grbPointClasses.Name = "grbPointClasses";
            this.grbPointClasses.Size = new System.Drawing.Size(200, 206);
            this.grbPointClasses.TabIndex = 2;
            this.grbPointClasses.TabStop = false;
            this.grbPointClasses.Text = "Punktklasser";
            // 
            // clbPointClasses
            // 
            this.clbPointClasses.CheckOnClick = true;
            this.clbPointClasses.FormattingEnabled = true;
            this.clbPointClasses.Location = new System.Drawing.Point(8, 19);
            this.clbPointClasses.Name = "clbPointClasses";
            this.clbPointClasses.Size = new System.Drawing.Size(184, 180);
            this.clbPointClasses.TabIndex = 0;
            // 
            // grbReturnNumbers
            // 
            this.grbReturnNumbers.Controls.Add(this.chkFirstReturn);
            this.grbReturnNumbers.Controls.Add(this.chkLastReturn);
            this.grbReturnNumbers.Controls.Add(this.chkAllReturns);
            this.grbReturnNumbers.Location = new System.Drawing.Point(12, 224);
            this.grbReturnNumbers.Name = "grbReturnNumbers";
            this.grbReturnNumbers.Size = new System.Drawing.Size(200, 96);
            this.grbReturnNumbers.TabIndex = 3;
            this.grbReturnNumbers.TabStop = false;
            this.grbReturnNumbers.Text = "Returer";
            // 
            // chkFirstReturn
            // 
            this.chkFirstReturn.Location = new System.Drawing.Point(10, 20);
            this.chkFirstReturn.Name = "chkFirstReturn";
            this.chkFirstReturn.Size = new System.Drawing.Size(180, 17);
            this.chkFirstReturn.TabIndex = 0;
            this.chkFirstReturn.Text = "Första retur";
            // 
            // chkLastReturn
            // 
            this.chkLastReturn.Location = new System.Drawing.Point(10, 43);
            this.chkLastReturn.Name = "chkLastReturn";
            this.chkLastReturn.Size = new System.Drawing.Size(180, 17);
            this.chkLastReturn.TabIndex = 1;
            this.chkLastReturn.Text = "Sista retur";
            // 
            // chkAllReturns
            // 
            this.chkAllReturns.Location = new System.Drawing.Point(10, 66);
            this.chkAllReturns.Name = "chkAllReturns";
            this.chkAllReturns.Size = new System.Drawing.Size(180, 17);
            this.chkAllReturns.TabIndex = 2;
            this.chkAllReturns.Text = "Alla returer";
            // 
            // grbLimits
            // 
            this.grbLimits.Controls.Add(this.lblMax);
            this.grbLimits.Controls.Add(this.lblMin);
            this.grbLimits.Controls.Add(this.lblX);
            this.grbLimits.Controls.Add(this.txbXMax);
            this.grbLimits.Controls.Add(this.txbXMin);
            this.grbLimits.Controls.Add(this.lblY);
            this.grbLimits.Controls.Add(this.txbYMax);
            this.grbLimits.Controls.Add(this.txbYMin);
            this.grbLimits.Controls.Add(this.lblZ);
            this.grbLimits.Controls.Add(this.txbZMax);
            this.grbLimits.Controls.Add(this.txbZMin);
            this.grbLimits.Controls.Add(this.lblIntensity);
            this.grbLimits.Controls.Add(this.txbIntensityMax);
            this.grbLimits.Controls.Add(this.txbIntensityMin);
            this.grbLimits.Location = new System.Drawing.Point(218, 224);
            this.grbLimits.Name = "grbLimits";
            this.grbLimits.Size = new System.Drawing.Size(200, 130);
            this.grbLimits.TabIndex = 4;
            this.grbLimits.TabStop = false;
            this.grbLimits.Text = "Gränser";
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(70, 16);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(30, 13);
            this.lblMax.TabIndex = 0;
            this.lblMax.Text = "Max";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(136, 16);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(30, 13);
            this.lblMin.TabIndex = 1;
            this.lblMin.Text = "Min";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(8, 35);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(55, 13);
            this.lblX.TabIndex = 2;
            this.lblX.Text = "X:";
            // 
            // txbXMax
            // 
            this.txbXMax.Location = new System.Drawing.Point(70, 32);
            this.txbXMax.Name = "txbXMax";
            this.txbXMax.Size = new System.Drawing.Size(60, 20);
            this.txbXMax.TabIndex = 3;
            // 
            // txbXMin
            // 
            this.txbXMin.Location = new System.Drawing.Point(136, 32);
            this.txbXMin.Name = "txbXMin";
            this.txbXMin.Size = new System.Drawing.Size(60, 20);
            this.txbXMin.TabIndex = 4;
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(8, 59);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(55, 13);
            this.lblY.TabIndex = 5;
            this.lblY.Text = "Y:";
            // 
            // txbYMax
            // 
            this.txbYMax.Location = new System.Drawing.Point(70, 56);
            this.txbYMax.Name = "txbYMax";
            this.txbYMax.Size = new System.Drawing.Size(60, 20);
            this.txbYMax.TabIndex = 6;
            // 
            // txbYMin
            // 
            this.txbYMin.Location = new System.Drawing.Point(136, 56);
            this.txbYMin.Name = "txbYMin";
            this.txbYMin.Size = new System.Drawing.Size(60, 20);
            this.txbYMin.TabIndex = 7;
            // 
            // lblZ
            // 
            this.lblZ.AutoSize = true;
            this.lblZ.Location = new System.Drawing.Point(8, 83);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(55, 13);
            this.lblZ.TabIndex = 8;
            this.lblZ.Text = "Z:";
            // 
            // txbZMax
            // 
            this.txbZMax.Location = new System.Drawing.Point(70, 80);
            this.txbZMax.Name = "txbZMax";
            this.txbZMax.Size = new System.Drawing.Size(60, 20);
            this.txbZMax.TabIndex = 9;
            // 
            // txbZMin
            // 
            this.txbZMin.Location = new System.Drawing.Point(136, 80);
            this.txbZMin.Name = "txbZMin";
            this.txbZMin.Size = new System.Drawing.Size(60, 20);
            this.txbZMin.TabIndex = 10;
            // 
            // lblIntensity
            // 
            this.lblIntensity.AutoSize = true;
            this.lblIntensity.Location = new System.Drawing.Point(8, 107);
            this.lblIntensity.Name = "lblIntensity";
            this.lblIntensity.Size = new System.Drawing.Size(55, 13);
            this.lblIntensity.TabIndex = 11;
            this.lblIntensity.Text = "Intensitet:";
            // 
            // txbIntensityMax
            // 
            this.txbIntensityMax.Location = new System.Drawing.Point(70, 104);
            this.txbIntensityMax.Name = "txbIntensityMax";
            this.txbIntensityMax.Size = new System.Drawing.Size(60, 20);
            this.txbIntensityMax.TabIndex = 12;
            // 
            // txbIntensityMin
            // 
            this.txbIntensityMin.Location = new System.Drawing.Point(136, 104);
            this.txbIntensityMin.Name = "txbIntensityMin";
            this.txbIntensityMin.Size = new System.Drawing.Size(60, 20);
            this.txbIntensityMin.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(288, 364);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(356, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmLaserGRIDTINSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(430, 394);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbLimits);
            this.Controls.Add(this.grbReturnNumbers);
            this.Controls.Add(this.grbPointClasses);
            this.Controls.Add(this.grbGRID);
            this.Controls.Add(this.grbType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLaserGRIDTINSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inställningar GRID/TIN";
            this.grbType.ResumeLayout(false);
            this.grbType.PerformLayout();
            this.grbGRID.ResumeLayout(false);
            this.grbGRID.PerformLayout();
            this.grbPointClasses.ResumeLayout(false);
            this.grbPointClasses.PerformLayout();
            this.grbReturnNumbers.ResumeLayout(false);
            this.grbReturnNumbers.PerformLayout();
            this.grbLimits.ResumeLayout(false);
            this.grbLimits.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbType;
        private System.Windows.Forms.RadioButton rbGRID;
        private System.Windows.Forms.RadioButton rbTIN;
        private System.Windows.Forms.GroupBox grbGRID;
        private System.Windows.Forms.Label lblGRIDSize;
        private System.Windows.Forms.TextBox txbGRIDSize;
        private System.Windows.Forms.Label lblComplementDistance;
        private System.Windows.Forms.TextBox txbComplementDistance;
        private System.Windows.Forms.Label lblComplementDirections;
        private System.Windows.Forms.TextBox txbComplementDirections;
        private System.Windows.Forms.CheckBox chkCreateBaseGroundGRID;
        private System.Windows.Forms.GroupBox grbPointClasses;
        private System.Windows.Forms.CheckedListBox clbPointClasses;
        private System.Windows.Forms.GroupBox grbReturnNumbers;
        private System.Windows.Forms.CheckBox chkFirstReturn;
        private System.Windows.Forms.CheckBox chkLastReturn;
        private System.Windows.Forms.CheckBox chkAllReturns;
        private System.Windows.Forms.GroupBox grbLimits;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.TextBox txbXMax;
        private System.Windows.Forms.TextBox txbXMin;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.TextBox txbYMax;
        private System.Windows.Forms.TextBox txbYMin;
        private System.Windows.Forms.Label lblZ;
        private System.Windows.Forms.TextBox txbZMax;
        private System.Windows.Forms.TextBox txbZMin;
        private System.Windows.Forms.Label lblIntensity;
        private System.Windows.Forms.TextBox txbIntensityMax;
        private System.Windows.Forms.TextBox txbIntensityMin;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
