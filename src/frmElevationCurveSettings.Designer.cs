namespace LaserScanning
{
    partial class frmElevationCurveSettings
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
            this.grbElevationCurves = new System.Windows.Forms.GroupBox();
            this.lblEquidistance = new System.Windows.Forms.Label();
            this.txbEquidistance = new System.Windows.Forms.TextBox();
            this.lblOrdinata = new System.Windows.Forms.Label();
            this.txbOrdinata = new System.Windows.Forms.TextBox();
            this.chkIsClean = new System.Windows.Forms.CheckBox();
            this.chkIsGeneralize = new System.Windows.Forms.CheckBox();
            this.chkIsCorrectCurves = new System.Windows.Forms.CheckBox();
            this.lblMinCurveLength = new System.Windows.Forms.Label();
            this.txbMinCurveLength = new System.Windows.Forms.TextBox();
            this.lblMinGlappDist = new System.Windows.Forms.Label();
            this.txbMinGlappDist = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbElevationCurves.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbElevationCurves
            // 
            this.grbElevationCurves.Controls.Add(this.lblEquidistance);
            this.grbElevationCurves.Controls.Add(this.txbEquidistance);
            this.grbElevationCurves.Controls.Add(this.lblOrdinata);
            this.grbElevationCurves.Controls.Add(this.txbOrdinata);
            this.grbElevationCurves.Controls.Add(this.chkIsClean);
            this.grbElevationCurves.Controls.Add(this.chkIsGeneralize);
            this.grbElevationCurves.Controls.Add(this.chkIsCorrectCurves);
            this.grbElevationCurves.Controls.Add(this.lblMinCurveLength);
            this.grbElevationCurves.Controls.Add(this.txbMinCurveLength);
            this.grbElevationCurves.Controls.Add(this.lblMinGlappDist);
            this.grbElevationCurves.Controls.Add(this.txbMinGlappDist);
            this.grbElevationCurves.Location = new System.Drawing.Point(12, 12);
            this.grbElevationCurves.Name = "grbElevationCurves";
            this.grbElevationCurves.Size = new System.Drawing.Size(230, 205);
            this.grbElevationCurves.TabIndex = 0;
            this.grbElevationCurves.TabStop = false;
            this.grbElevationCurves.Text = "Höjdkurvor";
            // 
            // lblEquidistance
            // 
            this.lblEquidistance.AutoSize = true;
            this.lblEquidistance.Location = new System.Drawing.Point(8, 24);
            this.lblEquidistance.Name = "lblEquidistance";
            this.lblEquidistance.TabIndex = 1;
            this.lblEquidistance.Text = "Ekvidistans (m):";
            // 
            // txbEquidistance
            // 
            this.txbEquidistance.Location = new System.Drawing.Point(150, 21);
            this.txbEquidistance.Name = "txbEquidistance";
            this.txbEquidistance.Size = new System.Drawing.Size(60, 20);
            this.txbEquidistance.TabIndex = 2;
            // 
            // lblOrdinata
            // 
            this.lblOrdinata.AutoSize = true;
            this.lblOrdinata.Location = new System.Drawing.Point(8, 50);
            this.lblOrdinata.Name = "lblOrdinata";
            this.lblOrdinata.TabIndex = 3;
            this.lblOrdinata.Text = "Utgångshöjd (m):";
            // 
            // txbOrdinata
            // 
            this.txbOrdinata.Location = new System.Drawing.Point(150, 47);
            this.txbOrdinata.Name = "txbOrdinata";
            this.txbOrdinata.Size = new System.Drawing.Size(60, 20);
            this.txbOrdinata.TabIndex = 4;
            // 
            // chkIsClean
            // 
            this.chkIsClean.AutoSize = true;
            this.chkIsClean.Location = new System.Drawing.Point(11, 76);
            this.chkIsClean.Name = "chkIsClean";
            this.chkIsClean.Size = new System.Drawing.Size(200, 17);
            this.chkIsClean.TabIndex = 5;
            this.chkIsClean.UseVisualStyleBackColor = true;
            this.chkIsClean.Text = "Ta bort vattenpunkter";
            // 
            // chkIsGeneralize
            // 
            this.chkIsGeneralize.AutoSize = true;
            this.chkIsGeneralize.Location = new System.Drawing.Point(11, 99);
            this.chkIsGeneralize.Name = "chkIsGeneralize";
            this.chkIsGeneralize.Size = new System.Drawing.Size(200, 17);
            this.chkIsGeneralize.TabIndex = 6;
            this.chkIsGeneralize.UseVisualStyleBackColor = true;
            this.chkIsGeneralize.Text = "Generalisera kurvorna";
            // 
            // chkIsCorrectCurves
            // 
            this.chkIsCorrectCurves.AutoSize = true;
            this.chkIsCorrectCurves.Location = new System.Drawing.Point(11, 122);
            this.chkIsCorrectCurves.Name = "chkIsCorrectCurves";
            this.chkIsCorrectCurves.Size = new System.Drawing.Size(200, 17);
            this.chkIsCorrectCurves.TabIndex = 7;
            this.chkIsCorrectCurves.UseVisualStyleBackColor = true;
            this.chkIsCorrectCurves.Text = "Korrigera kurvorna";
            // 
            // lblMinCurveLength
            // 
            this.lblMinCurveLength.AutoSize = true;
            this.lblMinCurveLength.Location = new System.Drawing.Point(8, 148);
            this.lblMinCurveLength.Name = "lblMinCurveLength";
            this.lblMinCurveLength.TabIndex = 8;
            this.lblMinCurveLength.Text = "Minsta kurvlängd (m):";
            // 
            // txbMinCurveLength
            // 
            this.txbMinCurveLength.Location = new System.Drawing.Point(150, 145);
            this.txbMinCurveLength.Name = "txbMinCurveLength";
            this.txbMinCurveLength.Size = new System.Drawing.Size(60, 20);
            this.txbMinCurveLength.TabIndex = 9;
            // 
            // lblMinGlappDist
            // 
            this.lblMinGlappDist.AutoSize = true;
            this.lblMinGlappDist.Location = new System.Drawing.Point(8, 174);
            this.lblMinGlappDist.Name = "lblMinGlappDist";
            this.lblMinGlappDist.TabIndex = 10;
            this.lblMinGlappDist.Text = "Största glapp (m):";
            // 
            // txbMinGlappDist
            // 
            this.txbMinGlappDist.Location = new System.Drawing.Point(150, 171);
            this.txbMinGlappDist.Name = "txbMinGlappDist";
            this.txbMinGlappDist.Size = new System.Drawing.Size(60, 20);
            this.txbMinGlappDist.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(180, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmElevationCurveSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 258);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbElevationCurves);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmElevationCurveSettings";
            this.Text = "Inställningar höjdkurvor";
            this.grbElevationCurves.ResumeLayout(false);
            this.grbElevationCurves.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbElevationCurves;
        private System.Windows.Forms.Label lblEquidistance;
        private System.Windows.Forms.TextBox txbEquidistance;
        private System.Windows.Forms.Label lblOrdinata;
        private System.Windows.Forms.TextBox txbOrdinata;
        private System.Windows.Forms.CheckBox chkIsClean;
        private System.Windows.Forms.CheckBox chkIsGeneralize;
        private System.Windows.Forms.CheckBox chkIsCorrectCurves;
        private System.Windows.Forms.Label lblMinCurveLength;
        private System.Windows.Forms.TextBox txbMinCurveLength;
        private System.Windows.Forms.Label lblMinGlappDist;
        private System.Windows.Forms.TextBox txbMinGlappDist;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
