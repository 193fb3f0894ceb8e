namespace LaserScanning
{
    partial class frmSaveLaserFileSettings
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
            this.grbPointClasses = new System.Windows.Forms.GroupBox();
            this.grbReturns = new System.Windows.Forms.GroupBox();
            this.grbDomain = new System.Windows.Forms.GroupBox();
            this.grbIntensity = new System.Windows.Forms.GroupBox();
            this.chkNeverClassified = new System.Windows.Forms.CheckBox();
            this.chkUnclassified = new System.Windows.Forms.CheckBox();
            this.chkGround = new System.Windows.Forms.CheckBox();
            this.chkLowVegetation = new System.Windows.Forms.CheckBox();
            this.chkMediumVegetation = new System.Windows.Forms.CheckBox();
            this.chkHighVegetation = new System.Windows.Forms.CheckBox();
            this.chkBuilding = new System.Windows.Forms.CheckBox();
            this.chkLowPoint = new System.Windows.Forms.CheckBox();
            this.chkModelKeyPoint = new System.Windows.Forms.CheckBox();
            this.chkWater = new System.Windows.Forms.CheckBox();
            this.chkReserved1 = new System.Windows.Forms.CheckBox();
            this.chkReserved2 = new System.Windows.Forms.CheckBox();
            this.chkOverlapPoints = new System.Windows.Forms.CheckBox();
            this.chkReserved3 = new System.Windows.Forms.CheckBox();
            this.chkFirstReturn = new System.Windows.Forms.CheckBox();
            this.chkLastReturn = new System.Windows.Forms.CheckBox();
            this.chkAllReturns = new System.Windows.Forms.CheckBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.txbXMin = new System.Windows.Forms.TextBox();
            this.txbXMax = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.txbYMin = new System.Windows.Forms.TextBox();
            this.txbYMax = new System.Windows.Forms.TextBox();
            this.lblZ = new System.Windows.Forms.Label();
            this.txbZMin = new System.Windows.Forms.TextBox();
            this.txbZMax = new System.Windows.Forms.TextBox();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.txbIntensityMin = new System.Windows.Forms.TextBox();
            this.txbIntensityMax = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbPointClasses.SuspendLayout();
            this.grbReturns.SuspendLayout();
            this.grbDomain.SuspendLayout();
            this.grbIntensity.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbPointClasses
            // 
            this.grbPointClasses.Controls.Add(this.chkNeverClassified);
            this.grbPointClasses.Controls.Add(this.chkUnclassified);
            this.grbPointClasses.Controls.Add(this.chkGround);
            this.grbPointClasses.Controls.Add(this.chkLowVegetation);
            this.grbPointClasses.Controls.Add(this.chkMediumVegetation);
            this.grbPointClasses.Controls.Add(this.chkHighVegetation);
            this.grbPointClasses.Controls.Add(this.chkBuilding);
            this.grbPointClasses.Controls.Add(this.chkLowPoint);
            this.grbPointClasses.Controls.Add(this.chkModelKeyPoint);
            this.grbPointClasses.Controls.Add(this.chkWater);
            this.grbPointClasses.Controls.Add(this.chkReserved1);
            this.grbPointClasses.Controls.Add(this.chkReserved2);
            this.grbPointClasses.Controls.Add(this.chkOverlapPoints);
            this.grbPointClasses.Controls.Add(this.chkReserved3);
            this.grbPointClasses.Location = new System.Drawing.Point(12, 12);
            this.grbPointClasses.Name = "grbPointClasses";
            this.grbPointClasses.Size = new System.Drawing.Size(190, 335);
            this.grbPointClasses.TabIndex = 0;
            this.grbPointClasses.TabStop = false;
            this.grbPointClasses.Text = "Punktklasser";
            // 
            // chkNeverClassified
            // 
            this.chkNeverClassified.Location = new System.Drawing.Point(10, 19);
            this.chkNeverClassified.Name = "chkNeverClassified";
            this.chkNeverClassified.Size = new System.Drawing.Size(170, 17);
            this.chkNeverClassified.TabIndex = 0;
            this.chkNeverClassified.Text = "Aldrig klassificerad";
            this.chkNeverClassified.UseVisualStyleBackColor = true;
            // 
            // chkUnclassified
            // 
            this.chkUnclassified.Location = new System.Drawing.Point(10, 41);
            this.chkUnclassified.Name = "chkUnclassified";
            this.chkUnclassified.Size = new System.Drawing.Size(170, 17);
            this.chkUnclassified.TabIndex = 1;
            this.chkUnclassified.Text = "Oklassificerad";
            this.chkUnclassified.UseVisualStyleBackColor = true;
            // 
            // chkGround
            // 
            this.chkGround.Location = new System.Drawing.Point(10, 63);
            this.chkGround.Name = "chkGround";
            this.chkGround.Size = new System.Drawing.Size(170, 17);
            this.chkGround.TabIndex = 2;
            this.chkGround.Text = "Mark";
            this.chkGround.UseVisualStyleBackColor = true;
            // 
            // chkLowVegetation
            // 
            this.chkLowVegetation.Location = new System.Drawing.Point(10, 85);
            this.chkLowVegetation.Name = "chkLowVegetation";
            this.chkLowVegetation.Size = new System.Drawing.Size(170, 17);
            this.chkLowVegetation.TabIndex = 3;
            this.chkLowVegetation.Text = "Låg vegetation";
            this.chkLowVegetation.UseVisualStyleBackColor = true;
            // 
            // chkMediumVegetation
            // 
            this.chkMediumVegetation.Location = new System.Drawing.Point(10, 107);
            this.chkMediumVegetation.Name = "chkMediumVegetation";
            this.chkMediumVegetation.Size = new System.Drawing.Size(170, 17);
            this.chkMediumVegetation.TabIndex = 4;
            this.chkMediumVegetation.Text = "Medelhög vegetation";
            this.chkMediumVegetation.UseVisualStyleBackColor = true;
            // 
            // chkHighVegetation
            // 
            this.chkHighVegetation.Location = new System.Drawing.Point(10, 129);
            this.chkHighVegetation.Name = "chkHighVegetation";
            this.chkHighVegetation.Size = new System.Drawing.Size(170, 17);
            this.chkHighVegetation.TabIndex = 5;
            this.chkHighVegetation.Text = "Hög vegetation";
            this.chkHighVegetation.UseVisualStyleBackColor = true;
            // 
            // chkBuilding
            // 
            this.chkBuilding.Location = new System.Drawing.Point(10, 151);
            this.chkBuilding.Name = "chkBuilding";
            this.chkBuilding.Size = new System.Drawing.Size(170, 17);
            this.chkBuilding.TabIndex = 6;
            this.chkBuilding.Text = "Byggnad";
            this.chkBuilding.UseVisualStyleBackColor = true;
            // 
            // chkLowPoint
            // 
            this.chkLowPoint.Location = new System.Drawing.Point(10, 173);
            this.chkLowPoint.Name = "chkLowPoint";
            this.chkLowPoint.Size = new System.Drawing.Size(170, 17);
            this.chkLowPoint.TabIndex = 7;
            this.chkLowPoint.Text = "Låg punkt (brus)";
            this.chkLowPoint.UseVisualStyleBackColor = true;
            // 
            // chkModelKeyPoint
            // 
            this.chkModelKeyPoint.Location = new System.Drawing.Point(10, 195);
            this.chkModelKeyPoint.Name = "chkModelKeyPoint";
            this.chkModelKeyPoint.Size = new System.Drawing.Size(170, 17);
            this.chkModelKeyPoint.TabIndex = 8;
            this.chkModelKeyPoint.Text = "Modellnyckelpunkt";
            this.chkModelKeyPoint.UseVisualStyleBackColor = true;
            // 
            // chkWater
            // 
            this.chkWater.Location = new System.Drawing.Point(10, 217);
            this.chkWater.Name = "chkWater";
            this.chkWater.Size = new System.Drawing.Size(170, 17);
            this.chkWater.TabIndex = 9;
            this.chkWater.Text = "Vatten";
            this.chkWater.UseVisualStyleBackColor = true;
            // 
            // chkReserved1
            // 
            this.chkReserved1.Location = new System.Drawing.Point(10, 239);
            this.chkReserved1.Name = "chkReserved1";
            this.chkReserved1.Size = new System.Drawing.Size(170, 17);
            this.chkReserved1.TabIndex = 10;
            this.chkReserved1.Text = "Reserverad 1";
            this.chkReserved1.UseVisualStyleBackColor = true;
            // 
            // chkReserved2
            // 
            this.chkReserved2.Location = new System.Drawing.Point(10, 261);
            this.chkReserved2.Name = "chkReserved2";
            this.chkReserved2.Size = new System.Drawing.Size(170, 17);
            this.chkReserved2.TabIndex = 11;
            this.chkReserved2.Text = "Reserverad 2";
            this.chkReserved2.UseVisualStyleBackColor = true;
            // 
            // chkOverlapPoints
            // 
            this.chkOverlapPoints.Location = new System.Drawing.Point(10, 283);
            this.chkOverlapPoints.Name = "chkOverlapPoints";
            this.chkOverlapPoints.Size = new System.Drawing.Size(170, 17);
            this.chkOverlapPoints.TabIndex = 12;
            this.chkOverlapPoints.Text = "Överlappspunkter";
            this.chkOverlapPoints.UseVisualStyleBackColor = true;
            // 
            // chkReserved3
            // 
            this.chkReserved3.Location = new System.Drawing.Point(10, 305);
            this.chkReserved3.Name = "chkReserved3";
            this.chkReserved3.Size = new System.Drawing.Size(170, 17);
            this.chkReserved3.TabIndex = 13;
            this.chkReserved3.Text = "Reserverad 3";
            this.chkReserved3.UseVisualStyleBackColor = true;
            // 
            // grbReturns
            // 
            this.grbReturns.Controls.Add(this.chkFirstReturn);
            this.grbReturns.Controls.Add(this.chkLastReturn);
            this.grbReturns.Controls.Add(this.chkAllReturns);
            this.grbReturns.Location = new System.Drawing.Point(210, 12);
            this.grbReturns.Name = "grbReturns";
            this.grbReturns.Size = new System.Drawing.Size(215, 90);
            this.grbReturns.TabIndex = 1;
            this.grbReturns.TabStop = false;
            this.grbReturns.Text = "Returer";
            // 
            // chkFirstReturn
            // 
            this.chkFirstReturn.Location = new System.Drawing.Point(10, 19);
            this.chkFirstReturn.Name = "chkFirstReturn";
            this.chkFirstReturn.Size = new System.Drawing.Size(170, 17);
            this.chkFirstReturn.TabIndex = 0;
            this.chkFirstReturn.Text = "Första retur";
            this.chkFirstReturn.UseVisualStyleBackColor = true;
            // 
            // chkLastReturn
            // 
            this.chkLastReturn.Location = new System.Drawing.Point(10, 41);
            this.chkLastReturn.Name = "chkLastReturn";
            this.chkLastReturn.Size = new System.Drawing.Size(170, 17);
            this.chkLastReturn.TabIndex = 1;
            this.chkLastReturn.Text = "Sista retur";
            this.chkLastReturn.UseVisualStyleBackColor = true;
            // 
            // chkAllReturns
            // 
            this.chkAllReturns.Location = new System.Drawing.Point(10, 63);
            this.chkAllReturns.Name = "chkAllReturns";
            this.chkAllReturns.Size = new System.Drawing.Size(170, 17);
            this.chkAllReturns.TabIndex = 2;
            this.chkAllReturns.Text = "Alla returer";
            this.chkAllReturns.UseVisualStyleBackColor = true;
            // 
            // grbDomain
            // 
            this.grbDomain.Controls.Add(this.lblMin);
            this.grbDomain.Controls.Add(this.lblMax);
            this.grbDomain.Controls.Add(this.lblX);
            this.grbDomain.Controls.Add(this.txbXMin);
            this.grbDomain.Controls.Add(this.txbXMax);
            this.grbDomain.Controls.Add(this.lblY);
            this.grbDomain.Controls.Add(this.txbYMin);
            this.grbDomain.Controls.Add(this.txbYMax);
            this.grbDomain.Controls.Add(this.lblZ);
            this.grbDomain.Controls.Add(this.txbZMin);
            this.grbDomain.Controls.Add(this.txbZMax);
            this.grbDomain.Location = new System.Drawing.Point(210, 108);
            this.grbDomain.Name = "grbDomain";
            this.grbDomain.Size = new System.Drawing.Size(215, 115);
            this.grbDomain.TabIndex = 2;
            this.grbDomain.TabStop = false;
            this.grbDomain.Text = "Område";
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(70, 16);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(60, 13);
            this.lblMin.TabIndex = 0;
            this.lblMin.Text = "Min";
            // 
            // lblMax
            // 
            this.lblMax.Location = new System.Drawing.Point(140, 16);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(60, 13);
            this.lblMax.TabIndex = 1;
            this.lblMax.Text = "Max";
            // 
            // lblX
            // 
            this.lblX.Location = new System.Drawing.Point(6, 35);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(60, 13);
            this.lblX.TabIndex = 2;
            this.lblX.Text = "Öst (X):";
            // 
            // txbXMin
            // 
            this.txbXMin.Location = new System.Drawing.Point(70, 32);
            this.txbXMin.Name = "txbXMin";
            this.txbXMin.Size = new System.Drawing.Size(64, 20);
            this.txbXMin.TabIndex = 3;
            // 
            // txbXMax
            // 
            this.txbXMax.Location = new System.Drawing.Point(140, 32);
            this.txbXMax.Name = "txbXMax";
            this.txbXMax.Size = new System.Drawing.Size(64, 20);
            this.txbXMax.TabIndex = 4;
            // 
            // lblY
            // 
            this.lblY.Location = new System.Drawing.Point(6, 61);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(60, 13);
            this.lblY.TabIndex = 5;
            this.lblY.Text = "Nord (Y):";
            // 
            // txbYMin
            // 
            this.txbYMin.Location = new System.Drawing.Point(70, 58);
            this.txbYMin.Name = "txbYMin";
            this.txbYMin.Size = new System.Drawing.Size(64, 20);
            this.txbYMin.TabIndex = 6;
            // 
            // txbYMax
            // 
            this.txbYMax.Location = new System.Drawing.Point(140, 58);
            this.txbYMax.Name = "txbYMax";
            this.txbYMax.Size = new System.Drawing.Size(64, 20);
            this.txbYMax.TabIndex = 7;
            // 
            // lblZ
            // 
            this.lblZ.Location = new System.Drawing.Point(6, 87);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(60, 13);
            this.lblZ.TabIndex = 8;
            this.lblZ.Text = "Höjd (Z):";
            // 
            // txbZMin
            // 
            this.txbZMin.Location = new System.Drawing.Point(70, 84);
            this.txbZMin.Name = "txbZMin";
            this.txbZMin.Size = new System.Drawing.Size(64, 20);
            this.txbZMin.TabIndex = 9;
            // 
            // txbZMax
            // 
            this.txbZMax.Location = new System.Drawing.Point(140, 84);
            this.txbZMax.Name = "txbZMax";
            this.txbZMax.Size = new System.Drawing.Size(64, 20);
            this.txbZMax.TabIndex = 10;
            // 
            // grbIntensity
            // 
            this.grbIntensity.Controls.Add(this.lblIntensity);
            this.grbIntensity.Controls.Add(this.txbIntensityMin);
            this.grbIntensity.Controls.Add(this.txbIntensityMax);
            this.grbIntensity.Location = new System.Drawing.Point(210, 229);
            this.grbIntensity.Name = "grbIntensity";
            this.grbIntensity.Size = new System.Drawing.Size(215, 50);
            this.grbIntensity.TabIndex = 3;
            this.grbIntensity.TabStop = false;
            this.grbIntensity.Text = "Intensitet";
            // 
            // lblIntensity
            // 
            this.lblIntensity.Location = new System.Drawing.Point(6, 22);
            this.lblIntensity.Name = "lblIntensity";
            this.lblIntensity.Size = new System.Drawing.Size(60, 13);
            this.lblIntensity.TabIndex = 0;
            this.lblIntensity.Text = "Intensitet:";
            // 
            // txbIntensityMin
            // 
            this.txbIntensityMin.Location = new System.Drawing.Point(70, 19);
            this.txbIntensityMin.Name = "txbIntensityMin";
            this.txbIntensityMin.Size = new System.Drawing.Size(64, 20);
            this.txbIntensityMin.TabIndex = 1;
            // 
            // txbIntensityMax
            // 
            this.txbIntensityMax.Location = new System.Drawing.Point(140, 19);
            this.txbIntensityMax.Name = "txbIntensityMax";
            this.txbIntensityMax.Size = new System.Drawing.Size(64, 20);
            this.txbIntensityMax.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(295, 324);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(363, 324);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSaveLaserFileSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 359);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbIntensity);
            this.Controls.Add(this.grbDomain);
            this.Controls.Add(this.grbReturns);
            this.Controls.Add(this.grbPointClasses);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveLaserFileSettings";
            this.Text = "Inställningar spara laserdata";
            this.grbPointClasses.ResumeLayout(false);
            this.grbPointClasses.PerformLayout();
            this.grbReturns.ResumeLayout(false);
            this.grbReturns.PerformLayout();
            this.grbDomain.ResumeLayout(false);
            this.grbDomain.PerformLayout();
            this.grbIntensity.ResumeLayout(false);
            this.grbIntensity.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbPointClasses;
        private System.Windows.Forms.GroupBox grbReturns;
        private System.Windows.Forms.GroupBox grbDomain;
        private System.Windows.Forms.GroupBox grbIntensity;
        private System.Windows.Forms.CheckBox chkNeverClassified;
        private System.Windows.Forms.CheckBox chkUnclassified;
        private System.Windows.Forms.CheckBox chkGround;
        private System.Windows.Forms.CheckBox chkLowVegetation;
        private System.Windows.Forms.CheckBox chkMediumVegetation;
        private System.Windows.Forms.CheckBox chkHighVegetation;
        private System.Windows.Forms.CheckBox chkBuilding;
        private System.Windows.Forms.CheckBox chkLowPoint;
        private System.Windows.Forms.CheckBox chkModelKeyPoint;
        private System.Windows.Forms.CheckBox chkWater;
        private System.Windows.Forms.CheckBox chkReserved1;
        private System.Windows.Forms.CheckBox chkReserved2;
        private System.Windows.Forms.CheckBox chkOverlapPoints;
        private System.Windows.Forms.CheckBox chkReserved3;
        private System.Windows.Forms.CheckBox chkFirstReturn;
        private System.Windows.Forms.CheckBox chkLastReturn;
        private System.Windows.Forms.CheckBox chkAllReturns;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.TextBox txbXMin;
        private System.Windows.Forms.TextBox txbXMax;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.TextBox txbYMin;
        private System.Windows.Forms.TextBox txbYMax;
        private System.Windows.Forms.Label lblZ;
        private System.Windows.Forms.TextBox txbZMin;
        private System.Windows.Forms.TextBox txbZMax;
        private System.Windows.Forms.Label lblIntensity;
        private System.Windows.Forms.TextBox txbIntensityMin;
        private System.Windows.Forms.TextBox txbIntensityMax;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
