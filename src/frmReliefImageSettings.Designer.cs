namespace LaserScanning
{
    partial class frmReliefImageSettings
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
            this.grbReliefImage = new System.Windows.Forms.GroupBox();
            this.cmbPixelSize = new System.Windows.Forms.ComboBox();
            this.lblPixelSize = new System.Windows.Forms.Label();
            this.nudReliefLightAngle = new System.Windows.Forms.NumericUpDown();
            this.lblReliefLightAngle = new System.Windows.Forms.Label();
            this.nudReliefLightDirection = new System.Windows.Forms.NumericUpDown();
            this.lblReliefLightDirection = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbReliefImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReliefLightAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReliefLightDirection)).BeginInit();
            this.SuspendLayout();
            // 
            // grbReliefImage
            // 
            this.grbReliefImage.Controls.Add(this.cmbPixelSize);
            this.grbReliefImage.Controls.Add(this.lblPixelSize);
            this.grbReliefImage.Controls.Add(this.nudReliefLightAngle);
            this.grbReliefImage.Controls.Add(this.lblReliefLightAngle);
            this.grbReliefImage.Controls.Add(this.nudReliefLightDirection);
            this.grbReliefImage.Controls.Add(this.lblReliefLightDirection);
            this.grbReliefImage.Location = new System.Drawing.Point(12, 12);
            this.grbReliefImage.Name = "grbReliefImage";
            this.grbReliefImage.Size = new System.Drawing.Size(250, 106);
            this.grbReliefImage.TabIndex = 0;
            this.grbReliefImage.TabStop = false;
            this.grbReliefImage.Text = "Reliefbild";
            // 
            // cmbPixelSize
            // 
            this.cmbPixelSize.FormattingEnabled = true;
            this.cmbPixelSize.Items.AddRange(new object[] {
            "0.5",
            "1.0",
            "2.0",
            "3.0",
            "4.0",
            "5.0"});
            this.cmbPixelSize.Location = new System.Drawing.Point(180, 18);
            this.cmbPixelSize.Name = "cmbPixelSize";
            this.cmbPixelSize.Size = new System.Drawing.Size(56, 21);
            this.cmbPixelSize.TabIndex = 1;
            // 
            // lblPixelSize
            // 
            this.lblPixelSize.AutoSize = true;
            this.lblPixelSize.Location = new System.Drawing.Point(8, 21);
            this.lblPixelSize.Name = "lblPixelSize";
            this.lblPixelSize.Size = new System.Drawing.Size(80, 13);
            this.lblPixelSize.TabIndex = 79;
            this.lblPixelSize.Text = "Pixelstorlek (m):";
            // 
            // nudReliefLightAngle
            // 
            this.nudReliefLightAngle.Location = new System.Drawing.Point(180, 46);
            this.nudReliefLightAngle.Maximum = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudReliefLightAngle.Name = "nudReliefLightAngle";
            this.nudReliefLightAngle.Size = new System.Drawing.Size(56, 20);
            this.nudReliefLightAngle.TabIndex = 2;
            // 
            // lblReliefLightAngle
            // 
            this.lblReliefLightAngle.AutoSize = true;
            this.lblReliefLightAngle.Location = new System.Drawing.Point(8, 48);
            this.lblReliefLightAngle.Name = "lblReliefLightAngle";
            this.lblReliefLightAngle.Size = new System.Drawing.Size(120, 13);
            this.lblReliefLightAngle.TabIndex = 80;
            this.lblReliefLightAngle.Text = "Ljusets höjdvinkel (grader):";
            // 
            // nudReliefLightDirection
            // 
            this.nudReliefLightDirection.Location = new System.Drawing.Point(180, 74);
            this.nudReliefLightDirection.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudReliefLightDirection.Name = "nudReliefLightDirection";
            this.nudReliefLightDirection.Size = new System.Drawing.Size(56, 20);
            this.nudReliefLightDirection.TabIndex = 3;
            // 
            // lblReliefLightDirection
            // 
            this.lblReliefLightDirection.AutoSize = true;
            this.lblReliefLightDirection.Location = new System.Drawing.Point(8, 76);
            this.lblReliefLightDirection.Name = "lblReliefLightDirection";
            this.lblReliefLightDirection.Size = new System.Drawing.Size(120, 13);
            this.lblReliefLightDirection.TabIndex = 81;
            this.lblReliefLightDirection.Text = "Ljusets riktning (grader):";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(132, 128);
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
            this.btnCancel.Location = new System.Drawing.Point(200, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmReliefImageSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 158);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbReliefImage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReliefImageSettings";
            this.Text = "Inställningar reliefbild";
            this.grbReliefImage.ResumeLayout(false);
            this.grbReliefImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReliefLightAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReliefLightDirection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbReliefImage;
        private System.Windows.Forms.ComboBox cmbPixelSize;
        private System.Windows.Forms.Label lblPixelSize;
        private System.Windows.Forms.NumericUpDown nudReliefLightAngle;
        private System.Windows.Forms.Label lblReliefLightAngle;
        private System.Windows.Forms.NumericUpDown nudReliefLightDirection;
        private System.Windows.Forms.Label lblReliefLightDirection;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
