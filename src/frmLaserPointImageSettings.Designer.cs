namespace LaserScanning
{
    partial class frmLaserPointImageSettings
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
            this.grbLaserPointImage = new System.Windows.Forms.GroupBox();
            this.cmbPixelSize = new System.Windows.Forms.ComboBox();
            this.lblPixelSize = new System.Windows.Forms.Label();
            this.grbLaserPointColors = new System.Windows.Forms.GroupBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbLaserPointImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbLaserPointImage
            // 
            this.grbLaserPointImage.Controls.Add(this.cmbPixelSize);
            this.grbLaserPointImage.Controls.Add(this.lblPixelSize);
            this.grbLaserPointImage.Controls.Add(this.grbLaserPointColors);
            this.grbLaserPointImage.Location = new System.Drawing.Point(12, 12);
            this.grbLaserPointImage.Name = "grbLaserPointImage";
            this.grbLaserPointImage.Size = new System.Drawing.Size(230, 378);
            this.grbLaserPointImage.TabIndex = 0;
            this.grbLaserPointImage.TabStop = false;
            this.grbLaserPointImage.Text = "Laserpunktbild";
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
            this.cmbPixelSize.Location = new System.Drawing.Point(92, 18);
            this.cmbPixelSize.Name = "cmbPixelSize";
            this.cmbPixelSize.Size = new System.Drawing.Size(48, 21);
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
            // grbLaserPointColors
            // 
            this.grbLaserPointColors.Location = new System.Drawing.Point(8, 48);
            this.grbLaserPointColors.Name = "grbLaserPointColors";
            this.grbLaserPointColors.Size = new System.Drawing.Size(212, 322);
            this.grbLaserPointColors.TabIndex = 2;
            this.grbLaserPointColors.TabStop = false;
            this.grbLaserPointColors.Text = "Färg per punktklass";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 400);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(180, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmLaserPointImageSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 430);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbLaserPointImage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLaserPointImageSettings";
            this.Text = "Inställningar laserpunktbild";
            this.grbLaserPointImage.ResumeLayout(false);
            this.grbLaserPointImage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbLaserPointImage;
        private System.Windows.Forms.ComboBox cmbPixelSize;
        private System.Windows.Forms.Label lblPixelSize;
        private System.Windows.Forms.GroupBox grbLaserPointColors;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
