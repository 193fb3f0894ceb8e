/*
 * A modal Windows Forms dialog that summarizes one LaserData set. It shows the file's name, size,
 * path and type, the coordinate and height systems, and the X/Y/Z extent. It also shows which
 * point attributes are present, the point count, counts per classification and counts per return
 * number. The LaserData constructor builds the controls, then replaces their captions with
 * localized texts, then copies values from the LaserData into the value labels once, with nothing
 * refreshing them later. Two buttons open height and intensity distribution dialogs modally; each
 * is fed ranges and the point collection from that same LaserData.
 */
using System;
using System.Windows.Forms;

namespace LaserScanning 
{
	public class frmLaserDataFileInformation : Form
	{
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the data shown by the form. Only the LaserData constructor assigns it, and
        /// FormData and both distribution click handlers read it.
        /// </summary>
        private LaserData m_LaserData;

        // Windows Controls
        private GroupBox grbFile;
        private Label lblFileSize;
        private Label lblFileName;
        private GroupBox grbCoordinateSys;
        private Label lblCoordSys;
        private Label lblFilePath;
        private GroupBox grbDomain;
        private Label lblFileType;
        private GroupBox grbFields;
        private Label lblMinEast;
        private Label lblMaxEast;
        private Label lblMaxHeight;
        private Label lblMinHeight;
        private Label lblMaxNorth;
        private Label lblMinNorth;
        private Label lblHeightSys;
        private Label lblPointClass;
        private Label lblIntensity;
        private Label lblFileTypeValue;
        private Label lblFilePathValue;
        private Label lblFileSizeValue;
        private Label lblFileNameValue;
        private Label lblHeightSysValue;
        private Label lblCoordSysValue;
        private Label lblMaxHeightValue;
        private Label lblMinHeightValue;
        private Label lblMaxNorthValue;
        private Label lblMinNorthValue;
        private Label lblMaxEastValue;
        private Label lblMinEastValue;
        private Label lblNumberOfReturnValue;
        private Label lblReturnNumberValue;
        private Label lblPointClassValue;
        private Label lblIntensityValue;
        private Label lblNumberOfReturn;
        private Label lblReturnNumber;
        private Button btnOK;
        private GroupBox grbContent;
        private Label lblNumberOfLaserPointsValue;
        private Label lblNumberOfLaserPoints;
        private GroupBox grbDistributionClass;
        private Label lblLowVeg;
        private Label lblGround;
        private Label lblUnClassified;
        private Label lblWater;
        private Label lblBuilding;
        private Label lblHeighVeg;
        private Label lblMedVeg;
        private Label lblRestValue;
        private Label lblUnClassifiedValue;
        private Label lblWaterValue;
        private Label lblBuildingValue;
        private Label lblHeighVegValue;
        private Label lblMedVegValue;
        private Label lblLowVegValue;
        private Label lblGroundValue;
        private Label lblRest;
        private GroupBox grbDistributionReturns;
        private Label lblReturn5Value;
        private Label lblReturn4Value;
        private Label lblReturn3Value;
        private Label lblReturn2Value;
        private Label lblReturn1Value;
        private Label lblReturn5;
        private Label lblReturn4;
        private Label lblReturn3;
        private Label lblReturn2;
        private Label lblReturn1;
        private Button btnHeightDistribution;
        private Button btnIntensityDistribution;

        /// <summary>
        /// Builds the controls only, so the captions keep the designer defaults and the value
        /// labels keep their placeholder texts. No localization or data fill happens here, and
        /// m_LaserData stays null, which the distribution buttons depend on.
        /// </summary>
        public frmLaserDataFileInformation()
		{
            // Initialize the windows controls
            InitializeComponent();
        }

        public frmLaserDataFileInformation(LaserData laserData)
        {
            // Initialize the windows controls
            InitializeComponent();
            // Must come after InitializeComponent, because the captions set there would otherwise
            // overwrite the localized texts, and because this.Name is only assigned there.
            InitializeLanguage();

            // Assigned before FormData because FormData dereferences it on every line.
            // InitializeLanguage and FormData write to separate label sets, so their relative
            // order does not matter.
            m_LaserData = laserData;
            FormData();
        }

        /// <summary>
        /// Each caption is looked up by application, this form's Name as section, a hard-coded
        /// control key and the user language. The title uses the form's own name as its key.
        /// Renaming the form's Name in InitializeComponent therefore changes the section used for
        /// every lookup except the OK button.
        /// </summary>
        private void InitializeLanguage()
        {
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmLaserDataFileInformation", GeneralClient.UserLanguage);
            this.grbFile.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbFile", GeneralClient.UserLanguage);
            this.lblFileName.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblFileName", GeneralClient.UserLanguage);
            this.lblFileSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblFileSize", GeneralClient.UserLanguage);
            this.lblFilePath.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblFilePath", GeneralClient.UserLanguage);
            this.lblFileType.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblFileType", GeneralClient.UserLanguage);
            this.grbCoordinateSys.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbCoordinateSys", GeneralClient.UserLanguage);
            this.lblCoordSys.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblCoordSys", GeneralClient.UserLanguage);
            this.lblHeightSys.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblHeightSys", GeneralClient.UserLanguage);
            this.grbDomain.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbDomain", GeneralClient.UserLanguage);
            this.lblMinEast.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinEast", GeneralClient.UserLanguage);
            this.lblMaxEast.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMaxEast", GeneralClient.UserLanguage);
            this.lblMinNorth.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinNorth", GeneralClient.UserLanguage);
            this.lblMaxNorth.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMaxNorth", GeneralClient.UserLanguage);
            this.lblMinHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinHeight", GeneralClient.UserLanguage);
            this.lblMaxHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMaxHeight", GeneralClient.UserLanguage);
            this.btnHeightDistribution.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "btnHeightDistribution", GeneralClient.UserLanguage);
            this.grbFields.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbFields", GeneralClient.UserLanguage);
            this.lblIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblIntensity", GeneralClient.UserLanguage);
            this.lblPointClass.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblPointClass", GeneralClient.UserLanguage);
            this.lblReturnNumber.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturnNumber", GeneralClient.UserLanguage);
            this.lblNumberOfReturn.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblNumberOfReturn", GeneralClient.UserLanguage);
            this.btnIntensityDistribution.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "btnIntensityDistribution", GeneralClient.UserLanguage);
            this.grbContent.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbContent", GeneralClient.UserLanguage);
            this.lblNumberOfLaserPoints.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblNumberOfLaserPoints", GeneralClient.UserLanguage);
            this.grbDistributionClass.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbDistributionClass", GeneralClient.UserLanguage);
            this.lblUnClassified.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblUnClassified", GeneralClient.UserLanguage);
            this.lblGround.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGround", GeneralClient.UserLanguage);
            this.lblLowVeg.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblLowVeg", GeneralClient.UserLanguage);
            this.lblMedVeg.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMedVeg", GeneralClient.UserLanguage);
            this.lblHeighVeg.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblHeighVeg", GeneralClient.UserLanguage);
            this.lblBuilding.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblBuilding", GeneralClient.UserLanguage);
            this.lblWater.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblWater", GeneralClient.UserLanguage);
            this.lblRest.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblRest", GeneralClient.UserLanguage);
            this.grbDistributionReturns.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbDistributionReturns", GeneralClient.UserLanguage);
            this.lblReturn1.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturn1", GeneralClient.UserLanguage);
            this.lblReturn2.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturn2", GeneralClient.UserLanguage);
            this.lblReturn3.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturn3", GeneralClient.UserLanguage);
            this.lblReturn4.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturn4", GeneralClient.UserLanguage);
            this.lblReturn5.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturn5", GeneralClient.UserLanguage);
            // The OK text comes from the shared "Common" section rather than this form's section,
            // so it is looked up under a key not specific to this form.
            this.btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
        }

        /// <summary>
        /// Takes a one-time snapshot of the data into the value labels, overwriting the designer
        /// placeholders such as "label20". Later changes to the LaserData are not reflected while
        /// the dialog is open.
        /// </summary>
        private void FormData()
        {
            //
            // Update LaserData Information
            //

            // File Information
            this.lblFileNameValue.Text = m_LaserData.LaserFileInfo.Name;
            // The length is shown as a plain integer with no unit or digit grouping, e.g. 10485760
            // rather than a value in MB.
            this.lblFileSizeValue.Text = m_LaserData.LaserFileInfo.Length.ToString();
            this.lblFilePathValue.Text = m_LaserData.LaserFileInfo.FullName;
            this.lblFileTypeValue.Text = m_LaserData.LaserFileType.ToString();
            // Coordinate System Information
            this.lblCoordSysValue.Text = m_LaserData.CoordinateSystem;
            this.lblHeightSysValue.Text = m_LaserData.HeightSystem;
            // Domain information
            this.lblMinEastValue.Text = m_LaserData.XMin.ToString("0.00");
            this.lblMaxEastValue.Text = m_LaserData.XMax.ToString("0.00");
            this.lblMinNorthValue.Text = m_LaserData.YMin.ToString("0.00");
            this.lblMaxNorthValue.Text = m_LaserData.YMax.ToString("0.00");
            this.lblMinHeightValue.Text = m_LaserData.ZMin.ToString("0.00");
            this.lblMaxHeightValue.Text = m_LaserData.ZMax.ToString("0.00");
            // Laser Data Fields
            this.lblIntensityValue.Text = m_LaserData.IsIntensityValuePresent.ToString();
            this.lblPointClassValue.Text = m_LaserData.IsClassificationValuePresent.ToString();
            this.lblReturnNumberValue.Text = m_LaserData.IsReturnNumberValuePresent.ToString();
            this.lblNumberOfReturnValue.Text = m_LaserData.IsNumerOfReturnsValuePresent.ToString();
            // Laser Point Content
            this.lblNumberOfLaserPointsValue.Text = m_LaserData.NumberOfLaserPoints.ToString();
            // Each count is requested by casting the PointClass enum member to int, so the method
            // receives the numeric class code.
            this.lblUnClassifiedValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Unclassified).ToString();
            this.lblGroundValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Ground).ToString();
            this.lblBuildingValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Building).ToString();
            this.lblLowVegValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.LowVegetation).ToString();
            this.lblMedVegValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.MediumVegetation).ToString();
            this.lblHeighVegValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.HighVegetation).ToString();
            this.lblWaterValue.Text = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Water).ToString();
            // Seven classes without their own label are summed into one "rest" figure. For
            // example, counts of 3, 0, 5, 0, 0, 0, 0 give 8. The sum is plain Int32 addition.
            Int32 RestValue = m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.LowPoint) +
                            m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.ModelKeyPoint) +
                            m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.NeverClassified) +
                            m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.OverlapPoints) +
                            m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Reserved1) +
                            m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Reserved2) +
                            m_LaserData.GetNumberOfClassification((int)LaserPoint.PointClass.Reserved3);
            this.lblRestValue.Text = RestValue.ToString();

            // Return numbers 1 to 5 are queried one by one. Counts for any higher return number
            // are not shown on this form.
            this.lblReturn1Value.Text = m_LaserData.GetNumberOfReturns(1).ToString();
            this.lblReturn2Value.Text = m_LaserData.GetNumberOfReturns(2).ToString();
            this.lblReturn3Value.Text = m_LaserData.GetNumberOfReturns(3).ToString();
            this.lblReturn4Value.Text = m_LaserData.GetNumberOfReturns(4).ToString();
            this.lblReturn5Value.Text = m_LaserData.GetNumberOfReturns(5).ToString();
        }

        /// <summary>
        /// Passes the Z range already computed on the LaserData together with its point collection.
        /// ShowDialog with this form as owner blocks until the child dialog closes.
        /// </summary>
        private void btnHeightDistribution_Click(object sender, EventArgs e)
        {
            frmLaserDataHeightDistribution frmHD =
                new frmLaserDataHeightDistribution(m_LaserData.ZMin, m_LaserData.ZMax, m_LaserData.LaserPoints);

            frmHD.ShowDialog(this);
            // A form shown with ShowDialog is hidden rather than disposed when closed, so it is
            // disposed explicitly here to release its handle and resources.
            frmHD.Dispose();
        }

        /// <summary>
        /// Wired to btnIntensityDistribution in InitializeComponent. It mirrors the height handler
        /// but passes the intensity range instead of the Z range.
        /// </summary>
        private void btnIntenceDistribution_Click(object sender, EventArgs e)
        {
            frmLaserDataIntensityDistribution frmID =
                new frmLaserDataIntensityDistribution(m_LaserData.IntensityMin, m_LaserData.IntensityMax, m_LaserData.LaserPoints);

            frmID.ShowDialog(this);
            frmID.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed members are released only on an explicit Dispose, not during finalization.
            // The null check covers the case where no components container was created.
            if( disposing )
            {
                if (components != null)  
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Layout is suspended on the form and on every group box while the controls are created
        /// and placed, then resumed at the end. This avoids repeated relayout while the controls
        /// are being configured. The caption texts set here are defaults that InitializeLanguage
        /// replaces, and the "labelNN" texts are placeholders that FormData overwrites. btnOK has
        /// DialogResult.OK, so clicking it closes the dialog when the form is shown with
        /// ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbFile = new System.Windows.Forms.GroupBox();
            this.lblFileTypeValue = new System.Windows.Forms.Label();
            this.lblFilePathValue = new System.Windows.Forms.Label();
            this.lblFileSizeValue = new System.Windows.Forms.Label();
            this.lblFileNameValue = new System.Windows.Forms.Label();
            this.lblFileType = new System.Windows.Forms.Label();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.grbCoordinateSys = new System.Windows.Forms.GroupBox();
            this.lblHeightSysValue = new System.Windows.Forms.Label();
            this.lblCoordSysValue = new System.Windows.Forms.Label();
            this.lblHeightSys = new System.Windows.Forms.Label();
            this.lblCoordSys = new System.Windows.Forms.Label();
            this.grbDomain = new System.Windows.Forms.GroupBox();
            this.btnHeightDistribution = new System.Windows.Forms.Button();
            this.lblMaxHeightValue = new System.Windows.Forms.Label();
            this.lblMinHeightValue = new System.Windows.Forms.Label();
            this.lblMaxNorthValue = new System.Windows.Forms.Label();
            this.lblMinNorthValue = new System.Windows.Forms.Label();
            this.lblMaxEastValue = new System.Windows.Forms.Label();
            this.lblMinEastValue = new System.Windows.Forms.Label();
            this.lblMaxHeight = new System.Windows.Forms.Label();
            this.lblMinHeight = new System.Windows.Forms.Label();
            this.lblMaxNorth = new System.Windows.Forms.Label();
            this.lblMinNorth = new System.Windows.Forms.Label();
            this.lblMaxEast = new System.Windows.Forms.Label();
            this.lblMinEast = new System.Windows.Forms.Label();
            this.grbFields = new System.Windows.Forms.GroupBox();
            this.btnIntensityDistribution = new System.Windows.Forms.Button();
            this.lblNumberOfReturnValue = new System.Windows.Forms.Label();
            this.lblReturnNumberValue = new System.Windows.Forms.Label();
            this.lblPointClassValue = new System.Windows.Forms.Label();
            this.lblIntensityValue = new System.Windows.Forms.Label();
            this.lblNumberOfReturn = new System.Windows.Forms.Label();
            this.lblReturnNumber = new System.Windows.Forms.Label();
            this.lblPointClass = new System.Windows.Forms.Label();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.grbContent = new System.Windows.Forms.GroupBox();
            this.grbDistributionReturns = new System.Windows.Forms.GroupBox();
            this.lblReturn5Value = new System.Windows.Forms.Label();
            this.lblReturn4Value = new System.Windows.Forms.Label();
            this.lblReturn3Value = new System.Windows.Forms.Label();
            this.lblReturn2Value = new System.Windows.Forms.Label();
            this.lblReturn1Value = new System.Windows.Forms.Label();
            this.lblReturn5 = new System.Windows.Forms.Label();
            this.lblReturn4 = new System.Windows.Forms.Label();
            this.lblReturn3 = new System.Windows.Forms.Label();
            this.lblReturn2 = new System.Windows.Forms.Label();
            this.lblReturn1 = new System.Windows.Forms.Label();
            this.grbDistributionClass = new System.Windows.Forms.GroupBox();
            this.lblRestValue = new System.Windows.Forms.Label();
            this.lblUnClassifiedValue = new System.Windows.Forms.Label();
            this.lblWaterValue = new System.Windows.Forms.Label();
            this.lblBuildingValue = new System.Windows.Forms.Label();
            this.lblHeighVegValue = new System.Windows.Forms.Label();
            this.lblMedVegValue = new System.Windows.Forms.Label();
            this.lblLowVegValue = new System.Windows.Forms.Label();
            this.lblGroundValue = new System.Windows.Forms.Label();
            this.lblRest = new System.Windows.Forms.Label();
            this.lblWater = new System.Windows.Forms.Label();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.lblHeighVeg = new System.Windows.Forms.Label();
            this.lblMedVeg = new System.Windows.Forms.Label();
            this.lblLowVeg = new System.Windows.Forms.Label();
            this.lblGround = new System.Windows.Forms.Label();
            this.lblUnClassified = new System.Windows.Forms.Label();
            this.lblNumberOfLaserPointsValue = new System.Windows.Forms.Label();
            this.lblNumberOfLaserPoints = new System.Windows.Forms.Label();
            this.grbFile.SuspendLayout();
            this.grbCoordinateSys.SuspendLayout();
            this.grbDomain.SuspendLayout();
            this.grbFields.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.grbDistributionReturns.SuspendLayout();
            this.grbDistributionClass.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbFile
            // 
            this.grbFile.Controls.Add(this.lblFileTypeValue);
            this.grbFile.Controls.Add(this.lblFilePathValue);
            this.grbFile.Controls.Add(this.lblFileSizeValue);
            this.grbFile.Controls.Add(this.lblFileNameValue);
            this.grbFile.Controls.Add(this.lblFileType);
            this.grbFile.Controls.Add(this.lblFilePath);
            this.grbFile.Controls.Add(this.lblFileSize);
            this.grbFile.Controls.Add(this.lblFileName);
            this.grbFile.Location = new System.Drawing.Point(12, 12);
            this.grbFile.Name = "grbFile";
            this.grbFile.Size = new System.Drawing.Size(271, 78);
            this.grbFile.TabIndex = 0;
            this.grbFile.TabStop = false;
            this.grbFile.Text = "Ursprung";
            // 
            // lblFileTypeValue
            // 
            this.lblFileTypeValue.AutoSize = true;
            this.lblFileTypeValue.Location = new System.Drawing.Point(62, 55);
            this.lblFileTypeValue.Name = "lblFileTypeValue";
            this.lblFileTypeValue.Size = new System.Drawing.Size(41, 13);
            this.lblFileTypeValue.TabIndex = 7;
            this.lblFileTypeValue.Text = "label20";
            // 
            // lblFilePathValue
            // 
            this.lblFilePathValue.AutoSize = true;
            this.lblFilePathValue.Location = new System.Drawing.Point(62, 42);
            this.lblFilePathValue.Name = "lblFilePathValue";
            this.lblFilePathValue.Size = new System.Drawing.Size(41, 13);
            this.lblFilePathValue.TabIndex = 6;
            this.lblFilePathValue.Text = "label19";
            // 
            // lblFileSizeValue
            // 
            this.lblFileSizeValue.AutoSize = true;
            this.lblFileSizeValue.Location = new System.Drawing.Point(62, 29);
            this.lblFileSizeValue.Name = "lblFileSizeValue";
            this.lblFileSizeValue.Size = new System.Drawing.Size(0, 13);
            this.lblFileSizeValue.TabIndex = 5;
            // 
            // lblFileNameValue
            // 
            this.lblFileNameValue.AutoSize = true;
            this.lblFileNameValue.Location = new System.Drawing.Point(62, 16);
            this.lblFileNameValue.Name = "lblFileNameValue";
            this.lblFileNameValue.Size = new System.Drawing.Size(0, 13);
            this.lblFileNameValue.TabIndex = 4;
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(6, 55);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(34, 13);
            this.lblFileType.TabIndex = 3;
            this.lblFileType.Text = "Filtyp:";
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.Location = new System.Drawing.Point(6, 42);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(47, 13);
            this.lblFilePath.TabIndex = 2;
            this.lblFilePath.Text = "Sökväg:";
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Location = new System.Drawing.Point(6, 29);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(51, 13);
            this.lblFileSize.TabIndex = 1;
            this.lblFileSize.Text = "Filstorlek:";
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(6, 16);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(46, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "Filnamn:";
            // 
            // grbCoordinateSys
            // 
            this.grbCoordinateSys.Controls.Add(this.lblHeightSysValue);
            this.grbCoordinateSys.Controls.Add(this.lblCoordSysValue);
            this.grbCoordinateSys.Controls.Add(this.lblHeightSys);
            this.grbCoordinateSys.Controls.Add(this.lblCoordSys);
            this.grbCoordinateSys.Location = new System.Drawing.Point(12, 96);
            this.grbCoordinateSys.Name = "grbCoordinateSys";
            this.grbCoordinateSys.Size = new System.Drawing.Size(271, 48);
            this.grbCoordinateSys.TabIndex = 1;
            this.grbCoordinateSys.TabStop = false;
            this.grbCoordinateSys.Text = "Koordinatsystem";
            // 
            // lblHeightSysValue
            // 
            this.lblHeightSysValue.AutoSize = true;
            this.lblHeightSysValue.Location = new System.Drawing.Point(99, 29);
            this.lblHeightSysValue.Name = "lblHeightSysValue";
            this.lblHeightSysValue.Size = new System.Drawing.Size(41, 13);
            this.lblHeightSysValue.TabIndex = 6;
            this.lblHeightSysValue.Text = "label22";
            // 
            // lblCoordSysValue
            // 
            this.lblCoordSysValue.AutoSize = true;
            this.lblCoordSysValue.Location = new System.Drawing.Point(99, 16);
            this.lblCoordSysValue.Name = "lblCoordSysValue";
            this.lblCoordSysValue.Size = new System.Drawing.Size(41, 13);
            this.lblCoordSysValue.TabIndex = 5;
            this.lblCoordSysValue.Text = "label21";
            // 
            // lblHeightSys
            // 
            this.lblHeightSys.AutoSize = true;
            this.lblHeightSys.Location = new System.Drawing.Point(6, 29);
            this.lblHeightSys.Name = "lblHeightSys";
            this.lblHeightSys.Size = new System.Drawing.Size(64, 13);
            this.lblHeightSys.TabIndex = 1;
            this.lblHeightSys.Text = "Höjdsystem:";
            // 
            // lblCoordSys
            // 
            this.lblCoordSys.AutoSize = true;
            this.lblCoordSys.Location = new System.Drawing.Point(6, 16);
            this.lblCoordSys.Name = "lblCoordSys";
            this.lblCoordSys.Size = new System.Drawing.Size(87, 13);
            this.lblCoordSys.TabIndex = 0;
            this.lblCoordSys.Text = "Koordinatsystem:";
            // 
            // grbDomain
            // 
            this.grbDomain.Controls.Add(this.btnHeightDistribution);
            this.grbDomain.Controls.Add(this.lblMaxHeightValue);
            this.grbDomain.Controls.Add(this.lblMinHeightValue);
            this.grbDomain.Controls.Add(this.lblMaxNorthValue);
            this.grbDomain.Controls.Add(this.lblMinNorthValue);
            this.grbDomain.Controls.Add(this.lblMaxEastValue);
            this.grbDomain.Controls.Add(this.lblMinEastValue);
            this.grbDomain.Controls.Add(this.lblMaxHeight);
            this.grbDomain.Controls.Add(this.lblMinHeight);
            this.grbDomain.Controls.Add(this.lblMaxNorth);
            this.grbDomain.Controls.Add(this.lblMinNorth);
            this.grbDomain.Controls.Add(this.lblMaxEast);
            this.grbDomain.Controls.Add(this.lblMinEast);
            this.grbDomain.Location = new System.Drawing.Point(12, 150);
            this.grbDomain.Name = "grbDomain";
            this.grbDomain.Size = new System.Drawing.Size(271, 100);
            this.grbDomain.TabIndex = 2;
            this.grbDomain.TabStop = false;
            this.grbDomain.Text = "Utbredning";
            // 
            // btnHeightDistribution
            // 
            this.btnHeightDistribution.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnHeightDistribution.Location = new System.Drawing.Point(185, 73);
            this.btnHeightDistribution.Name = "btnHeightDistribution";
            this.btnHeightDistribution.Size = new System.Drawing.Size(75, 21);
            this.btnHeightDistribution.TabIndex = 12;
            this.btnHeightDistribution.Text = "Fördelning";
            this.btnHeightDistribution.UseVisualStyleBackColor = true;
            this.btnHeightDistribution.Click += new System.EventHandler(this.btnHeightDistribution_Click);
            // 
            // lblMaxHeightValue
            // 
            this.lblMaxHeightValue.AutoSize = true;
            this.lblMaxHeightValue.Location = new System.Drawing.Point(70, 81);
            this.lblMaxHeightValue.Name = "lblMaxHeightValue";
            this.lblMaxHeightValue.Size = new System.Drawing.Size(41, 13);
            this.lblMaxHeightValue.TabIndex = 11;
            this.lblMaxHeightValue.Text = "label28";
            // 
            // lblMinHeightValue
            // 
            this.lblMinHeightValue.AutoSize = true;
            this.lblMinHeightValue.Location = new System.Drawing.Point(70, 68);
            this.lblMinHeightValue.Name = "lblMinHeightValue";
            this.lblMinHeightValue.Size = new System.Drawing.Size(41, 13);
            this.lblMinHeightValue.TabIndex = 10;
            this.lblMinHeightValue.Text = "label27";
            // 
            // lblMaxNorthValue
            // 
            this.lblMaxNorthValue.AutoSize = true;
            this.lblMaxNorthValue.Location = new System.Drawing.Point(70, 55);
            this.lblMaxNorthValue.Name = "lblMaxNorthValue";
            this.lblMaxNorthValue.Size = new System.Drawing.Size(41, 13);
            this.lblMaxNorthValue.TabIndex = 9;
            this.lblMaxNorthValue.Text = "label26";
            // 
            // lblMinNorthValue
            // 
            this.lblMinNorthValue.AutoSize = true;
            this.lblMinNorthValue.Location = new System.Drawing.Point(70, 42);
            this.lblMinNorthValue.Name = "lblMinNorthValue";
            this.lblMinNorthValue.Size = new System.Drawing.Size(41, 13);
            this.lblMinNorthValue.TabIndex = 8;
            this.lblMinNorthValue.Text = "label25";
            // 
            // lblMaxEastValue
            // 
            this.lblMaxEastValue.AutoSize = true;
            this.lblMaxEastValue.Location = new System.Drawing.Point(70, 29);
            this.lblMaxEastValue.Name = "lblMaxEastValue";
            this.lblMaxEastValue.Size = new System.Drawing.Size(41, 13);
            this.lblMaxEastValue.TabIndex = 7;
            this.lblMaxEastValue.Text = "label24";
            // 
            // lblMinEastValue
            // 
            this.lblMinEastValue.AutoSize = true;
            this.lblMinEastValue.Location = new System.Drawing.Point(70, 16);
            this.lblMinEastValue.Name = "lblMinEastValue";
            this.lblMinEastValue.Size = new System.Drawing.Size(41, 13);
            this.lblMinEastValue.TabIndex = 6;
            this.lblMinEastValue.Text = "label23";
            // 
            // lblMaxHeight
            // 
            this.lblMaxHeight.AutoSize = true;
            this.lblMaxHeight.Location = new System.Drawing.Point(6, 81);
            this.lblMaxHeight.Name = "lblMaxHeight";
            this.lblMaxHeight.Size = new System.Drawing.Size(55, 13);
            this.lblMaxHeight.TabIndex = 5;
            this.lblMaxHeight.Text = "Max. Höjd";
            // 
            // lblMinHeight
            // 
            this.lblMinHeight.AutoSize = true;
            this.lblMinHeight.Location = new System.Drawing.Point(6, 68);
            this.lblMinHeight.Name = "lblMinHeight";
            this.lblMinHeight.Size = new System.Drawing.Size(55, 13);
            this.lblMinHeight.TabIndex = 4;
            this.lblMinHeight.Text = "Min. Höjd:";
            // 
            // lblMaxNorth
            // 
            this.lblMaxNorth.AutoSize = true;
            this.lblMaxNorth.Location = new System.Drawing.Point(6, 55);
            this.lblMaxNorth.Name = "lblMaxNorth";
            this.lblMaxNorth.Size = new System.Drawing.Size(56, 13);
            this.lblMaxNorth.TabIndex = 3;
            this.lblMaxNorth.Text = "Max. Norr:";
            // 
            // lblMinNorth
            // 
            this.lblMinNorth.AutoSize = true;
            this.lblMinNorth.Location = new System.Drawing.Point(6, 42);
            this.lblMinNorth.Name = "lblMinNorth";
            this.lblMinNorth.Size = new System.Drawing.Size(53, 13);
            this.lblMinNorth.TabIndex = 2;
            this.lblMinNorth.Text = "Min. Norr:";
            // 
            // lblMaxEast
            // 
            this.lblMaxEast.AutoSize = true;
            this.lblMaxEast.Location = new System.Drawing.Point(6, 29);
            this.lblMaxEast.Name = "lblMaxEast";
            this.lblMaxEast.Size = new System.Drawing.Size(52, 13);
            this.lblMaxEast.TabIndex = 1;
            this.lblMaxEast.Text = "Max. Öst:";
            // 
            // lblMinEast
            // 
            this.lblMinEast.AutoSize = true;
            this.lblMinEast.Location = new System.Drawing.Point(6, 16);
            this.lblMinEast.Name = "lblMinEast";
            this.lblMinEast.Size = new System.Drawing.Size(49, 13);
            this.lblMinEast.TabIndex = 0;
            this.lblMinEast.Text = "Min. Öst:";
            // 
            // grbFields
            // 
            this.grbFields.Controls.Add(this.btnIntensityDistribution);
            this.grbFields.Controls.Add(this.lblNumberOfReturnValue);
            this.grbFields.Controls.Add(this.lblReturnNumberValue);
            this.grbFields.Controls.Add(this.lblPointClassValue);
            this.grbFields.Controls.Add(this.lblIntensityValue);
            this.grbFields.Controls.Add(this.lblNumberOfReturn);
            this.grbFields.Controls.Add(this.lblReturnNumber);
            this.grbFields.Controls.Add(this.lblPointClass);
            this.grbFields.Controls.Add(this.lblIntensity);
            this.grbFields.Location = new System.Drawing.Point(12, 256);
            this.grbFields.Name = "grbFields";
            this.grbFields.Size = new System.Drawing.Size(271, 82);
            this.grbFields.TabIndex = 3;
            this.grbFields.TabStop = false;
            this.grbFields.Text = "Attribut";
            // 
            // btnIntensityDistribution
            // 
            this.btnIntensityDistribution.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIntensityDistribution.Location = new System.Drawing.Point(185, 15);
            this.btnIntensityDistribution.Name = "btnIntensityDistribution";
            this.btnIntensityDistribution.Size = new System.Drawing.Size(75, 21);
            this.btnIntensityDistribution.TabIndex = 13;
            this.btnIntensityDistribution.Text = "Fördelning";
            this.btnIntensityDistribution.UseVisualStyleBackColor = true;
            this.btnIntensityDistribution.Click += new System.EventHandler(this.btnIntenceDistribution_Click);
            // 
            // lblNumberOfReturnValue
            // 
            this.lblNumberOfReturnValue.AutoSize = true;
            this.lblNumberOfReturnValue.Location = new System.Drawing.Point(99, 58);
            this.lblNumberOfReturnValue.Name = "lblNumberOfReturnValue";
            this.lblNumberOfReturnValue.Size = new System.Drawing.Size(41, 13);
            this.lblNumberOfReturnValue.TabIndex = 8;
            this.lblNumberOfReturnValue.Text = "label32";
            // 
            // lblReturnNumberValue
            // 
            this.lblReturnNumberValue.AutoSize = true;
            this.lblReturnNumberValue.Location = new System.Drawing.Point(99, 45);
            this.lblReturnNumberValue.Name = "lblReturnNumberValue";
            this.lblReturnNumberValue.Size = new System.Drawing.Size(41, 13);
            this.lblReturnNumberValue.TabIndex = 7;
            this.lblReturnNumberValue.Text = "label31";
            // 
            // lblPointClassValue
            // 
            this.lblPointClassValue.AutoSize = true;
            this.lblPointClassValue.Location = new System.Drawing.Point(99, 32);
            this.lblPointClassValue.Name = "lblPointClassValue";
            this.lblPointClassValue.Size = new System.Drawing.Size(41, 13);
            this.lblPointClassValue.TabIndex = 6;
            this.lblPointClassValue.Text = "label30";
            // 
            // lblIntensityValue
            // 
            this.lblIntensityValue.AutoSize = true;
            this.lblIntensityValue.Location = new System.Drawing.Point(99, 19);
            this.lblIntensityValue.Name = "lblIntensityValue";
            this.lblIntensityValue.Size = new System.Drawing.Size(41, 13);
            this.lblIntensityValue.TabIndex = 5;
            this.lblIntensityValue.Text = "label29";
            // 
            // lblNumberOfReturn
            // 
            this.lblNumberOfReturn.AutoSize = true;
            this.lblNumberOfReturn.Location = new System.Drawing.Point(6, 58);
            this.lblNumberOfReturn.Name = "lblNumberOfReturn";
            this.lblNumberOfReturn.Size = new System.Drawing.Size(76, 13);
            this.lblNumberOfReturn.TabIndex = 3;
            this.lblNumberOfReturn.Text = "Antalet returer:";
            // 
            // lblReturnNumber
            // 
            this.lblReturnNumber.AutoSize = true;
            this.lblReturnNumber.Location = new System.Drawing.Point(6, 45);
            this.lblReturnNumber.Name = "lblReturnNumber";
            this.lblReturnNumber.Size = new System.Drawing.Size(73, 13);
            this.lblReturnNumber.TabIndex = 2;
            this.lblReturnNumber.Text = "Returnummer:";
            // 
            // lblPointClass
            // 
            this.lblPointClass.AutoSize = true;
            this.lblPointClass.Location = new System.Drawing.Point(6, 32);
            this.lblPointClass.Name = "lblPointClass";
            this.lblPointClass.Size = new System.Drawing.Size(97, 13);
            this.lblPointClass.TabIndex = 1;
            this.lblPointClass.Text = "Punktklassifisering:";
            // 
            // lblIntensity
            // 
            this.lblIntensity.AutoSize = true;
            this.lblIntensity.Location = new System.Drawing.Point(6, 19);
            this.lblIntensity.Name = "lblIntensity";
            this.lblIntensity.Size = new System.Drawing.Size(53, 13);
            this.lblIntensity.TabIndex = 0;
            this.lblIntensity.Text = "Intensitet:";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(214, 629);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.grbDistributionReturns);
            this.grbContent.Controls.Add(this.grbDistributionClass);
            this.grbContent.Controls.Add(this.lblNumberOfLaserPointsValue);
            this.grbContent.Controls.Add(this.lblNumberOfLaserPoints);
            this.grbContent.Location = new System.Drawing.Point(12, 344);
            this.grbContent.Name = "grbContent";
            this.grbContent.Size = new System.Drawing.Size(271, 279);
            this.grbContent.TabIndex = 6;
            this.grbContent.TabStop = false;
            this.grbContent.Text = "Innehåll";
            // 
            // grbDistributionReturns
            // 
            this.grbDistributionReturns.Controls.Add(this.lblReturn5Value);
            this.grbDistributionReturns.Controls.Add(this.lblReturn4Value);
            this.grbDistributionReturns.Controls.Add(this.lblReturn3Value);
            this.grbDistributionReturns.Controls.Add(this.lblReturn2Value);
            this.grbDistributionReturns.Controls.Add(this.lblReturn1Value);
            this.grbDistributionReturns.Controls.Add(this.lblReturn5);
            this.grbDistributionReturns.Controls.Add(this.lblReturn4);
            this.grbDistributionReturns.Controls.Add(this.lblReturn3);
            this.grbDistributionReturns.Controls.Add(this.lblReturn2);
            this.grbDistributionReturns.Controls.Add(this.lblReturn1);
            this.grbDistributionReturns.Location = new System.Drawing.Point(12, 177);
            this.grbDistributionReturns.Name = "grbDistributionReturns";
            this.grbDistributionReturns.Size = new System.Drawing.Size(248, 92);
            this.grbDistributionReturns.TabIndex = 17;
            this.grbDistributionReturns.TabStop = false;
            this.grbDistributionReturns.Text = "Fördelning antalet returpulser";
            // 
            // lblReturn5Value
            // 
            this.lblReturn5Value.AutoSize = true;
            this.lblReturn5Value.Location = new System.Drawing.Point(58, 68);
            this.lblReturn5Value.Name = "lblReturn5Value";
            this.lblReturn5Value.Size = new System.Drawing.Size(41, 13);
            this.lblReturn5Value.TabIndex = 9;
            this.lblReturn5Value.Text = "label35";
            // 
            // lblReturn4Value
            // 
            this.lblReturn4Value.AutoSize = true;
            this.lblReturn4Value.Location = new System.Drawing.Point(58, 55);
            this.lblReturn4Value.Name = "lblReturn4Value";
            this.lblReturn4Value.Size = new System.Drawing.Size(41, 13);
            this.lblReturn4Value.TabIndex = 8;
            this.lblReturn4Value.Text = "label34";
            // 
            // lblReturn3Value
            // 
            this.lblReturn3Value.AutoSize = true;
            this.lblReturn3Value.Location = new System.Drawing.Point(58, 42);
            this.lblReturn3Value.Name = "lblReturn3Value";
            this.lblReturn3Value.Size = new System.Drawing.Size(41, 13);
            this.lblReturn3Value.TabIndex = 7;
            this.lblReturn3Value.Text = "label33";
            // 
            // lblReturn2Value
            // 
            this.lblReturn2Value.AutoSize = true;
            this.lblReturn2Value.Location = new System.Drawing.Point(58, 29);
            this.lblReturn2Value.Name = "lblReturn2Value";
            this.lblReturn2Value.Size = new System.Drawing.Size(41, 13);
            this.lblReturn2Value.TabIndex = 6;
            this.lblReturn2Value.Text = "label32";
            // 
            // lblReturn1Value
            // 
            this.lblReturn1Value.AutoSize = true;
            this.lblReturn1Value.Location = new System.Drawing.Point(58, 16);
            this.lblReturn1Value.Name = "lblReturn1Value";
            this.lblReturn1Value.Size = new System.Drawing.Size(41, 13);
            this.lblReturn1Value.TabIndex = 5;
            this.lblReturn1Value.Text = "label31";
            // 
            // lblReturn5
            // 
            this.lblReturn5.AutoSize = true;
            this.lblReturn5.Location = new System.Drawing.Point(6, 68);
            this.lblReturn5.Name = "lblReturn5";
            this.lblReturn5.Size = new System.Drawing.Size(45, 13);
            this.lblReturn5.TabIndex = 4;
            this.lblReturn5.Text = "Retur 5:";
            // 
            // lblReturn4
            // 
            this.lblReturn4.AutoSize = true;
            this.lblReturn4.Location = new System.Drawing.Point(6, 55);
            this.lblReturn4.Name = "lblReturn4";
            this.lblReturn4.Size = new System.Drawing.Size(45, 13);
            this.lblReturn4.TabIndex = 3;
            this.lblReturn4.Text = "Retur 4:";
            // 
            // lblReturn3
            // 
            this.lblReturn3.AutoSize = true;
            this.lblReturn3.Location = new System.Drawing.Point(6, 42);
            this.lblReturn3.Name = "lblReturn3";
            this.lblReturn3.Size = new System.Drawing.Size(45, 13);
            this.lblReturn3.TabIndex = 2;
            this.lblReturn3.Text = "Retur 3:";
            // 
            // lblReturn2
            // 
            this.lblReturn2.AutoSize = true;
            this.lblReturn2.Location = new System.Drawing.Point(6, 29);
            this.lblReturn2.Name = "lblReturn2";
            this.lblReturn2.Size = new System.Drawing.Size(45, 13);
            this.lblReturn2.TabIndex = 1;
            this.lblReturn2.Text = "Retur 2:";
            // 
            // lblReturn1
            // 
            this.lblReturn1.AutoSize = true;
            this.lblReturn1.Location = new System.Drawing.Point(6, 16);
            this.lblReturn1.Name = "lblReturn1";
            this.lblReturn1.Size = new System.Drawing.Size(45, 13);
            this.lblReturn1.TabIndex = 0;
            this.lblReturn1.Text = "Retur 1:";
            // 
            // grbDistributionClass
            // 
            this.grbDistributionClass.Controls.Add(this.lblRestValue);
            this.grbDistributionClass.Controls.Add(this.lblUnClassifiedValue);
            this.grbDistributionClass.Controls.Add(this.lblWaterValue);
            this.grbDistributionClass.Controls.Add(this.lblBuildingValue);
            this.grbDistributionClass.Controls.Add(this.lblHeighVegValue);
            this.grbDistributionClass.Controls.Add(this.lblMedVegValue);
            this.grbDistributionClass.Controls.Add(this.lblLowVegValue);
            this.grbDistributionClass.Controls.Add(this.lblGroundValue);
            this.grbDistributionClass.Controls.Add(this.lblRest);
            this.grbDistributionClass.Controls.Add(this.lblWater);
            this.grbDistributionClass.Controls.Add(this.lblBuilding);
            this.grbDistributionClass.Controls.Add(this.lblHeighVeg);
            this.grbDistributionClass.Controls.Add(this.lblMedVeg);
            this.grbDistributionClass.Controls.Add(this.lblLowVeg);
            this.grbDistributionClass.Controls.Add(this.lblGround);
            this.grbDistributionClass.Controls.Add(this.lblUnClassified);
            this.grbDistributionClass.Location = new System.Drawing.Point(12, 36);
            this.grbDistributionClass.Name = "grbDistributionClass";
            this.grbDistributionClass.Size = new System.Drawing.Size(248, 135);
            this.grbDistributionClass.TabIndex = 16;
            this.grbDistributionClass.TabStop = false;
            this.grbDistributionClass.Text = "Fördelning klassificering";
            // 
            // lblRestValue
            // 
            this.lblRestValue.AutoSize = true;
            this.lblRestValue.Location = new System.Drawing.Point(114, 109);
            this.lblRestValue.Name = "lblRestValue";
            this.lblRestValue.Size = new System.Drawing.Size(41, 13);
            this.lblRestValue.TabIndex = 15;
            this.lblRestValue.Text = "label33";
            // 
            // lblUnClassifiedValue
            // 
            this.lblUnClassifiedValue.AutoSize = true;
            this.lblUnClassifiedValue.Location = new System.Drawing.Point(114, 18);
            this.lblUnClassifiedValue.Name = "lblUnClassifiedValue";
            this.lblUnClassifiedValue.Size = new System.Drawing.Size(41, 13);
            this.lblUnClassifiedValue.TabIndex = 14;
            this.lblUnClassifiedValue.Text = "label32";
            // 
            // lblWaterValue
            // 
            this.lblWaterValue.AutoSize = true;
            this.lblWaterValue.Location = new System.Drawing.Point(114, 96);
            this.lblWaterValue.Name = "lblWaterValue";
            this.lblWaterValue.Size = new System.Drawing.Size(41, 13);
            this.lblWaterValue.TabIndex = 13;
            this.lblWaterValue.Text = "label31";
            // 
            // lblBuildingValue
            // 
            this.lblBuildingValue.AutoSize = true;
            this.lblBuildingValue.Location = new System.Drawing.Point(114, 83);
            this.lblBuildingValue.Name = "lblBuildingValue";
            this.lblBuildingValue.Size = new System.Drawing.Size(41, 13);
            this.lblBuildingValue.TabIndex = 12;
            this.lblBuildingValue.Text = "label30";
            // 
            // lblHeighVegValue
            // 
            this.lblHeighVegValue.AutoSize = true;
            this.lblHeighVegValue.Location = new System.Drawing.Point(114, 70);
            this.lblHeighVegValue.Name = "lblHeighVegValue";
            this.lblHeighVegValue.Size = new System.Drawing.Size(41, 13);
            this.lblHeighVegValue.TabIndex = 11;
            this.lblHeighVegValue.Text = "label29";
            // 
            // lblMedVegValue
            // 
            this.lblMedVegValue.AutoSize = true;
            this.lblMedVegValue.Location = new System.Drawing.Point(114, 57);
            this.lblMedVegValue.Name = "lblMedVegValue";
            this.lblMedVegValue.Size = new System.Drawing.Size(41, 13);
            this.lblMedVegValue.TabIndex = 10;
            this.lblMedVegValue.Text = "label28";
            // 
            // lblLowVegValue
            // 
            this.lblLowVegValue.AutoSize = true;
            this.lblLowVegValue.Location = new System.Drawing.Point(114, 44);
            this.lblLowVegValue.Name = "lblLowVegValue";
            this.lblLowVegValue.Size = new System.Drawing.Size(41, 13);
            this.lblLowVegValue.TabIndex = 9;
            this.lblLowVegValue.Text = "label27";
            // 
            // lblGroundValue
            // 
            this.lblGroundValue.AutoSize = true;
            this.lblGroundValue.Location = new System.Drawing.Point(114, 31);
            this.lblGroundValue.Name = "lblGroundValue";
            this.lblGroundValue.Size = new System.Drawing.Size(41, 13);
            this.lblGroundValue.TabIndex = 8;
            this.lblGroundValue.Text = "label26";
            // 
            // lblRest
            // 
            this.lblRest.AutoSize = true;
            this.lblRest.Location = new System.Drawing.Point(6, 109);
            this.lblRest.Name = "lblRest";
            this.lblRest.Size = new System.Drawing.Size(35, 13);
            this.lblRest.TabIndex = 7;
            this.lblRest.Text = "Övrig:";
            // 
            // lblWater
            // 
            this.lblWater.AutoSize = true;
            this.lblWater.Location = new System.Drawing.Point(6, 96);
            this.lblWater.Name = "lblWater";
            this.lblWater.Size = new System.Drawing.Size(41, 13);
            this.lblWater.TabIndex = 6;
            this.lblWater.Text = "Vatten:";
            // 
            // lblBuilding
            // 
            this.lblBuilding.AutoSize = true;
            this.lblBuilding.Location = new System.Drawing.Point(6, 83);
            this.lblBuilding.Name = "lblBuilding";
            this.lblBuilding.Size = new System.Drawing.Size(52, 13);
            this.lblBuilding.TabIndex = 5;
            this.lblBuilding.Text = "Byggnad:";
            // 
            // lblHeighVeg
            // 
            this.lblHeighVeg.AutoSize = true;
            this.lblHeighVeg.Location = new System.Drawing.Point(6, 70);
            this.lblHeighVeg.Name = "lblHeighVeg";
            this.lblHeighVeg.Size = new System.Drawing.Size(83, 13);
            this.lblHeighVeg.TabIndex = 4;
            this.lblHeighVeg.Text = "Hög vegetation:";
            // 
            // lblMedVeg
            // 
            this.lblMedVeg.AutoSize = true;
            this.lblMedVeg.Location = new System.Drawing.Point(6, 57);
            this.lblMedVeg.Name = "lblMedVeg";
            this.lblMedVeg.Size = new System.Drawing.Size(110, 13);
            this.lblMedVeg.TabIndex = 3;
            this.lblMedVeg.Text = "Medelhög vegetation:";
            // 
            // lblLowVeg
            // 
            this.lblLowVeg.AutoSize = true;
            this.lblLowVeg.Location = new System.Drawing.Point(6, 44);
            this.lblLowVeg.Name = "lblLowVeg";
            this.lblLowVeg.Size = new System.Drawing.Size(81, 13);
            this.lblLowVeg.TabIndex = 2;
            this.lblLowVeg.Text = "Låg vegetation:";
            // 
            // lblGround
            // 
            this.lblGround.AutoSize = true;
            this.lblGround.Location = new System.Drawing.Point(6, 31);
            this.lblGround.Name = "lblGround";
            this.lblGround.Size = new System.Drawing.Size(34, 13);
            this.lblGround.TabIndex = 1;
            this.lblGround.Text = "Mark:";
            // 
            // lblUnClassified
            // 
            this.lblUnClassified.AutoSize = true;
            this.lblUnClassified.Location = new System.Drawing.Point(6, 18);
            this.lblUnClassified.Name = "lblUnClassified";
            this.lblUnClassified.Size = new System.Drawing.Size(76, 13);
            this.lblUnClassified.TabIndex = 0;
            this.lblUnClassified.Text = "Oklassificerad:";
            // 
            // lblNumberOfLaserPointsValue
            // 
            this.lblNumberOfLaserPointsValue.AutoSize = true;
            this.lblNumberOfLaserPointsValue.Location = new System.Drawing.Point(135, 16);
            this.lblNumberOfLaserPointsValue.Name = "lblNumberOfLaserPointsValue";
            this.lblNumberOfLaserPointsValue.Size = new System.Drawing.Size(41, 13);
            this.lblNumberOfLaserPointsValue.TabIndex = 15;
            this.lblNumberOfLaserPointsValue.Text = "label18";
            // 
            // lblNumberOfLaserPoints
            // 
            this.lblNumberOfLaserPoints.AutoSize = true;
            this.lblNumberOfLaserPoints.Location = new System.Drawing.Point(6, 16);
            this.lblNumberOfLaserPoints.Name = "lblNumberOfLaserPoints";
            this.lblNumberOfLaserPoints.Size = new System.Drawing.Size(95, 13);
            this.lblNumberOfLaserPoints.TabIndex = 14;
            this.lblNumberOfLaserPoints.Text = "Antal laserpunkter:";
            // 
            // frmLaserDataFileInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 658);
            this.Controls.Add(this.grbContent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbFields);
            this.Controls.Add(this.grbDomain);
            this.Controls.Add(this.grbCoordinateSys);
            this.Controls.Add(this.grbFile);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLaserDataFileInformation";
            this.ShowInTaskbar = false;
            this.Text = "LaserData Information";
            this.grbFile.ResumeLayout(false);
            this.grbFile.PerformLayout();
            this.grbCoordinateSys.ResumeLayout(false);
            this.grbCoordinateSys.PerformLayout();
            this.grbDomain.ResumeLayout(false);
            this.grbDomain.PerformLayout();
            this.grbFields.ResumeLayout(false);
            this.grbFields.PerformLayout();
            this.grbContent.ResumeLayout(false);
            this.grbContent.PerformLayout();
            this.grbDistributionReturns.ResumeLayout(false);
            this.grbDistributionReturns.PerformLayout();
            this.grbDistributionClass.ResumeLayout(false);
            this.grbDistributionClass.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
