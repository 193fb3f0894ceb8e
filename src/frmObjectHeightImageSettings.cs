/*
 * Dialog for choosing how object heights become an image: either grey values from the curve y =
 * A·x² + B·x + C, drawn as a preview, or one colour per whole metre of height, drawn over a
 * histogram of laser-point counts. The constructor takes the height range and the per-metre counts
 * and localises the captions. SetFormValues must run after the caller fills the public fields and
 * before the colour buttons are used, because it copies the fields into the controls and allocates
 * the colour array when it is null. Handlers repaint the two preview panels as the user types or
 * picks colours. Colours, the colour array and the mode change as soon as the user acts, while
 * pixel size, preset, coefficients, no-data value and ground tolerance are written back only in
 * btnOK_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;  

namespace LaserScanning
{
    public class frmObjectHeightImageSettings : System.Windows.Forms.Form 
    {
        #region Windows Form Designer generated code
        private System.Windows.Forms.GroupBox grbObjectHeightImage;
		private System.Windows.Forms.Label lblDefaultGraphs;
		private System.Windows.Forms.ComboBox cmbDefaultGraphs;
		private System.Windows.Forms.TextBox txbC;
		private System.Windows.Forms.TextBox txbB;
		private System.Windows.Forms.TextBox txbA;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblObjectHeightEq;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbPixelSize;
        private System.Windows.Forms.Label lblPixelSize;
        private System.Windows.Forms.Label lblMaxObjectHeight;
        private System.Windows.Forms.Label lblGreyValueOnNoValueData;
        private System.Windows.Forms.TextBox txbNoDataValue;
        private System.Windows.Forms.Label lblMinObjectHeight;
        private System.Windows.Forms.GroupBox grbLinear;
        private System.Windows.Forms.Label lblGreyValueMin;
        private System.Windows.Forms.Label lblObjectHeight;
        private System.Windows.Forms.Label lblGreyValue;
        private System.Windows.Forms.Panel pnlLinear;
        private System.Windows.Forms.GroupBox grbIntervall;
        private System.Windows.Forms.Label lblObjectHeightMax;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblNoDataColor;
        private System.Windows.Forms.Label lblColorInterval;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Panel pnlColorInterval;
        private System.Windows.Forms.Button btnColorAdd;
        private System.Windows.Forms.Button btnColorDelete;
        private System.Windows.Forms.Label lblHeightIntervalFrom;
        private System.Windows.Forms.NumericUpDown nudIntervalFrom;
        private System.Windows.Forms.Label lblHeightIntervalTo;
        private System.Windows.Forms.NumericUpDown nudIntervalTo;
        private System.Windows.Forms.Button btnNoDataColor;
        private System.Windows.Forms.RadioButton rdbLinear;
        private System.Windows.Forms.RadioButton rdbInterval;
        private ColorDialog colorDialog1;
        private Label lblMaxNumber;
        private Label label6;
        private Label lblGreyValueMax;
        private Label lblAddOrDelete;
        private Button btnGroundColor;
        private Label lblGroundColor;
        private ComboBox cmbGroundTolerance;
        private Label lblGroundTolerance;
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Largest and smallest histogram entries, found once in the constructor.
        /// GetPanelValueFromNormalFordelningIndex spreads counts across the panel width between
        /// these two, so the smallest count lands at x 0 and the largest at the right edge.
        /// </summary>
        private int m_MaxNumberOfLaserPointsInObjectHeightMeter=0;
        private int m_MinNumberOfLaserPointsInObjectHeightMeter=0;

        #region m_PanYScale
        private double m_PanYScale = 1;
        #endregion
        #region m_PanXScale
        /// <summary>
        /// Panel height over the largest histogram count, set in the constructor. A largest count
        /// of 0 makes this double division give infinity rather than throw.
        /// </summary>
        private double m_PanXScale = 1;
        #endregion
        #region m_PixelSize
        /// <summary>
        /// Read back from cmbPixelSize in btnOK_Click.
        /// </summary>
        public float m_PixelSize;
        #endregion
        /// <summary>
        /// Selects which group box and preview are shown. The radio handlers set
        /// m_ObjectHeightSettingType, and SetFormValues checks the matching radio button.
        /// </summary>
        public enum ObjectHeightSettingType : int
        {
            Linear,
            Interval            
        }
        #region m_ObjectHeightSettingType
        /// <summary>
        /// Set as soon as a radio button changes, not only on OK, so Cancel does not undo it.
        /// </summary>
        public ObjectHeightSettingType m_ObjectHeightSettingType;
        #endregion
        #region m_QuadricCofficient
        /// <summary>
        /// A, B and C of the grey-value curve. SetFormValues shows them only for own settings, and
        /// btnOK_Click stores them only when all three boxes hold numbers; otherwise the previous
        /// values remain.
        /// </summary>
        public double m_QuadricCofficient;
        #endregion
        #region m_LinearCofficient
        public double m_LinearCofficient;
        #endregion
        #region m_ConstnatTerm
        public double m_ConstantTerm;
        #endregion
        #region m_ImageSettingsType
        /// <summary>
        /// Converted to and from cmbDefaultGraphs.SelectedIndex by casting, so each enum value must
        /// equal the position of its entry as added in InitializeLanguage: own, linear, negative
        /// quadratic, positive quadratic.
        /// </summary>
        public ImageSettings.Image_Setting_Default_Type m_ImageSettingsType;
        #endregion
        #region m_minObjectHeightValue
        /// <summary>
        /// Height range from the constructor or SetObjectHeightMaxMin. It drives the preset
        /// coefficients, the spinner bounds, the colour array length and the dashed min and max
        /// lines in both previews.
        /// </summary>
        private double m_minObjectHeightValue;
        #endregion

        #region m_maxObjectHeightValue

        private double m_maxObjectHeightValue;

        #endregion 
        #region m_NoDataValue

        /// <summary>
        /// Grey value for cells without data. btnOK_Click replaces any value outside 0 to 255 with
        /// 255.
        /// </summary>
        public int m_NoDataValue;

		#endregion
        #region m_ColorInterval

        /// <summary>
        /// One colour per whole metre of height, index 0 being 0 m. The add and delete buttons
        /// overwrite ranges of this array in place, so an array the caller assigned changes at once
        /// and Cancel does not restore it.
        /// </summary>
        public Color[] m_ColorInterval;
        #endregion;

        #region m_NoDataColor
        public Color m_NoDataColor;

        #endregion
        #region m_GroundColor
        /// <summary>
        /// When not Color.Empty, the colour panel draws a thick line of this colour along the
        /// bottom row. Like m_NoDataColor, it is stored as soon as the user picks a colour.
        /// </summary>
        public Color m_GroundColor;

        #endregion
        #region m_GroundTolerance
        /// <summary>
        /// Shown with two decimals in the invariant culture so it matches the list entries 0.00 to
        /// 0.90.
        /// </summary>
        public double m_GroundTolerance;
        #endregion
        #region m_ObjectHeightNormalFordelning
        /// <summary>
        /// Laser-point count per whole metre of height. Its extremes scale the horizontal axis of
        /// the colour panel, and it is read with the same indexes as m_ColorInterval, so it needs
        /// at least as many entries as the colour array for the bars to draw.
        /// </summary>
        private int[] m_ObjectHeightNormalFordelning;
        #endregion
        /// <summary>
        /// The null test matters because components starts null and InitializeComponent never
        /// assigns it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.grbObjectHeightImage = new System.Windows.Forms.GroupBox();
            this.grbIntervall = new System.Windows.Forms.GroupBox();
            this.cmbGroundTolerance = new System.Windows.Forms.ComboBox();
            this.lblGroundTolerance = new System.Windows.Forms.Label();
            this.btnGroundColor = new System.Windows.Forms.Button();
            this.lblGroundColor = new System.Windows.Forms.Label();
            this.lblAddOrDelete = new System.Windows.Forms.Label();
            this.lblMaxNumber = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnNoDataColor = new System.Windows.Forms.Button();
            this.nudIntervalTo = new System.Windows.Forms.NumericUpDown();
            this.nudIntervalFrom = new System.Windows.Forms.NumericUpDown();
            this.lblHeightIntervalTo = new System.Windows.Forms.Label();
            this.lblHeightIntervalFrom = new System.Windows.Forms.Label();
            this.btnColorDelete = new System.Windows.Forms.Button();
            this.btnColorAdd = new System.Windows.Forms.Button();
            this.lblColorInterval = new System.Windows.Forms.Label();
            this.lblObjectHeightMax = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblNoDataColor = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.pnlColorInterval = new System.Windows.Forms.Panel();
            this.rdbInterval = new System.Windows.Forms.RadioButton();
            this.rdbLinear = new System.Windows.Forms.RadioButton();
            this.grbLinear = new System.Windows.Forms.GroupBox();
            this.lblGreyValueMin = new System.Windows.Forms.Label();
            this.lblGreyValueOnNoValueData = new System.Windows.Forms.Label();
            this.lblObjectHeight = new System.Windows.Forms.Label();
            this.lblGreyValue = new System.Windows.Forms.Label();
            this.pnlLinear = new System.Windows.Forms.Panel();
            this.cmbDefaultGraphs = new System.Windows.Forms.ComboBox();
            this.lblObjectHeightEq = new System.Windows.Forms.Label();
            this.lblDefaultGraphs = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txbC = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txbB = new System.Windows.Forms.TextBox();
            this.txbA = new System.Windows.Forms.TextBox();
            this.lblGreyValueMax = new System.Windows.Forms.Label();
            this.txbNoDataValue = new System.Windows.Forms.TextBox();
            this.lblMaxObjectHeight = new System.Windows.Forms.Label();
            this.lblMinObjectHeight = new System.Windows.Forms.Label();
            this.cmbPixelSize = new System.Windows.Forms.ComboBox();
            this.lblPixelSize = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.grbObjectHeightImage.SuspendLayout();
            this.grbIntervall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalFrom)).BeginInit();
            this.grbLinear.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbObjectHeightImage
            // 
            this.grbObjectHeightImage.Controls.Add(this.rdbInterval);
            this.grbObjectHeightImage.Controls.Add(this.rdbLinear);
            this.grbObjectHeightImage.Controls.Add(this.lblMaxObjectHeight);
            this.grbObjectHeightImage.Controls.Add(this.lblMinObjectHeight);
            this.grbObjectHeightImage.Controls.Add(this.cmbPixelSize);
            this.grbObjectHeightImage.Controls.Add(this.lblPixelSize);
            this.grbObjectHeightImage.Controls.Add(this.grbIntervall);
            this.grbObjectHeightImage.Controls.Add(this.grbLinear);
            this.grbObjectHeightImage.Location = new System.Drawing.Point(12, 12);
            this.grbObjectHeightImage.Name = "grbObjectHeightImage";
            this.grbObjectHeightImage.Size = new System.Drawing.Size(602, 370);
            this.grbObjectHeightImage.TabIndex = 4;
            this.grbObjectHeightImage.TabStop = false;
            this.grbObjectHeightImage.Text = "Objekthöjdbild";
            // 
            // grbIntervall
            // 
            this.grbIntervall.Controls.Add(this.cmbGroundTolerance);
            this.grbIntervall.Controls.Add(this.lblGroundTolerance);
            this.grbIntervall.Controls.Add(this.btnGroundColor);
            this.grbIntervall.Controls.Add(this.lblGroundColor);
            this.grbIntervall.Controls.Add(this.lblAddOrDelete);
            this.grbIntervall.Controls.Add(this.lblMaxNumber);
            this.grbIntervall.Controls.Add(this.label6);
            this.grbIntervall.Controls.Add(this.btnNoDataColor);
            this.grbIntervall.Controls.Add(this.nudIntervalTo);
            this.grbIntervall.Controls.Add(this.nudIntervalFrom);
            this.grbIntervall.Controls.Add(this.lblHeightIntervalTo);
            this.grbIntervall.Controls.Add(this.lblHeightIntervalFrom);
            this.grbIntervall.Controls.Add(this.btnColorDelete);
            this.grbIntervall.Controls.Add(this.btnColorAdd);
            this.grbIntervall.Controls.Add(this.lblColorInterval);
            this.grbIntervall.Controls.Add(this.lblObjectHeightMax);
            this.grbIntervall.Controls.Add(this.label7);
            this.grbIntervall.Controls.Add(this.lblNoDataColor);
            this.grbIntervall.Controls.Add(this.lblHeight);
            this.grbIntervall.Controls.Add(this.pnlColorInterval);
            this.grbIntervall.Location = new System.Drawing.Point(6, 49);
            this.grbIntervall.Name = "grbIntervall";
            this.grbIntervall.Size = new System.Drawing.Size(590, 312);
            this.grbIntervall.TabIndex = 85;
            this.grbIntervall.TabStop = false;
            this.grbIntervall.Text = "Färgskala";
            // 
            // cmbGroundTolerance
            // 
            this.cmbGroundTolerance.FormattingEnabled = true;
            this.cmbGroundTolerance.Items.AddRange(new object[] {
            "0.00",
            "0.01",
            "0.05",
            "0.10",
            "0.20",
            "0.30",
            "0.40",
            "0.50",
            "0.60",
            "0.70",
            "0.80",
            "0.90"});
            this.cmbGroundTolerance.Location = new System.Drawing.Point(139, 209);
            this.cmbGroundTolerance.Name = "cmbGroundTolerance";
            this.cmbGroundTolerance.Size = new System.Drawing.Size(52, 21);
            this.cmbGroundTolerance.TabIndex = 96;
            // 
            // lblGroundTolerance
            // 
            this.lblGroundTolerance.AutoSize = true;
            this.lblGroundTolerance.Location = new System.Drawing.Point(52, 212);
            this.lblGroundTolerance.Name = "lblGroundTolerance";
            this.lblGroundTolerance.Size = new System.Drawing.Size(73, 13);
            this.lblGroundTolerance.TabIndex = 95;
            this.lblGroundTolerance.Text = "Marktollerans:";
            // 
            // btnGroundColor
            // 
            this.btnGroundColor.Location = new System.Drawing.Point(141, 234);
            this.btnGroundColor.Name = "btnGroundColor";
            this.btnGroundColor.Size = new System.Drawing.Size(32, 15);
            this.btnGroundColor.TabIndex = 93;
            this.btnGroundColor.UseVisualStyleBackColor = true;
            this.btnGroundColor.Click += new System.EventHandler(this.btnGroundColor_Click);
            // 
            // lblGroundColor
            // 
            this.lblGroundColor.AutoSize = true;
            this.lblGroundColor.Location = new System.Drawing.Point(52, 235);
            this.lblGroundColor.Name = "lblGroundColor";
            this.lblGroundColor.Size = new System.Drawing.Size(52, 13);
            this.lblGroundColor.TabIndex = 94;
            this.lblGroundColor.Text = "Markfärg:";
            // 
            // lblAddOrDelete
            // 
            this.lblAddOrDelete.AutoSize = true;
            this.lblAddOrDelete.Location = new System.Drawing.Point(51, 112);
            this.lblAddOrDelete.Name = "lblAddOrDelete";
            this.lblAddOrDelete.Size = new System.Drawing.Size(154, 13);
            this.lblAddOrDelete.TabIndex = 92;
            this.lblAddOrDelete.Text = "Lägg till en färg/Ta bort en färg";
            // 
            // lblMaxNumber
            // 
            this.lblMaxNumber.AutoSize = true;
            this.lblMaxNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxNumber.Location = new System.Drawing.Point(571, 278);
            this.lblMaxNumber.Name = "lblMaxNumber";
            this.lblMaxNumber.Size = new System.Drawing.Size(0, 13);
            this.lblMaxNumber.TabIndex = 91;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(312, 278);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 90;
            this.label6.Text = "0 (st)";
            // 
            // btnNoDataColor
            // 
            this.btnNoDataColor.Location = new System.Drawing.Point(141, 257);
            this.btnNoDataColor.Name = "btnNoDataColor";
            this.btnNoDataColor.Size = new System.Drawing.Size(32, 15);
            this.btnNoDataColor.TabIndex = 5;
            this.btnNoDataColor.UseVisualStyleBackColor = true;
            this.btnNoDataColor.Click += new System.EventHandler(this.btnNoDataColor_Click);
            // 
            // nudIntervalTo
            // 
            this.nudIntervalTo.Location = new System.Drawing.Point(140, 80);
            this.nudIntervalTo.Name = "nudIntervalTo";
            this.nudIntervalTo.Size = new System.Drawing.Size(50, 20);
            this.nudIntervalTo.TabIndex = 2;
            // 
            // nudIntervalFrom
            // 
            this.nudIntervalFrom.Location = new System.Drawing.Point(140, 54);
            this.nudIntervalFrom.Name = "nudIntervalFrom";
            this.nudIntervalFrom.Size = new System.Drawing.Size(50, 20);
            this.nudIntervalFrom.TabIndex = 1;
            // 
            // lblHeightIntervalTo
            // 
            this.lblHeightIntervalTo.AutoSize = true;
            this.lblHeightIntervalTo.Location = new System.Drawing.Point(51, 82);
            this.lblHeightIntervalTo.Name = "lblHeightIntervalTo";
            this.lblHeightIntervalTo.Size = new System.Drawing.Size(74, 13);
            this.lblHeightIntervalTo.TabIndex = 89;
            this.lblHeightIntervalTo.Text = "Höjdintrvall till:";
            // 
            // lblHeightIntervalFrom
            // 
            this.lblHeightIntervalFrom.AutoSize = true;
            this.lblHeightIntervalFrom.Location = new System.Drawing.Point(51, 56);
            this.lblHeightIntervalFrom.Name = "lblHeightIntervalFrom";
            this.lblHeightIntervalFrom.Size = new System.Drawing.Size(83, 13);
            this.lblHeightIntervalFrom.TabIndex = 88;
            this.lblHeightIntervalFrom.Text = "Höjdintrvall från:";
            // 
            // btnColorDelete
            // 
            this.btnColorDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnColorDelete.Image = global::LaserScanning.Properties.Resources.arrow_delete;
            this.btnColorDelete.Location = new System.Drawing.Point(160, 130);
            this.btnColorDelete.Name = "btnColorDelete";
            this.btnColorDelete.Size = new System.Drawing.Size(30, 30);
            this.btnColorDelete.TabIndex = 4;
            this.btnColorDelete.UseVisualStyleBackColor = true;
            this.btnColorDelete.Click += new System.EventHandler(this.btnColorDelete_Click);
            // 
            // btnColorAdd
            // 
            this.btnColorAdd.Image = global::LaserScanning.Properties.Resources.arrow_add;
            this.btnColorAdd.Location = new System.Drawing.Point(124, 130);
            this.btnColorAdd.Name = "btnColorAdd";
            this.btnColorAdd.Size = new System.Drawing.Size(30, 30);
            this.btnColorAdd.TabIndex = 3;
            this.btnColorAdd.UseVisualStyleBackColor = true;
            this.btnColorAdd.Click += new System.EventHandler(this.btnColorAdd_Click);
            // 
            // lblColorInterval
            // 
            this.lblColorInterval.AutoSize = true;
            this.lblColorInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColorInterval.Location = new System.Drawing.Point(368, 278);
            this.lblColorInterval.Name = "lblColorInterval";
            this.lblColorInterval.Size = new System.Drawing.Size(110, 13);
            this.lblColorInterval.TabIndex = 27;
            this.lblColorInterval.Text = "Antal laserpunkter";
            // 
            // lblObjectHeightMax
            // 
            this.lblObjectHeightMax.AutoSize = true;
            this.lblObjectHeightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectHeightMax.Location = new System.Drawing.Point(309, 16);
            this.lblObjectHeightMax.Name = "lblObjectHeightMax";
            this.lblObjectHeightMax.Size = new System.Drawing.Size(0, 13);
            this.lblObjectHeightMax.TabIndex = 29;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(274, 262);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "0 (m)";
            // 
            // lblNoDataColor
            // 
            this.lblNoDataColor.AutoSize = true;
            this.lblNoDataColor.Location = new System.Drawing.Point(52, 258);
            this.lblNoDataColor.Name = "lblNoDataColor";
            this.lblNoDataColor.Size = new System.Drawing.Size(78, 13);
            this.lblNoDataColor.TabIndex = 82;
            this.lblNoDataColor.Text = "\"NoData\" färg:";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeight.Location = new System.Drawing.Point(237, 162);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(72, 13);
            this.lblHeight.TabIndex = 26;
            this.lblHeight.Text = "Objekt höjd";
            // 
            // pnlColorInterval
            // 
            this.pnlColorInterval.Location = new System.Drawing.Point(315, 19);
            this.pnlColorInterval.Name = "pnlColorInterval";
            this.pnlColorInterval.Size = new System.Drawing.Size(256, 256);
            this.pnlColorInterval.TabIndex = 25;
            this.pnlColorInterval.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlColorInterval_Paint);
            // 
            // rdbInterval
            // 
            this.rdbInterval.AutoSize = true;
            this.rdbInterval.Location = new System.Drawing.Point(490, 20);
            this.rdbInterval.Name = "rdbInterval";
            this.rdbInterval.Size = new System.Drawing.Size(71, 17);
            this.rdbInterval.TabIndex = 3;
            this.rdbInterval.TabStop = true;
            this.rdbInterval.Text = "Färgskala";
            this.rdbInterval.UseVisualStyleBackColor = true;
            this.rdbInterval.CheckedChanged += new System.EventHandler(this.rdbInterval_CheckedChanged);
            // 
            // rdbLinear
            // 
            this.rdbLinear.AutoSize = true;
            this.rdbLinear.Location = new System.Drawing.Point(409, 21);
            this.rdbLinear.Name = "rdbLinear";
            this.rdbLinear.Size = new System.Drawing.Size(75, 17);
            this.rdbLinear.TabIndex = 2;
            this.rdbLinear.TabStop = true;
            this.rdbLinear.Text = "Gråvärden";
            this.rdbLinear.UseVisualStyleBackColor = true;
            this.rdbLinear.CheckedChanged += new System.EventHandler(this.rdbLinear_CheckedChanged);
            // 
            // grbLinear
            // 
            this.grbLinear.Controls.Add(this.lblGreyValueMin);
            this.grbLinear.Controls.Add(this.lblGreyValueOnNoValueData);
            this.grbLinear.Controls.Add(this.lblObjectHeight);
            this.grbLinear.Controls.Add(this.lblGreyValue);
            this.grbLinear.Controls.Add(this.pnlLinear);
            this.grbLinear.Controls.Add(this.cmbDefaultGraphs);
            this.grbLinear.Controls.Add(this.lblObjectHeightEq);
            this.grbLinear.Controls.Add(this.lblDefaultGraphs);
            this.grbLinear.Controls.Add(this.label2);
            this.grbLinear.Controls.Add(this.label3);
            this.grbLinear.Controls.Add(this.txbC);
            this.grbLinear.Controls.Add(this.label1);
            this.grbLinear.Controls.Add(this.txbB);
            this.grbLinear.Controls.Add(this.txbA);
            this.grbLinear.Controls.Add(this.lblGreyValueMax);
            this.grbLinear.Controls.Add(this.txbNoDataValue);
            this.grbLinear.Location = new System.Drawing.Point(6, 49);
            this.grbLinear.Name = "grbLinear";
            this.grbLinear.Size = new System.Drawing.Size(590, 312);
            this.grbLinear.TabIndex = 84;
            this.grbLinear.TabStop = false;
            this.grbLinear.Text = "Gråvärden";
            // 
            // lblGreyValueMin
            // 
            this.lblGreyValueMin.AutoSize = true;
            this.lblGreyValueMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyValueMin.Location = new System.Drawing.Point(250, 262);
            this.lblGreyValueMin.Name = "lblGreyValueMin";
            this.lblGreyValueMin.Size = new System.Drawing.Size(54, 13);
            this.lblGreyValueMin.TabIndex = 28;
            this.lblGreyValueMin.Text = "0 (svart)";
            // 
            // lblGreyValueOnNoValueData
            // 
            this.lblGreyValueOnNoValueData.AutoSize = true;
            this.lblGreyValueOnNoValueData.Location = new System.Drawing.Point(15, 147);
            this.lblGreyValueOnNoValueData.Name = "lblGreyValueOnNoValueData";
            this.lblGreyValueOnNoValueData.Size = new System.Drawing.Size(99, 13);
            this.lblGreyValueOnNoValueData.TabIndex = 82;
            this.lblGreyValueOnNoValueData.Text = "\"NoData\" gråvärde";
            // 
            // lblObjectHeight
            // 
            this.lblObjectHeight.AutoSize = true;
            this.lblObjectHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectHeight.Location = new System.Drawing.Point(312, 278);
            this.lblObjectHeight.Name = "lblObjectHeight";
            this.lblObjectHeight.Size = new System.Drawing.Size(272, 13);
            this.lblObjectHeight.TabIndex = 27;
            this.lblObjectHeight.Text = "0                       Objekt höjd                    255";
            // 
            // lblGreyValue
            // 
            this.lblGreyValue.AutoSize = true;
            this.lblGreyValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyValue.Location = new System.Drawing.Point(250, 149);
            this.lblGreyValue.Name = "lblGreyValue";
            this.lblGreyValue.Size = new System.Drawing.Size(59, 13);
            this.lblGreyValue.TabIndex = 26;
            this.lblGreyValue.Text = "Gråvärde";
            // 
            // pnlLinear
            // 
            this.pnlLinear.Location = new System.Drawing.Point(315, 19);
            this.pnlLinear.Name = "pnlLinear";
            this.pnlLinear.Size = new System.Drawing.Size(256, 256);
            this.pnlLinear.TabIndex = 25;
            this.pnlLinear.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLinear_Paint);
            // 
            // cmbDefaultGraphs
            // 
            this.cmbDefaultGraphs.FormattingEnabled = true;
            this.cmbDefaultGraphs.Items.AddRange(new object[] {
            "Egen inställning",
            "Linjär",
            "Kvadratisk neg",
            "Kvadratisk pos"});
            this.cmbDefaultGraphs.Location = new System.Drawing.Point(106, 90);
            this.cmbDefaultGraphs.Name = "cmbDefaultGraphs";
            this.cmbDefaultGraphs.Size = new System.Drawing.Size(121, 21);
            this.cmbDefaultGraphs.TabIndex = 5;
            this.cmbDefaultGraphs.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultGraphs_SelectedIndexChanged);
            // 
            // lblObjectHeightEq
            // 
            this.lblObjectHeightEq.AutoSize = true;
            this.lblObjectHeightEq.Location = new System.Drawing.Point(13, 34);
            this.lblObjectHeightEq.Name = "lblObjectHeightEq";
            this.lblObjectHeightEq.Size = new System.Drawing.Size(209, 13);
            this.lblObjectHeightEq.TabIndex = 7;
            this.lblObjectHeightEq.Text = "Objekthöjd ekvation (y =  A * x² + B * x + C)";
            // 
            // lblDefaultGraphs
            // 
            this.lblDefaultGraphs.AutoSize = true;
            this.lblDefaultGraphs.Location = new System.Drawing.Point(15, 93);
            this.lblDefaultGraphs.Name = "lblDefaultGraphs";
            this.lblDefaultGraphs.Size = new System.Drawing.Size(86, 13);
            this.lblDefaultGraphs.TabIndex = 22;
            this.lblDefaultGraphs.Text = "Standardvärden:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "y=";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(76, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "*x² +";
            // 
            // txbC
            // 
            this.txbC.Location = new System.Drawing.Point(181, 55);
            this.txbC.Name = "txbC";
            this.txbC.Size = new System.Drawing.Size(46, 20);
            this.txbC.TabIndex = 4;
            this.txbC.TextChanged += new System.EventHandler(this.txbC_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(154, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "*x +";
            // 
            // txbB
            // 
            this.txbB.Location = new System.Drawing.Point(106, 55);
            this.txbB.Name = "txbB";
            this.txbB.Size = new System.Drawing.Size(46, 20);
            this.txbB.TabIndex = 3;
            this.txbB.TextChanged += new System.EventHandler(this.txbB_TextChanged);
            // 
            // txbA
            // 
            this.txbA.Location = new System.Drawing.Point(31, 55);
            this.txbA.Name = "txbA";
            this.txbA.Size = new System.Drawing.Size(46, 20);
            this.txbA.TabIndex = 2;
            this.txbA.TextChanged += new System.EventHandler(this.txbA_TextChanged);
            // 
            // lblGreyValueMax
            // 
            this.lblGreyValueMax.AutoSize = true;
            this.lblGreyValueMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyValueMax.Location = new System.Drawing.Point(250, 19);
            this.lblGreyValueMax.Name = "lblGreyValueMax";
            this.lblGreyValueMax.Size = new System.Drawing.Size(54, 13);
            this.lblGreyValueMax.TabIndex = 29;
            this.lblGreyValueMax.Text = "255 (vit)";
            // 
            // txbNoDataValue
            // 
            this.txbNoDataValue.Location = new System.Drawing.Point(120, 144);
            this.txbNoDataValue.Name = "txbNoDataValue";
            this.txbNoDataValue.Size = new System.Drawing.Size(46, 20);
            this.txbNoDataValue.TabIndex = 83;
            this.txbNoDataValue.TextChanged += new System.EventHandler(this.txbNoDataValue_TextChanged);
            // 
            // lblMaxObjectHeight
            // 
            this.lblMaxObjectHeight.AutoSize = true;
            this.lblMaxObjectHeight.Location = new System.Drawing.Point(273, 21);
            this.lblMaxObjectHeight.Name = "lblMaxObjectHeight";
            this.lblMaxObjectHeight.Size = new System.Drawing.Size(0, 13);
            this.lblMaxObjectHeight.TabIndex = 81;
            // 
            // lblMinObjectHeight
            // 
            this.lblMinObjectHeight.AutoSize = true;
            this.lblMinObjectHeight.Location = new System.Drawing.Point(160, 22);
            this.lblMinObjectHeight.Name = "lblMinObjectHeight";
            this.lblMinObjectHeight.Size = new System.Drawing.Size(0, 13);
            this.lblMinObjectHeight.TabIndex = 80;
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
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(472, 388);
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
            this.btnCancel.Location = new System.Drawing.Point(540, 388);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmObjectHeightImageSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 419);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbObjectHeightImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmObjectHeightImageSettings";
            this.Text = "Inställningar objekthöjdbild";
            this.grbObjectHeightImage.ResumeLayout(false);
            this.grbObjectHeightImage.PerformLayout();
            this.grbIntervall.ResumeLayout(false);
            this.grbIntervall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalFrom)).EndInit();
            this.grbLinear.ResumeLayout(false);
            this.grbLinear.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Order matters: the controls must exist first, and the range and counts must be stored
        /// before InitializeLanguage appends the range to its labels and LoadFormData prints the
        /// rounded max and the largest count. A null histogram throws in getTheMaxNumberInArray,
        /// and an empty one throws in getTheMinNumberInArray.
        /// </summary>
        public frmObjectHeightImageSettings(double maxObjectHeight, double minObjectHeight, int[] objectHeightNormalFordelning)
        {
            InitializeComponent();

            m_maxObjectHeightValue = maxObjectHeight;
            m_minObjectHeightValue = minObjectHeight;
            m_ObjectHeightNormalFordelning = objectHeightNormalFordelning;           
            m_MaxNumberOfLaserPointsInObjectHeightMeter = getTheMaxNumberInArray(m_ObjectHeightNormalFordelning);
            m_MinNumberOfLaserPointsInObjectHeightMeter = getTheMinNumberInArray(m_ObjectHeightNormalFordelning);
            // With a largest count of 500 this is 256 / 500 = 0.512.
            m_PanXScale = (double)pnlColorInterval.Height / (double)m_MaxNumberOfLaserPointsInObjectHeightMeter;

            InitializeLanguage();
			LoadFormData();
        }

        /// <summary>
        /// Replaces each designer caption with text from GeneralClient.GetLedText, keyed by this
        /// form's name and a control key; OK and Cancel come from the shared "Common" section. The
        /// min and max labels get the height appended in fixed-point format, with the current
        /// culture's default number of decimals.
        /// </summary>
        private void InitializeLanguage()
        {

            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmObjectHeightImageSettings", GeneralClient.UserLanguage);
            //GroupBox
            grbObjectHeightImage.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbObjectHeightImage", GeneralClient.UserLanguage);
            lblPixelSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblPixelSize", GeneralClient.UserLanguage);
            lblMaxObjectHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMaxObjectHeight", GeneralClient.UserLanguage) + m_maxObjectHeightValue.ToString("F");
            lblMinObjectHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinObjectHeight", GeneralClient.UserLanguage) + m_minObjectHeightValue.ToString("F");
            rdbLinear.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "rdbLinear", GeneralClient.UserLanguage);
            rdbInterval.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "rdbInterval", GeneralClient.UserLanguage);
            //GroupBox
            grbIntervall.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbInterval", GeneralClient.UserLanguage);
            lblHeightIntervalFrom.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblHeightIntervalFrom", GeneralClient.UserLanguage);
            lblHeightIntervalTo.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblHeightIntervalTo", GeneralClient.UserLanguage);
            lblAddOrDelete.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblAddOrDelete", GeneralClient.UserLanguage);
            lblGroundTolerance.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGroundTolerance", GeneralClient.UserLanguage);
            lblGroundColor.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGroundColor", GeneralClient.UserLanguage);
            lblNoDataColor.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblNoDataColor", GeneralClient.UserLanguage);
            lblHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblHeight", GeneralClient.UserLanguage);
            lblColorInterval.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblColorInterval", GeneralClient.UserLanguage);
            //GroupBox
            grbLinear.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbLinear", GeneralClient.UserLanguage);
            lblObjectHeightEq.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblObjectHeightEq", GeneralClient.UserLanguage);
            lblDefaultGraphs.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblDefaultGraphs", GeneralClient.UserLanguage);
            // The preset list is rebuilt in this order so that SelectedIndex keeps lining up with
            // ImageSettings.Image_Setting_Default_Type.
            cmbDefaultGraphs.Items.Clear();
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_Own", GeneralClient.UserLanguage));
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_Linear", GeneralClient.UserLanguage));
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_QuadricNeg", GeneralClient.UserLanguage));
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_QuadricPos", GeneralClient.UserLanguage));
            lblGreyValueOnNoValueData.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValueOnNoValueData", GeneralClient.UserLanguage);
            lblGreyValueMax.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValueMax", GeneralClient.UserLanguage);
            lblGreyValue.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValue", GeneralClient.UserLanguage);
            lblGreyValueMin.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValueMin", GeneralClient.UserLanguage);
            lblObjectHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblObjectHeight", GeneralClient.UserLanguage);
            //Button
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);

        }
		/// <summary>
		/// Copies the public fields into the controls. It also sets the spinner bounds and
		/// allocates m_ColorInterval, so it must run after the fields are set and again after
		/// SetObjectHeightMaxMin.
		/// </summary>
		public void SetFormValues()
		{            
            // One decimal in the invariant culture, so 2 becomes "2.0" and 0.5 becomes "0.5",
            // matching the list entries whatever the user's culture.
            cmbPixelSize.Text = m_PixelSize.ToString("0.0",CultureInfo.InvariantCulture);
            // Setting SelectedIndex raises cmbDefaultGraphs_SelectedIndexChanged. That handler
            // overwrites the A, B and C boxes and their enabled state; a preset is computed from
            // the height range, own settings get the stored coefficients back.
            cmbDefaultGraphs.SelectedIndex = (int)m_ImageSettingsType;
            if (m_ImageSettingsType == ImageSettings.Image_Setting_Default_Type.OWN_SETTINGS)
            {
                // ToString uses the current culture and may write a comma; btnOK_Click and
                // pnlLinear_Paint turn commas into points before parsing.
                txbA.Text = m_QuadricCofficient.ToString();
                txbB.Text = m_LinearCofficient.ToString();
                txbC.Text = m_ConstantTerm.ToString();
            }
            txbNoDataValue.Text = m_NoDataValue.ToString();
            // The spinners cover the whole metres that enclose the range: a min of 0.4 and a max
            // of 12.3 give 0 to 13. Both spinners share these bounds, since they pick the start
            // and the exclusive end of one colour range.
            nudIntervalFrom.Minimum = nudIntervalTo.Minimum = (decimal)Math.Floor(m_minObjectHeightValue);
            nudIntervalFrom.Maximum =  nudIntervalTo.Maximum = (decimal)Math.Ceiling(m_maxObjectHeightValue);
            btnNoDataColor.BackColor = m_NoDataColor;
            btnGroundColor.BackColor = m_GroundColor;
            // 0.1 becomes "0.10", the same text as the list entry.
            cmbGroundTolerance.Text = m_GroundTolerance.ToString("0.00", CultureInfo.InvariantCulture);
            if (m_ColorInterval == null)
            {
                // Entry i is the height i metres from 0, as in the image and the histogram, so
                // there is one colour for every whole metre from 0 to ceil(max): a max of 12.3
                // gives 14. Every entry starts white.
                m_ColorInterval = new Color[(int)Math.Ceiling(m_maxObjectHeightValue) + 1];
                for (int i = m_ColorInterval.GetLowerBound(0); i <= m_ColorInterval.GetUpperBound(0); i++)
                {
                    m_ColorInterval[i] = Color.FromArgb(255, 255, 255);
                }
            }
            // Needs m_ColorInterval, which the block above guarantees; with 14 entries this is 256
            // / 14, about 18.3 pixels per metre.
            m_PanYScale = (double)pnlColorInterval.Width / (double)m_ColorInterval.Length;
            // Checking a radio button raises its CheckedChanged handler, which shows the matching
            // group box.
            if (m_ObjectHeightSettingType == ObjectHeightSettingType.Interval)
                rdbInterval.Checked = true;
            else if (m_ObjectHeightSettingType == ObjectHeightSettingType.Linear)
                rdbLinear.Checked = true;
		}
        /// <summary>
        /// Only stores the range. Labels filled in the constructor keep the old values, and the
        /// spinners and presets pick up the new range only when SetFormValues or a preset change
        /// runs later. An existing colour array is not resized.
        /// </summary>
        public void SetObjectHeightMaxMin(double max, double min)
        {
            m_maxObjectHeightValue = max;
            m_minObjectHeightValue = min;            
        }
        /// <summary>
        /// Starts from 0, so an empty array or one holding only negative counts yields 0; {3, 9, 2}
        /// yields 9.
        /// </summary>
        private int getTheMaxNumberInArray(int[] intArray)
        {
            int maxValue = 0;
            foreach (int i in intArray)
            {
                if (i > maxValue)
                    maxValue = i;
            }
            return maxValue;
        }
        /// <summary>
        /// Starts from the first element, so an empty array throws; {3, 9, 2} yields 2.
        /// </summary>
        private int getTheMinNumberInArray(int[] intArray)
        {
            int minValue = intArray[0];
            foreach (int i in intArray)
            {
                if (i < minValue)
                    minValue = i;
            }
            return minValue;
        }
		/// <summary>
		/// Writes the rounded-up max height beside the top of the colour panel and the largest
		/// count at the right end of its horizontal axis; a max of 12.3 shows 13.
		/// </summary>
		private void LoadFormData()
		{
            int maxValue = (int)Math.Ceiling(m_maxObjectHeightValue);
            lblObjectHeightMax.Text = maxValue.ToString();
            lblMaxNumber.Text = m_MaxNumberOfLaserPointsInObjectHeightMeter.ToString();

            // These labels auto-size to their new text, so moving each one left by its width puts
            // its right edge where the designer placed its left edge, next to a panel corner.
            lblObjectHeightMax.Left = lblObjectHeightMax.Left - lblObjectHeightMax.Width;
            lblMaxNumber.Left = lblMaxNumber.Left - lblMaxNumber.Width;
		}
        /// <summary>
        /// Bundles the three coefficient texts so CommonFunctions.isNumeric can test them together,
        /// as btnOK_Click and pnlLinear_Paint do.
        /// </summary>
        private object[] getTextBoxExpresions()
        {

              object[] values = {txbA.Text,txbB.Text,txbC.Text};
              return values;
  
        }
        /// <summary>
        /// Turns the box pink while its text is not numeric and repaints the curve. Refresh paints
        /// right away, so the preview follows each keystroke and each preset fill.
        /// </summary>
        private void txbA_TextChanged(object sender, EventArgs e)
        {
            if (!CommonFunctions.isNumeric(txbA.Text))
                txbA.BackColor = Color.LightPink;
            else
                txbA.BackColor = SystemColors.Window;
            pnlLinear.Refresh();
        }

        /// <summary>
        /// Same check and repaint as txbA_TextChanged, for B.
        /// </summary>
        private void txbB_TextChanged(object sender, EventArgs e)
        {
            if (!CommonFunctions.isNumeric(txbB.Text))
                txbB.BackColor = Color.LightPink;
            else
                txbB.BackColor = SystemColors.Window;
            pnlLinear.Refresh();
        }

        /// <summary>
        /// Same check and repaint as txbA_TextChanged, for C.
        /// </summary>
        private void txbC_TextChanged(object sender, EventArgs e)
        {
            if (!CommonFunctions.isNumeric(txbC.Text))
                txbC.BackColor = Color.LightPink;
            else
                txbC.BackColor = SystemColors.Window;
            pnlLinear.Refresh();
        }
        
        /// <summary>
        /// Fills A, B and C for a preset and locks the boxes, or clears and unlocks them for own
        /// settings; each text change repaints the curve. Every preset gives 255 at x = 0 and 0 at
        /// x = max − min. Equal max and min make the range zero, and the double divisions then give
        /// infinities rather than throwing. Indexes outside the four presets, such as -1, change
        /// nothing.
        /// </summary>
        private void cmbDefaultGraphs_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (cmbDefaultGraphs.SelectedIndex == (int)ImageSettings.Image_Setting_Default_Type.OWN_SETTINGS)
            {
                txbA.Text = "";
                txbB.Text = "";
                txbC.Text = "";
                SetTextBoxToEnable(true);
            }
            else if (cmbDefaultGraphs.SelectedIndex == (int)ImageSettings.Image_Setting_Default_Type.NORMAL_LINEAR)
            {
                txbA.Text = "0";
                // A straight line from 255 down to 0: a range of 25.5 gives B = -10.
                double doubleB = -(255 / (m_maxObjectHeightValue - m_minObjectHeightValue));
                // Up to five decimals in the current culture, so the separator may be a comma.
                string stringB = String.Format("{0:0.#####}", doubleB);
                txbB.Text = stringB;
                txbC.Text = "255";
                SetTextBoxToEnable(false);
            }
            else if (cmbDefaultGraphs.SelectedIndex == (int)ImageSettings.Image_Setting_Default_Type.QUADRATIC_NEG)
            {
                // A downward parabola with its top at x = 0: a range of 10 gives A = -2.55, and
                // y(10) = 255 − 255 = 0.
                string stringA = String.Format("{0:0.#####}", -(255 / Math.Pow(m_maxObjectHeightValue - m_minObjectHeightValue, 2)));
                txbA.Text = stringA;
                txbB.Text = "0";
                txbC.Text = "255";
                SetTextBoxToEnable(false);
            }
            else if (cmbDefaultGraphs.SelectedIndex == (int)ImageSettings.Image_Setting_Default_Type.QUADRATIC_POS)
            {
                // An upward parabola whose lowest point is at x = range: a range of 10 gives A =
                // 2.55 and B = -51, and y(10) = 255 − 510 + 255 = 0.
                string stringA = String.Format("{0:0.#####}", 255 / Math.Pow(m_maxObjectHeightValue - m_minObjectHeightValue, 2));
                txbA.Text = stringA;
                string stringB = String.Format("{0:0.#####}", -(510 / (m_maxObjectHeightValue - m_minObjectHeightValue)));
                txbB.Text = stringB;
                txbC.Text = "255";
                SetTextBoxToEnable(false);
            }
        }
        /// <summary>
        /// Copies the controls back into the public fields. The button's DialogResult closes the
        /// form with OK after this handler returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A comma is read as the decimal point, as in the other boxes; text that is not a
            // number leaves the previous size.
            m_PixelSize = (float)CommonFunctions.parseDouble(cmbPixelSize.Text, m_PixelSize);
            // SelectedIndex is cast straight to the enum, which relies on the list order built in
            // InitializeLanguage.
            m_ImageSettingsType = (ImageSettings.Image_Setting_Default_Type)cmbDefaultGraphs.SelectedIndex;

            object[] textBoxText = getTextBoxExpresions();

            if (CommonFunctions.isNumeric(textBoxText))
            {
                // Commas become points and the text is parsed in the invariant culture, so "1,5"
                // and "1.5" both give 1.5.
                m_QuadricCofficient = double.Parse(txbA.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_LinearCofficient = double.Parse(txbB.Text.Replace(",", "."),CultureInfo.InvariantCulture);
                m_ConstantTerm = double.Parse(txbC.Text.Replace(",", "."),CultureInfo.InvariantCulture);
            }
            // Only a whole number replaces the stored value. The range check runs on any numeric
            // text, so 300 and -5 both become 255, and a non-integer entry keeps the previous
            // value but still clamps it.
            if (CommonFunctions.isNumeric(txbNoDataValue.Text))
            {
                if (CommonFunctions.isInteger(txbNoDataValue.Text))
                    m_NoDataValue = Convert.ToInt32(txbNoDataValue.Text,CultureInfo.InvariantCulture);
                if (m_NoDataValue > 255 || m_NoDataValue < 0)
                    m_NoDataValue = 255;
            }
            // Accepts "0,10" as well as "0.10"; text that is not a number leaves the previous
            // tolerance.
            m_GroundTolerance = CommonFunctions.parseDouble(cmbGroundTolerance.Text, m_GroundTolerance);
        }
        /// <summary>
        /// The button's DialogResult already cancels the dialog. Fields changed by the colour and
        /// radio buttons keep their new values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The boxes are editable only for own settings; presets lock them so the computed values
        /// stay as shown.
        /// </summary>
        private void SetTextBoxToEnable(bool value)
        {
            if (value == true)
            {
                txbA.Enabled = true;
                txbB.Enabled = true;
                txbC.Enabled = true;
            }
            else
            {
                txbA.Enabled = false;
                txbB.Enabled = false;
                txbC.Enabled = false;
            }
        }

        /// <summary>
        /// Pink unless the text is a whole number, the only form btnOK_Click accepts.
        /// </summary>
        private void txbNoDataValue_TextChanged(object sender, EventArgs e)
        {
            if (!CommonFunctions.isNumeric(txbNoDataValue.Text))
            {
                txbNoDataValue.BackColor = Color.LightPink;
            }
            else if (!CommonFunctions.isInteger(txbNoDataValue.Text))
            {
                txbNoDataValue.BackColor = Color.LightPink;
            }
            else
                txbNoDataValue.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Draws the grey-value preview: white background, arrowed axes, dashed verticals at the
        /// min and max height, and the curve from the A, B and C boxes. One pixel is one unit on
        /// both axes, so x is the height as given and y is the grey value, 0 at the bottom and 255
        /// near the top of the 256-pixel panel. Any exception ends painting for that pass without a
        /// message.
        /// </summary>
        private void pnlLinear_Paint(object sender, PaintEventArgs e)
        {
              try
            {
                Graphics gfx = e.Graphics;

                gfx.FillRectangle(Brushes.White, pnlLinear.ClientRectangle);

                Point BottomLeft = new Point(0, pnlLinear.ClientRectangle.Height - 1);
                Point BottomRight = new Point(pnlLinear.ClientRectangle.Width - 1, pnlLinear.ClientRectangle.Height - 1);
                Point TopLeft = new Point(0,1);
                Pen axisPen = new Pen(Color.Black,1);

                axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat; //ser till att pilen hamnar I änden av linjen
                axisPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                gfx.DrawLine(axisPen, BottomLeft, BottomRight);
                gfx.DrawLine(axisPen, BottomLeft, TopLeft);

                // Height values are used directly as pixel columns and truncated: a max of 12.3
                // draws at x = 12.
                Point minY = new Point((int)m_minObjectHeightValue, pnlLinear.ClientRectangle.Height - 1);
                Point minX = new Point((int)m_minObjectHeightValue,0);
                Point maxY = new Point((int)m_maxObjectHeightValue, pnlLinear.ClientRectangle.Height - 1);
                Point maxX = new Point((int)m_maxObjectHeightValue,0);

                axisPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                axisPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                gfx.DrawLine(axisPen, minY, minX);
                gfx.DrawLine(axisPen, maxY, maxX);
                object[] textBoxText = getTextBoxExpresions();
                // The curve is drawn only when all three boxes are numeric, so an empty or pink
                // box leaves just the axes and dashed lines.
                if (CommonFunctions.isNumeric(textBoxText))
                {
                    axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat; //ser till att pilen hamnar I änden av linjen
                    axisPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    Point lastPoint = new Point(BottomLeft.X, BottomLeft.Y);
                    Point newPoint = new Point();
                    double faParam = 0;
                    // Covers columns 0 to width − 2; QuadricEquation puts the curve value for
                    // column i into faParam.
                    for ( int i = BottomLeft.X; i < BottomRight.X; i++)
                    {
                        CommonFunctions.QuadricEquation( double.Parse(txbA.Text.Replace(",", "."), CultureInfo.InvariantCulture), 
                            double.Parse(txbB.Text.Replace(",", "."), CultureInfo.InvariantCulture), 
                            double.Parse(txbC.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                            Convert.ToDouble(i, CultureInfo.InvariantCulture), ref faParam);
                        // Values outside 0 to 255 are skipped, and the next kept point is joined
                        // to the last kept one, so a gap becomes a straight segment. The first
                        // segment starts at the bottom-left corner.
                        if (faParam <= 255 && faParam >= 0)
                        {
                            newPoint.X = i;
                            // Flips to screen coordinates: with a height of 256, value 255 lands
                            // at y = 0 and value 0 at y = 255.
                            newPoint.Y = pnlLinear.ClientRectangle.Height - 1 - (int)faParam;
                            gfx.DrawLine(axisPen, lastPoint, newPoint);

                            lastPoint = newPoint;
                        }
                    }
                }
                axisPen.Dispose();
            }
            catch (Exception )
            {
               
            }
        }

        /// <summary>
        /// On OK, assigns the picked colour to each metre from the From spinner up to but not
        /// including To: From 2 and To 5 colour entries 2, 3 and 4, and equal values colour
        /// nothing. From then moves to To, so the next range starts where this one ended.
        /// </summary>
        private void btnColorAdd_Click(object sender, EventArgs e)
        {
            colorDialog1.AllowFullOpen = true;
            if (colorDialog1.ShowDialog(Owner) == DialogResult.OK)
            {
                for(int i = (int)nudIntervalFrom.Value; i < nudIntervalTo.Value;  i++)
                {
                    m_ColorInterval[i] = colorDialog1.Color;

                }
                pnlColorInterval.Refresh();
                nudIntervalFrom.Value = nudIntervalTo.Value;
            }
        }

        /// <summary>
        /// The two group boxes share one position, so showing one and hiding the other swaps the
        /// editor in place.
        /// </summary>
        private void rdbLinear_CheckedChanged(object sender, EventArgs e)
        {
            grbLinear.Visible = true;
            grbIntervall.Visible = false;
            m_ObjectHeightSettingType = ObjectHeightSettingType.Linear;
        }

        private void rdbInterval_CheckedChanged(object sender, EventArgs e)
        {
            grbIntervall.Visible = true;
            grbLinear.Visible = false;
            m_ObjectHeightSettingType = ObjectHeightSettingType.Interval;
        }

        /// <summary>
        /// Resets the same half-open From..To range to white, the colour SetFormValues starts with,
        /// and repaints; unlike adding, it leaves From where it is.
        /// </summary>
        private void btnColorDelete_Click(object sender, EventArgs e)
        {
             for(int i = (int)nudIntervalFrom.Value; i < nudIntervalTo.Value;  i++)
                {
                    m_ColorInterval[i] = Color.White;

                }
                pnlColorInterval.Refresh();
        }

        /// <summary>
        /// Draws the colour preview over the histogram, with height running up the panel and
        /// laser-point count running right. Each pixel row gets a bar in its metre's colour, out to
        /// that metre's count. Then come the axes, dashed lines at the min and max height, a black
        /// stepped outline of the histogram and, if set, a ground-colour line along the bottom.
        /// When a mapping helper reports out of range, the previous coordinate is kept. Any
        /// exception, such as a histogram shorter than the colour array, ends the pass silently.
        /// </summary>
        private void pnlColorInterval_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics gfx = e.Graphics;

                gfx.FillRectangle(Brushes.White, pnlColorInterval.ClientRectangle);
                Pen axisPen = new Pen(Color.Black, 1);
                Point ForeGroundPoint = new Point();
                Point NormalFordelningPoint = new Point();
                Point upperLeftPoint = new Point();
                Point upperRightPoint = new Point();


                if (m_ColorInterval != null)
                {
                    axisPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    axisPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    int panelYValue = 0, panelXValue = 0;
                    int colorIntervalIndex = 0;
                    // Runs over 0 to Height inclusive, but GetArrayIndexInPanel scales by width;
                    // the panel is 256 by 256, so the two agree. With 14 colours, row 128 maps to
                    // index 6 (128 × 13 / 256 = 6.5, truncated).
                    for (panelYValue = 0; panelYValue <= pnlColorInterval.Height; panelYValue++)
                    {
                        if (GetArrayIndexInPanel(panelYValue, ref colorIntervalIndex))
                            axisPen.Color = m_ColorInterval[colorIntervalIndex];
                        ForeGroundPoint.X = 0;
                        ForeGroundPoint.Y = pnlColorInterval.Height-panelYValue;
                        if (GetArrayIndexInPanel(panelYValue, ref colorIntervalIndex))
                            if (GetPanelValueFromNormalFordelningIndex(colorIntervalIndex, ref panelXValue))
                                NormalFordelningPoint.X = panelXValue;
                        NormalFordelningPoint.Y = pnlColorInterval.Height-panelYValue;
                        // A horizontal line from the left edge to the x of that metre's count, so
                        // all rows of one metre together form a coloured bar.
                        gfx.DrawLine(axisPen,ForeGroundPoint, NormalFordelningPoint);
                    }
                }
                axisPen.Color = Color.Black;
                //axis start som är x axeln 
                ForeGroundPoint.X = 0;
                ForeGroundPoint.Y = pnlColorInterval.ClientRectangle.Height - 1;
                NormalFordelningPoint.X = pnlColorInterval.ClientRectangle.Width - 1;
                NormalFordelningPoint.Y = pnlColorInterval.ClientRectangle.Height - 1;
                upperLeftPoint.X = 0;
                upperLeftPoint.Y = 1;
                axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat; //ser till att pilen hamnar I änden av linjen
                axisPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                gfx.DrawLine(axisPen, ForeGroundPoint, NormalFordelningPoint);
                gfx.DrawLine(axisPen, ForeGroundPoint, upperLeftPoint);
                //Start linjen till min och max
                ForeGroundPoint.X = 0;
                // Dashed lines at the min and max height, scaled by m_PanYScale: a max of 12.3
                // with 14 colours gives 256 − 224, so y 32.
                ForeGroundPoint.Y = pnlColorInterval.ClientRectangle.Height - (int)(m_minObjectHeightValue*m_PanYScale);
                NormalFordelningPoint.X = pnlColorInterval.ClientRectangle.Width - 1;
                NormalFordelningPoint.Y = pnlColorInterval.ClientRectangle.Height - (int)(m_minObjectHeightValue*m_PanYScale);
                upperLeftPoint.X = 0;
                upperLeftPoint.Y = pnlColorInterval.ClientRectangle.Height - (int)(m_maxObjectHeightValue*m_PanYScale);
                upperRightPoint.X = pnlColorInterval.ClientRectangle.Width - 1;
                upperRightPoint.Y = pnlColorInterval.ClientRectangle.Height - (int)(m_maxObjectHeightValue*m_PanYScale);
                axisPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                axisPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                gfx.DrawLine(axisPen, ForeGroundPoint, NormalFordelningPoint);
                gfx.DrawLine(axisPen, upperLeftPoint, upperRightPoint);
                if (m_ObjectHeightNormalFordelning != null)
                {
                    int panelXValue = 0, panelYValue = 0;
                    axisPen.Color = Color.Black;
                    axisPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    axisPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    axisPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    // Vertical step edges: for each metre but the last, a line at that metre's
                    // count from its y up to the next metre's y.
                    for (int index = 0; index < m_ObjectHeightNormalFordelning.GetUpperBound(0); index++)
                    {
                       if (GetPanelValueFromNormalFordelningIndex(index, ref panelXValue))
                            ForeGroundPoint.X = panelXValue;
                        if (GetPanelValueFromColorIntervalIndex(index, ref panelYValue))
                            ForeGroundPoint.Y = panelYValue;
                            
                        if (GetPanelValueFromNormalFordelningIndex(index, ref panelXValue))
                            NormalFordelningPoint.X = panelXValue;
                        if (GetPanelValueFromColorIntervalIndex(index+1, ref panelYValue))
                            NormalFordelningPoint.Y = panelYValue;
                        gfx.DrawLine(axisPen, ForeGroundPoint, NormalFordelningPoint);                   
                    }
                    // Horizontal step edges: at the top of each metre, from its count's x to the
                    // next metre's count's x, joining the vertical edges into one outline.
                    for (int index = 0; index < m_ObjectHeightNormalFordelning.GetUpperBound(0); index++)
                    {
                        if (GetPanelValueFromNormalFordelningIndex(index, ref panelXValue))
                            ForeGroundPoint.X = panelXValue;
                        if (GetPanelValueFromColorIntervalIndex(index+1, ref panelYValue))
                            ForeGroundPoint.Y = panelYValue;          
                        if (GetPanelValueFromNormalFordelningIndex(index+1, ref panelXValue))
                            NormalFordelningPoint.X = panelXValue;
                        if (GetPanelValueFromColorIntervalIndex(index+1, ref panelYValue))
                            NormalFordelningPoint.Y = panelYValue;
                        gfx.DrawLine(axisPen, ForeGroundPoint, NormalFordelningPoint);                     
                    }
                }

                // default(Color) equals Color.Empty, so an unset ground colour draws nothing.
                // Otherwise a 2-pixel line runs along the bottom row out to the count of metre 0.
                if (m_GroundColor != Color.Empty)
                {                    
                    int panelValue = 0;
                    axisPen.Color = m_GroundColor;
                    axisPen.Width = 2;
                    ForeGroundPoint.X = 0;
                    ForeGroundPoint.Y = pnlColorInterval.ClientRectangle.Height - 1;
                    // The return value is ignored here; the helper writes the x even when it falls
                    // outside the panel.
                    GetPanelValueFromNormalFordelningIndex(0, ref panelValue);
                    NormalFordelningPoint.X = panelValue;
                    NormalFordelningPoint.Y = pnlColorInterval.ClientRectangle.Height - 1;
                    gfx.DrawLine(axisPen, ForeGroundPoint, NormalFordelningPoint);                          
                }
                axisPen.Dispose();
            }
            catch (Exception )
            {
               
            } 
        }

        /// <summary>
        /// Stores the no-data colour as soon as it is picked; neither panel shows it, so no repaint
        /// follows.
        /// </summary>
        private void btnNoDataColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(Owner) == DialogResult.OK)
            {
                btnNoDataColor.BackColor = colorDialog1.Color;
                m_NoDataColor = btnNoDataColor.BackColor;
            }
        }

        private void btnGroundColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(Owner) == DialogResult.OK)
            {
                btnGroundColor.BackColor = colorDialog1.Color;
                m_GroundColor = btnGroundColor.BackColor;                              
                // Invalidate queues a repaint so the ground line shows the new colour.
                pnlColorInterval.Invalidate();
            }
        }
        #region Private Functions
        /// <summary>
        /// Maps a panel coordinate from 0 to Width onto a colour index by multiplying by the last
        /// index over the width and truncating: 0 gives 0, and Width gives the last index. Outside
        /// that range it returns false and leaves arrayIndex untouched.
        /// </summary>
        private bool GetArrayIndexInPanel(int panelValue, ref int arrayIndex)
        {            
            if (panelValue <= pnlColorInterval.Width && panelValue >= 0)
            {
                double specialScale = (double)m_ColorInterval.GetUpperBound(0) / (double)pnlColorInterval.Width;
                arrayIndex = (int)((double)panelValue * specialScale);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Maps a metre's count onto a panel x between the smallest and largest counts: with counts
        /// from 0 to 500, a count of 250 gives 128 on a 256-wide panel. The x is written even when
        /// it falls outside the panel, and then the method returns false. An index beyond the
        /// histogram throws.
        /// </summary>
        private bool GetPanelValueFromNormalFordelningIndex(int normalFordelningIndex, ref int panelXValue)
        {          
            int laserPointInObjectHeightMeter = m_ObjectHeightNormalFordelning[normalFordelningIndex];
            double specialScale = (double)pnlColorInterval.Width / (double)(m_MaxNumberOfLaserPointsInObjectHeightMeter-m_MinNumberOfLaserPointsInObjectHeightMeter);
            panelXValue = (int)((laserPointInObjectHeightMeter-m_MinNumberOfLaserPointsInObjectHeightMeter) * specialScale);
            if (panelXValue <= pnlColorInterval.Width && panelXValue >= 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Maps a colour index to a panel y, with index 0 at the bottom edge (y = Height) and the
        /// last index at the top (y = 0). With 14 colours, index 6 gives 256 − 6 × 256 / 13 ≈
        /// 137.8, truncated to 137. It returns false when the y falls outside 0 to Height.
        /// </summary>
        private bool GetPanelValueFromColorIntervalIndex(int colorIntervalIndex, ref int panelYValue)
        {
            double specialScale = (double)pnlColorInterval.Height / (double)m_ColorInterval.GetUpperBound(0);
            panelYValue = (int)(pnlColorInterval.Height - (double)colorIntervalIndex * specialScale);
            if (panelYValue <= pnlColorInterval.Height && panelYValue >= 0)
                return true;
            else
                return false;
        }
        #endregion End PreivateFunctions

                
    }
}
