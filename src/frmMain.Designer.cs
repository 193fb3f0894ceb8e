namespace LaserScanning
{
    partial class frmMain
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuArkiv = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenLaserData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveLaserData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGRIDTIN = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGRIDTINSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateGRIDTIN = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveGRIDTIN = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsLaserPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsIntensity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsSlope = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsRelief = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingsObjectHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateLaserPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateIntensity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateSlope = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateRelief = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateObjectHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuElevationCurves = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurveSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateCurves = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveCurvesShape = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveCurvesNewOCAD = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveCurvesOCAD = new System.Windows.Forms.ToolStripMenuItem();
            this.lstProgress = new System.Windows.Forms.ListBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.panImage = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.panImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuArkiv,
            this.mnuGRIDTIN,
            this.mnuImage,
            this.mnuElevationCurves});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuArkiv
            // 
            this.mnuArkiv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenLaserData,
            this.mnuFileInformation,
            this.mnuSaveLaserData,
            this.mnuExit});
            this.mnuArkiv.Name = "mnuArkiv";
            this.mnuArkiv.Text = "Arkiv";
            // 
            // mnuOpenLaserData
            // 
            this.mnuOpenLaserData.Name = "mnuOpenLaserData";
            this.mnuOpenLaserData.Text = "Öppna laserdata...";
            this.mnuOpenLaserData.Click += new System.EventHandler(this.mnuOpenLaserData_Click);
            // 
            // mnuFileInformation
            // 
            this.mnuFileInformation.Name = "mnuFileInformation";
            this.mnuFileInformation.Text = "Filinformation...";
            this.mnuFileInformation.Click += new System.EventHandler(this.mnuFileInformation_Click);
            // 
            // mnuSaveLaserData
            // 
            this.mnuSaveLaserData.Name = "mnuSaveLaserData";
            this.mnuSaveLaserData.Text = "Spara laserdata...";
            this.mnuSaveLaserData.Click += new System.EventHandler(this.mnuSaveLaserData_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "Avsluta";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuGRIDTIN
            // 
            this.mnuGRIDTIN.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGRIDTINSettings,
            this.mnuCreateGRIDTIN,
            this.mnuSaveGRIDTIN});
            this.mnuGRIDTIN.Name = "mnuGRIDTIN";
            this.mnuGRIDTIN.Text = "GRID/TIN";
            // 
            // mnuGRIDTINSettings
            // 
            this.mnuGRIDTINSettings.Name = "mnuGRIDTINSettings";
            this.mnuGRIDTINSettings.Text = "Inställningar...";
            this.mnuGRIDTINSettings.Click += new System.EventHandler(this.mnuGRIDTINSettings_Click);
            // 
            // mnuCreateGRIDTIN
            // 
            this.mnuCreateGRIDTIN.Name = "mnuCreateGRIDTIN";
            this.mnuCreateGRIDTIN.Text = "Skapa";
            this.mnuCreateGRIDTIN.Click += new System.EventHandler(this.mnuCreateGRIDTIN_Click);
            // 
            // mnuSaveGRIDTIN
            // 
            this.mnuSaveGRIDTIN.Name = "mnuSaveGRIDTIN";
            this.mnuSaveGRIDTIN.Text = "Spara...";
            this.mnuSaveGRIDTIN.Click += new System.EventHandler(this.mnuSaveGRIDTIN_Click);
            // 
            // mnuImage
            // 
            this.mnuImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImageSettings,
            this.mnuCreateImage,
            this.mnuSaveImage});
            this.mnuImage.Name = "mnuImage";
            this.mnuImage.Text = "Bild";
            // 
            // mnuImageSettings
            // 
            this.mnuImageSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettingsLaserPoint,
            this.mnuSettingsIntensity,
            this.mnuSettingsSlope,
            this.mnuSettingsRelief,
            this.mnuSettingsObjectHeight});
            this.mnuImageSettings.Name = "mnuImageSettings";
            this.mnuImageSettings.Text = "Inställningar";
            // 
            // mnuSettingsLaserPoint
            // 
            this.mnuSettingsLaserPoint.Name = "mnuSettingsLaserPoint";
            this.mnuSettingsLaserPoint.Text = "Punktklassbild...";
            this.mnuSettingsLaserPoint.Click += new System.EventHandler(this.mnuSettingsLaserPoint_Click);
            // 
            // mnuSettingsIntensity
            // 
            this.mnuSettingsIntensity.Name = "mnuSettingsIntensity";
            this.mnuSettingsIntensity.Text = "Intensitetsbild...";
            this.mnuSettingsIntensity.Click += new System.EventHandler(this.mnuSettingsIntensity_Click);
            // 
            // mnuSettingsSlope
            // 
            this.mnuSettingsSlope.Name = "mnuSettingsSlope";
            this.mnuSettingsSlope.Text = "Lutningsbild...";
            this.mnuSettingsSlope.Click += new System.EventHandler(this.mnuSettingsSlope_Click);
            // 
            // mnuSettingsRelief
            // 
            this.mnuSettingsRelief.Name = "mnuSettingsRelief";
            this.mnuSettingsRelief.Text = "Reliefskuggning...";
            this.mnuSettingsRelief.Click += new System.EventHandler(this.mnuSettingsRelief_Click);
            // 
            // mnuSettingsObjectHeight
            // 
            this.mnuSettingsObjectHeight.Name = "mnuSettingsObjectHeight";
            this.mnuSettingsObjectHeight.Text = "Objekthöjdsbild...";
            this.mnuSettingsObjectHeight.Click += new System.EventHandler(this.mnuSettingsObjectHeight_Click);
            // 
            // mnuCreateImage
            // 
            this.mnuCreateImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCreateLaserPoint,
            this.mnuCreateIntensity,
            this.mnuCreateSlope,
            this.mnuCreateRelief,
            this.mnuCreateObjectHeight});
            this.mnuCreateImage.Name = "mnuCreateImage";
            this.mnuCreateImage.Text = "Skapa";
            // 
            // mnuCreateLaserPoint
            // 
            this.mnuCreateLaserPoint.Name = "mnuCreateLaserPoint";
            this.mnuCreateLaserPoint.Text = "Punktklassbild";
            this.mnuCreateLaserPoint.Click += new System.EventHandler(this.mnuCreateLaserPoint_Click);
            // 
            // mnuCreateIntensity
            // 
            this.mnuCreateIntensity.Name = "mnuCreateIntensity";
            this.mnuCreateIntensity.Text = "Intensitetsbild";
            this.mnuCreateIntensity.Click += new System.EventHandler(this.mnuCreateIntensity_Click);
            // 
            // mnuCreateSlope
            // 
            this.mnuCreateSlope.Name = "mnuCreateSlope";
            this.mnuCreateSlope.Text = "Lutningsbild";
            this.mnuCreateSlope.Click += new System.EventHandler(this.mnuCreateSlope_Click);
            // 
            // mnuCreateRelief
            // 
            this.mnuCreateRelief.Name = "mnuCreateRelief";
            this.mnuCreateRelief.Text = "Reliefskuggning";
            this.mnuCreateRelief.Click += new System.EventHandler(this.mnuCreateRelief_Click);
            // 
            // mnuCreateObjectHeight
            // 
            this.mnuCreateObjectHeight.Name = "mnuCreateObjectHeight";
            this.mnuCreateObjectHeight.Text = "Objekthöjdsbild";
            this.mnuCreateObjectHeight.Click += new System.EventHandler(this.mnuCreateObjectHeight_Click);
            // 
            // mnuSaveImage
            // 
            this.mnuSaveImage.Name = "mnuSaveImage";
            this.mnuSaveImage.Text = "Spara bild...";
            this.mnuSaveImage.Click += new System.EventHandler(this.mnuSaveImage_Click);
            // 
            // mnuElevationCurves
            // 
            this.mnuElevationCurves.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCurveSettings,
            this.mnuCreateCurves,
            this.mnuSaveCurvesShape,
            this.mnuSaveCurvesNewOCAD,
            this.mnuSaveCurvesOCAD});
            this.mnuElevationCurves.Name = "mnuElevationCurves";
            this.mnuElevationCurves.Text = "Höjdkurvor";
            // 
            // mnuCurveSettings
            // 
            this.mnuCurveSettings.Name = "mnuCurveSettings";
            this.mnuCurveSettings.Text = "Inställningar...";
            this.mnuCurveSettings.Click += new System.EventHandler(this.mnuCurveSettings_Click);
            // 
            // mnuCreateCurves
            // 
            this.mnuCreateCurves.Name = "mnuCreateCurves";
            this.mnuCreateCurves.Text = "Skapa";
            this.mnuCreateCurves.Click += new System.EventHandler(this.mnuCreateCurves_Click);
            // 
            // mnuSaveCurvesShape
            // 
            this.mnuSaveCurvesShape.Name = "mnuSaveCurvesShape";
            this.mnuSaveCurvesShape.Text = "Spara som Shape-fil...";
            this.mnuSaveCurvesShape.Click += new System.EventHandler(this.mnuSaveCurvesShape_Click);
            // 
            // mnuSaveCurvesNewOCAD
            // 
            this.mnuSaveCurvesNewOCAD.Name = "mnuSaveCurvesNewOCAD";
            this.mnuSaveCurvesNewOCAD.Text = "Spara till ny OCAD-fil...";
            this.mnuSaveCurvesNewOCAD.Click += new System.EventHandler(this.mnuSaveCurvesNewOCAD_Click);
            // 
            // mnuSaveCurvesOCAD
            // 
            this.mnuSaveCurvesOCAD.Name = "mnuSaveCurvesOCAD";
            this.mnuSaveCurvesOCAD.Text = "Spara till befintlig OCAD-fil...";
            this.mnuSaveCurvesOCAD.Click += new System.EventHandler(this.mnuSaveCurvesOCAD_Click);
            // 
            // lstProgress
            // 
            this.lstProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.lstProgress.FormattingEnabled = true;
            this.lstProgress.HorizontalScrollbar = true;
            this.lstProgress.Location = new System.Drawing.Point(12, 32);
            this.lstProgress.Name = "lstProgress";
            this.lstProgress.Size = new System.Drawing.Size(280, 485);
            this.lstProgress.TabIndex = 1;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(12, 527);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Stoppa";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // panImage
            // 
            this.panImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panImage.AutoScroll = true;
            this.panImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panImage.Controls.Add(this.picImage);
            this.panImage.Location = new System.Drawing.Point(300, 32);
            this.panImage.Name = "panImage";
            this.panImage.Size = new System.Drawing.Size(472, 518);
            this.panImage.TabIndex = 3;
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(100, 50);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.panImage);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.lstProgress);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "OL Laser";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panImage.ResumeLayout(false);
            this.panImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuArkiv;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenLaserData;
        private System.Windows.Forms.ToolStripMenuItem mnuFileInformation;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveLaserData;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuGRIDTIN;
        private System.Windows.Forms.ToolStripMenuItem mnuGRIDTINSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateGRIDTIN;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveGRIDTIN;
        private System.Windows.Forms.ToolStripMenuItem mnuImage;
        private System.Windows.Forms.ToolStripMenuItem mnuImageSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingsLaserPoint;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingsIntensity;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingsSlope;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingsRelief;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingsObjectHeight;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateImage;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateLaserPoint;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateIntensity;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateSlope;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateRelief;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateObjectHeight;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveImage;
        private System.Windows.Forms.ToolStripMenuItem mnuElevationCurves;
        private System.Windows.Forms.ToolStripMenuItem mnuCurveSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateCurves;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveCurvesShape;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveCurvesNewOCAD;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveCurvesOCAD;
        private System.Windows.Forms.ListBox lstProgress;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Panel panImage;
        private System.Windows.Forms.PictureBox picImage;
    }
}
