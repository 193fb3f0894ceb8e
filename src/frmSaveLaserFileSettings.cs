/*
 * Lets the user pick which points to keep when a laser file is saved: point classes, returns, an
 * X/Y/Z box and an intensity range. The caller sets the public fields, calls SetFormValues to fill
 * the controls, shows the dialog and reads the fields back. btnOK_Click copies the check boxes
 * into the caller's arrays and parses the eight limit boxes. Groups for values the data lacks are
 * disabled, but their boxes are still read and written.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace LaserScanning
{
    public partial class frmSaveLaserFileSettings : Form
    {
        /// <summary>
        /// Set by SaveLaserFileSettings before SetFormValues and read back after OK. The two
        /// arrays are the caller's own: btnOK_Click writes the check boxes into them in place.
        /// m_PointClasses is indexed by LaserPoint.PointClass, m_ReturnNumbers holds first, last
        /// and all returns.
        /// </summary>
        public bool[] m_PointClasses;
        public bool[] m_ReturnNumbers;
        public double m_XMin;
        public double m_XMax;
        public double m_YMin;
        public double m_YMax;
        public double m_ZMin;
        public double m_ZMax;
        /// <summary>
        /// Intensity limits are whole numbers; btnOK_Click reads them as doubles and truncates
        /// them.
        /// </summary>
        public int m_IntensityMin;
        public int m_IntensityMax;
        /// <summary>
        /// Becomes true only in btnOK_Click, even when the limit boxes were not numeric; Cancel
        /// leaves it unchanged.
        /// </summary>
        public bool m_IsOK;

        /// <summary>
        /// One check box per LaserPoint.PointClass value, in the order of the enum.
        /// </summary>
        private CheckBox[] m_ChkPointClasses;

        /// <summary>
        /// The groups whose values LaserData does not test for this data (no intensity, class or
        /// return values in the file) are disabled.
        /// </summary>
        public frmSaveLaserFileSettings(LaserData laserData)
        {
            // Creates the controls, so it must run before the check box array is built from them.
            InitializeComponent();
            // Must be filled before InitializeLanguage, which loops over this array to set each
            // box's text.
            m_ChkPointClasses = new CheckBox[] { chkNeverClassified, chkUnclassified, chkGround, chkLowVegetation,
                chkMediumVegetation, chkHighVegetation, chkBuilding, chkLowPoint, chkModelKeyPoint, chkWater,
                chkReserved1, chkReserved2, chkOverlapPoints, chkReserved3 };
            InitializeLanguage();

            // A disabled group keeps its check boxes' state, and btnOK_Click still copies that
            // state back, so the values from SetFormValues pass through unchanged.
            grbPointClasses.Enabled = laserData.IsClassificationValuePresent;
            grbReturns.Enabled = laserData.IsReturnNumberValuePresent;
            grbIntensity.Enabled = laserData.IsIntensityValuePresent;
        }

        private void InitializeLanguage()
        {
            //sets the titel
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmSaveLaserFileSettings", GeneralClient.UserLanguage);
            grbPointClasses.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbPointClasses", GeneralClient.UserLanguage);
            // Each check box's text is looked up under its own control name, so renaming a check
            // box changes which text it gets.
            foreach (CheckBox chkPointClass in m_ChkPointClasses)
                chkPointClass.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, chkPointClass.Name, GeneralClient.UserLanguage);
            grbReturns.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbReturns", GeneralClient.UserLanguage);
            chkFirstReturn.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkFirstReturn", GeneralClient.UserLanguage);
            chkLastReturn.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkLastReturn", GeneralClient.UserLanguage);
            chkAllReturns.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkAllReturns", GeneralClient.UserLanguage);
            grbDomain.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbDomain", GeneralClient.UserLanguage);
            lblMin.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMin", GeneralClient.UserLanguage);
            lblMax.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMax", GeneralClient.UserLanguage);
            lblX.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblX", GeneralClient.UserLanguage);
            lblY.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblY", GeneralClient.UserLanguage);
            lblZ.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblZ", GeneralClient.UserLanguage);
            grbIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbIntensity", GeneralClient.UserLanguage);
            lblIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblIntensity", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);
        }

        /// <summary>
        /// Call this after setting the public fields. Numbers are shown with the invariant culture
        /// and at most two decimals, the precision LaserData filters with.
        /// </summary>
        public void SetFormValues()
        {
            // There are fourteen check boxes, so m_PointClasses needs at least fourteen elements
            // or this loop throws.
            for (int i = 0; i < m_ChkPointClasses.Length; i++)
                m_ChkPointClasses[i].Checked = m_PointClasses[i];
            // The returns array must hold at least three values: first, last and all.
            chkFirstReturn.Checked = m_ReturnNumbers[0];
            chkLastReturn.Checked = m_ReturnNumbers[1];
            chkAllReturns.Checked = m_ReturnNumbers[2];
            // "0.##" drops trailing zeros and rounds to two decimals, for example 1234.567 becomes
            // "1234.57" and 12.0 becomes "12".
            txbXMin.Text = m_XMin.ToString("0.##", CultureInfo.InvariantCulture);
            txbXMax.Text = m_XMax.ToString("0.##", CultureInfo.InvariantCulture);
            txbYMin.Text = m_YMin.ToString("0.##", CultureInfo.InvariantCulture);
            txbYMax.Text = m_YMax.ToString("0.##", CultureInfo.InvariantCulture);
            txbZMin.Text = m_ZMin.ToString("0.##", CultureInfo.InvariantCulture);
            txbZMax.Text = m_ZMax.ToString("0.##", CultureInfo.InvariantCulture);
            txbIntensityMin.Text = m_IntensityMin.ToString();
            txbIntensityMax.Text = m_IntensityMax.ToString();
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after this handler runs. If any box is not
        /// numeric, the limits keep their earlier values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_ChkPointClasses.Length; i++)
                m_PointClasses[i] = m_ChkPointClasses[i].Checked;
            m_ReturnNumbers[0] = chkFirstReturn.Checked;
            m_ReturnNumbers[1] = chkLastReturn.Checked;
            m_ReturnNumbers[2] = chkAllReturns.Checked;

            // All eight boxes are tested together, so one bad box keeps every limit at its earlier
            // value, including the valid ones.
            object[] values = new object[] { txbXMin.Text, txbXMax.Text, txbYMin.Text, txbYMax.Text, txbZMin.Text, txbZMax.Text, txbIntensityMin.Text, txbIntensityMax.Text };
            if (CommonFunctions.isNumeric(values))
            {
                // A comma is turned into a point before parsing with the invariant culture, so
                // "12,5" and "12.5" both give 12.5.
                m_XMin = double.Parse(txbXMin.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_XMax = double.Parse(txbXMax.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_YMin = double.Parse(txbYMin.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_YMax = double.Parse(txbYMax.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_ZMin = double.Parse(txbZMin.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_ZMax = double.Parse(txbZMax.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                // The cast truncates toward zero, for example "12.9" gives 12 and "-3.7" gives -3.
                m_IntensityMin = (int)double.Parse(txbIntensityMin.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_IntensityMax = (int)double.Parse(txbIntensityMax.Text.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            // Set after the limits whether or not they were parsed, so it only records that OK was
            // pressed.
            m_IsOK = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without OK leaves every public field and both arrays as SetFormValues found
            // them.
            this.Close();
        }
    }
}
