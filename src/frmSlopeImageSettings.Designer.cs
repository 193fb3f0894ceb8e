namespace LaserScanning
{
    partial class frmSlopeImageSettings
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
            this.grbSlopImage = new System.Windows.Forms.GroupBox();
            this.lblSlopeMax = new System.Windows.Forms.Label();
            this.lblSlopeMin = new System.Windows.Forms.Label();
            this.cmbPixelSize = new System.Windows.Forms.ComboBox();
            this.lblPixelSize = new System.Windows.Forms.Label();
            this.lblLutningWhite = new System.Windows.Forms.Label();
            this.lblLutningBlack = new System.Windows.Forms.Label();
            this.lblDefaultGraphs = new System.Windows.Forms.Label();
            this.cmbDefaultGraphs = new System.Windows.Forms.ComboBox();
            this.txbC = new System.Windows.Forms.TextBox();
            this.txbB = new System.Windows.Forms.TextBox();
            this.txbA = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSlope = new System.Windows.Forms.Label();
            this.lblGreyValue = new System.Windows.Forms.Label();
            this.lblLutningsEq = new System.Windows.Forms.Label();
            this.panSlopeEq = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbSlopImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbSlopImage
            // 
            this.grbSlopImage.Controls.Add(this.lblSlopeMax);
            this.grbSlopImage.Controls.Add(this.lblSlopeMin);
            this.grbSlopImage.Controls.Add(this.cmbPixelSize);
            this.grbSlopImage.Controls.Add(this.lblPixelSize);
            this.grbSlopImage.Controls.Add(this.lblLutningWhite);
            this.grbSlopImage.Controls.Add(this.lblLutningBlack);
            this.grbSlopImage.Controls.Add(this.lblDefaultGraphs);
            this.grbSlopImage.Controls.Add(this.cmbDefaultGraphs);
            this.grbSlopImage.Controls.Add(this.txbC);
            this.grbSlopImage.Controls.Add(this.txbB);
            this.grbSlopImage.Controls.Add(this.txbA);
            this.grbSlopImage.Controls.Add(this.label1);
            this.grbSlopImage.Controls.Add(this.label3);
            this.grbSlopImage.Controls.Add(this.label2);
            this.grbSlopImage.Controls.Add(this.lblSlope);
            this.grbSlopImage.Controls.Add(this.lblGreyValue);
            this.grbSlopImage.Controls.Add(this.lblLutningsEq);
            this.grbSlopImage.Controls.Add(this.panSlopeEq);
            this.grbSlopImage.Location = new System.Drawing.Point(12, 12);
            this.grbSlopImage.Name = "grbSlopImage";
            this.grbSlopImage.Size = new System.Drawing.Size(385, 301);
            this.grbSlopImage.TabIndex = 4;
            this.grbSlopImage.TabStop = false;
            this.grbSlopImage.Text = "Lutningsbild";
            // 
            // lblSlopeMax
            // 
            this.lblSlopeMax.AutoSize = true;
            this.lblSlopeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlopeMax.Location = new System.Drawing.Point(360, 277);
            this.lblSlopeMax.Name = "lblSlopeMax";
            this.lblSlopeMax.Size = new System.Drawing.Size(21, 13);
            this.lblSlopeMax.TabIndex = 81;
            this.lblSlopeMax.Text = "90";
            // 
            // lblSlopeMin
            // 
            this.lblSlopeMin.AutoSize = true;
            this.lblSlopeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlopeMin.Location = new System.Drawing.Point(274, 277);
            this.lblSlopeMin.Name = "lblSlopeMin";
            this.lblSlopeMin.Size = new System.Drawing.Size(14, 13);
            this.lblSlopeMin.TabIndex = 80;
            this.lblSlopeMin.Text = "0";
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
            // lblLutningWhite
            // 
            this.lblLutningWhite.AutoSize = true;
            this.lblLutningWhite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLutningWhite.Location = new System.Drawing.Point(214, 17);
            this.lblLutningWhite.Name = "lblLutningWhite";
            this.lblLutningWhite.Size = new System.Drawing.Size(54, 13);
            this.lblLutningWhite.TabIndex = 24;
            this.lblLutningWhite.Text = "255 (vit)";
            // 
            // lblLutningBlack
            // 
            this.lblLutningBlack.AutoSize = true;
            this.lblLutningBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLutningBlack.Location = new System.Drawing.Point(214, 261);
            this.lblLutningBlack.Name = "lblLutningBlack";
            this.lblLutningBlack.Size = new System.Drawing.Size(54, 13);
            this.lblLutningBlack.TabIndex = 23;
            this.lblLutningBlack.Text = "0 (svart)";
            // 
            // lblDefaultGraphs
            // 
            this.lblDefaultGraphs.AutoSize = true;
            this.lblDefaultGraphs.Location = new System.Drawing.Point(8, 101);
            this.lblDefaultGraphs.Name = "lblDefaultGraphs";
            this.lblDefaultGraphs.Size = new System.Drawing.Size(86, 13);
            this.lblDefaultGraphs.TabIndex = 22;
            this.lblDefaultGraphs.Text = "Standardvärden:";
            // 
            // cmbDefaultGraphs
            // 
            this.cmbDefaultGraphs.FormattingEnabled = true;
            this.cmbDefaultGraphs.Items.AddRange(new object[] {
            "Egen inställning",
            "Linjär",
            "Kvadratisk neg",
            "Kvadratisk pos"});
            this.cmbDefaultGraphs.Location = new System.Drawing.Point(99, 98);
            this.cmbDefaultGraphs.Name = "cmbDefaultGraphs";
            this.cmbDefaultGraphs.Size = new System.Drawing.Size(121, 21);
            this.cmbDefaultGraphs.TabIndex = 5;
            this.cmbDefaultGraphs.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultGraphs_SelectedIndexChanged);
            // 
            // txbC
            // 
            this.txbC.Location = new System.Drawing.Point(174, 72);
            this.txbC.Name = "txbC";
            this.txbC.Size = new System.Drawing.Size(46, 20);
            this.txbC.TabIndex = 4;
            this.txbC.TextChanged += new System.EventHandler(this.txbC_TextChanged);
            // 
            // txbB
            // 
            this.txbB.Location = new System.Drawing.Point(99, 72);
            this.txbB.Name = "txbB";
            this.txbB.Size = new System.Drawing.Size(46, 20);
            this.txbB.TabIndex = 3;
            this.txbB.TextChanged += new System.EventHandler(this.txbB_TextChanged);
            // 
            // txbA
            // 
            this.txbA.Location = new System.Drawing.Point(24, 72);
            this.txbA.Name = "txbA";
            this.txbA.Size = new System.Drawing.Size(46, 20);
            this.txbA.TabIndex = 2;
            this.txbA.TextChanged += new System.EventHandler(this.txbA_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(147, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "·x +";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(69, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "·x² +";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "y=";
            // 
            // lblSlope
            // 
            this.lblSlope.AutoSize = true;
            this.lblSlope.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlope.Location = new System.Drawing.Point(294, 277);
            this.lblSlope.Name = "lblSlope";
            this.lblSlope.Size = new System.Drawing.Size(49, 13);
            this.lblSlope.TabIndex = 10;
            this.lblSlope.Text = "Lutning";
            // 
            // lblGreyValue
            // 
            this.lblGreyValue.AutoSize = true;
            this.lblGreyValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyValue.Location = new System.Drawing.Point(214, 150);
            this.lblGreyValue.Name = "lblGreyValue";
            this.lblGreyValue.Size = new System.Drawing.Size(59, 13);
            this.lblGreyValue.TabIndex = 9;
            this.lblGreyValue.Text = "Gråvärde";
            // 
            // lblLutningsEq
            // 
            this.lblLutningsEq.AutoSize = true;
            this.lblLutningsEq.Location = new System.Drawing.Point(6, 51);
            this.lblLutningsEq.Name = "lblLutningsEq";
            this.lblLutningsEq.Size = new System.Drawing.Size(195, 13);
            this.lblLutningsEq.TabIndex = 7;
            this.lblLutningsEq.Text = "Lutningsekvation (y =  A * x² + B * x + C)";
            // 
            // panSlopeEq
            // 
            this.panSlopeEq.Location = new System.Drawing.Point(279, 18);
            this.panSlopeEq.Name = "panSlopeEq";
            this.panSlopeEq.Size = new System.Drawing.Size(91, 256);
            this.panSlopeEq.TabIndex = 6;
            this.panSlopeEq.Paint += new System.Windows.Forms.PaintEventHandler(this.panSlopeEq_Paint);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(261, 324);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(329, 324);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSlopeImageSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 354);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbSlopImage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSlopeImageSettings";
            this.Text = "Inställningar lutningsbild";
            this.grbSlopImage.ResumeLayout(false);
            this.grbSlopImage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbSlopImage;
        private System.Windows.Forms.Label lblLutningWhite;
        private System.Windows.Forms.Label lblLutningBlack;
        private System.Windows.Forms.Label lblDefaultGraphs;
        private System.Windows.Forms.ComboBox cmbDefaultGraphs;
        private System.Windows.Forms.TextBox txbC;
        private System.Windows.Forms.TextBox txbB;
        private System.Windows.Forms.TextBox txbA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSlope;
        private System.Windows.Forms.Label lblGreyValue;
        private System.Windows.Forms.Label lblLutningsEq;
        private System.Windows.Forms.Panel panSlopeEq;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbPixelSize;
        private System.Windows.Forms.Label lblPixelSize;
        private System.Windows.Forms.Label lblSlopeMax;
        private System.Windows.Forms.Label lblSlopeMin;
    }
}
