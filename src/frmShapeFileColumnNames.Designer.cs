namespace LaserScanning
{
    partial class frmShapeFileColumnNames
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
            this.grbColumnNames = new System.Windows.Forms.GroupBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.cmbHeight = new System.Windows.Forms.ComboBox();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.cmbIntensity = new System.Windows.Forms.ComboBox();
            this.lblReturnNumber = new System.Windows.Forms.Label();
            this.cmbReturnNumber = new System.Windows.Forms.ComboBox();
            this.lblNumberOfReturns = new System.Windows.Forms.Label();
            this.cmbNumberOfReturns = new System.Windows.Forms.ComboBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.cmbClass = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbColumnNames.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbColumnNames
            // 
            this.grbColumnNames.Controls.Add(this.lblHeight);
            this.grbColumnNames.Controls.Add(this.cmbHeight);
            this.grbColumnNames.Controls.Add(this.lblIntensity);
            this.grbColumnNames.Controls.Add(this.cmbIntensity);
            this.grbColumnNames.Controls.Add(this.lblReturnNumber);
            this.grbColumnNames.Controls.Add(this.cmbReturnNumber);
            this.grbColumnNames.Controls.Add(this.lblNumberOfReturns);
            this.grbColumnNames.Controls.Add(this.cmbNumberOfReturns);
            this.grbColumnNames.Controls.Add(this.lblClass);
            this.grbColumnNames.Controls.Add(this.cmbClass);
            this.grbColumnNames.Location = new System.Drawing.Point(12, 12);
            this.grbColumnNames.Name = "grbColumnNames";
            this.grbColumnNames.Size = new System.Drawing.Size(298, 180);
            this.grbColumnNames.TabIndex = 0;
            this.grbColumnNames.TabStop = false;
            this.grbColumnNames.Text = "Kolumner i attributtabellen";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(15, 25);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(90, 13);
            this.lblHeight.TabIndex = 0;
            this.lblHeight.Text = "Höjd";
            // 
            // cmbHeight
            // 
            this.cmbHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHeight.FormattingEnabled = true;
            this.cmbHeight.Location = new System.Drawing.Point(130, 22);
            this.cmbHeight.Name = "cmbHeight";
            this.cmbHeight.Size = new System.Drawing.Size(150, 21);
            this.cmbHeight.TabIndex = 1;
            // 
            // lblIntensity
            // 
            this.lblIntensity.AutoSize = true;
            this.lblIntensity.Location = new System.Drawing.Point(15, 55);
            this.lblIntensity.Name = "lblIntensity";
            this.lblIntensity.Size = new System.Drawing.Size(90, 13);
            this.lblIntensity.TabIndex = 2;
            this.lblIntensity.Text = "Intensitet";
            // 
            // cmbIntensity
            // 
            this.cmbIntensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIntensity.FormattingEnabled = true;
            this.cmbIntensity.Location = new System.Drawing.Point(130, 52);
            this.cmbIntensity.Name = "cmbIntensity";
            this.cmbIntensity.Size = new System.Drawing.Size(150, 21);
            this.cmbIntensity.TabIndex = 3;
            // 
            // lblReturnNumber
            // 
            this.lblReturnNumber.AutoSize = true;
            this.lblReturnNumber.Location = new System.Drawing.Point(15, 85);
            this.lblReturnNumber.Name = "lblReturnNumber";
            this.lblReturnNumber.Size = new System.Drawing.Size(90, 13);
            this.lblReturnNumber.TabIndex = 4;
            this.lblReturnNumber.Text = "Returnummer";
            // 
            // cmbReturnNumber
            // 
            this.cmbReturnNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReturnNumber.FormattingEnabled = true;
            this.cmbReturnNumber.Location = new System.Drawing.Point(130, 82);
            this.cmbReturnNumber.Name = "cmbReturnNumber";
            this.cmbReturnNumber.Size = new System.Drawing.Size(150, 21);
            this.cmbReturnNumber.TabIndex = 5;
            // 
            // lblNumberOfReturns
            // 
            this.lblNumberOfReturns.AutoSize = true;
            this.lblNumberOfReturns.Location = new System.Drawing.Point(15, 115);
            this.lblNumberOfReturns.Name = "lblNumberOfReturns";
            this.lblNumberOfReturns.Size = new System.Drawing.Size(90, 13);
            this.lblNumberOfReturns.TabIndex = 6;
            this.lblNumberOfReturns.Text = "Antal returer";
            // 
            // cmbNumberOfReturns
            // 
            this.cmbNumberOfReturns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumberOfReturns.FormattingEnabled = true;
            this.cmbNumberOfReturns.Location = new System.Drawing.Point(130, 112);
            this.cmbNumberOfReturns.Name = "cmbNumberOfReturns";
            this.cmbNumberOfReturns.Size = new System.Drawing.Size(150, 21);
            this.cmbNumberOfReturns.TabIndex = 7;
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(15, 145);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(90, 13);
            this.lblClass.TabIndex = 8;
            this.lblClass.Text = "Klass";
            // 
            // cmbClass
            // 
            this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass.FormattingEnabled = true;
            this.cmbClass.Location = new System.Drawing.Point(130, 142);
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new System.Drawing.Size(150, 21);
            this.cmbClass.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(180, 204);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(248, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmShapeFileColumnNames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 236);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbColumnNames);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShapeFileColumnNames";
            this.Text = "Kolumner i Shape-filen";
            this.grbColumnNames.ResumeLayout(false);
            this.grbColumnNames.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbColumnNames;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.ComboBox cmbHeight;
        private System.Windows.Forms.Label lblIntensity;
        private System.Windows.Forms.ComboBox cmbIntensity;
        private System.Windows.Forms.Label lblReturnNumber;
        private System.Windows.Forms.ComboBox cmbReturnNumber;
        private System.Windows.Forms.Label lblNumberOfReturns;
        private System.Windows.Forms.ComboBox cmbNumberOfReturns;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
