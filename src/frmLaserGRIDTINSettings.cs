/*
 * Shows a modal dialog for choosing between a GRID and a TIN surface and for the point filters
 * used to build it. The caller sets the public fields, calls SetFormValues to copy them into the
 * controls, shows the form, and reads the fields back after OK. InitializeLanguage runs in the
 * constructor and sets every control text from the text lookup. It also fills the point class list
 * that SetFormValues and btnOK_Click index by position. SetFormValues uses the LaserData object to
 * disable filters for values the data does not hold.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace LaserScanning
{
    public partial class frmLaserGRIDTINSettings : Form
    {
        /// <summary>
        /// Set by the caller before SetFormValues and read by it after the dialog closes with OK.
        /// btnOK_Click writes these fields; the arrays are new ones, so a cancelled dialog leaves
        /// the caller's arrays as they were.
        /// </summary>
        public LaserGRIDTINSettings.GRID_TIN_Type m_GRID_TIN_type;
        public int m_GRID_size;
        public int m_ComplementCellGRIDDistance;
        public int m_ComplementNumberDirections;
        public bool m_CreateBaseGroundGRID;
        public bool[] m_PointClasses;
        public bool[] m_ReturnNumbers;
        public double m_XMax, m_XMin, m_YMax, m_YMin, m_ZMax, m_ZMin;
        public int m_IntensityMax, m_IntensityMin;

        /// <summary>
        /// Read only in SetFormValues, for its three flags that say whether classification, return
        /// number and intensity values are present.
        /// </summary>
        private LaserData m_LaserData;

        public frmLaserGRIDTINSettings(LaserData laserData)
        {
            m_LaserData = laserData;
            // InitializeComponent must run first because it creates the controls whose Text
            // InitializeLanguage replaces.
            InitializeComponent();
            InitializeLanguage();
        }

        private void InitializeLanguage()
        {
            // Each text is looked up by application, form name and control name in the user's
            // language, replacing the designer's text; the OK and Cancel buttons use the shared
            // "Common" section instead of this form's name.
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmLaserGRIDTINSettings", GeneralClient.UserLanguage);
            grbType.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbType", GeneralClient.UserLanguage);
            rbGRID.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "rbGRID", GeneralClient.UserLanguage);
            rbTIN.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "rbTIN", GeneralClient.UserLanguage);
            grbGRID.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbGRID", GeneralClient.UserLanguage);
            lblGRIDSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGRIDSize", GeneralClient.UserLanguage);
            lblComplementDistance.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblComplementDistance", GeneralClient.UserLanguage);
            lblComplementDirections.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblComplementDirections", GeneralClient.UserLanguage);
            chkCreateBaseGroundGRID.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkCreateBaseGroundGRID", GeneralClient.UserLanguage);
            grbPointClasses.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbPointClasses", GeneralClient.UserLanguage);
            grbReturnNumbers.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbReturnNumbers", GeneralClient.UserLanguage);
            chkFirstReturn.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkFirstReturn", GeneralClient.UserLanguage);
            chkLastReturn.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkLastReturn", GeneralClient.UserLanguage);
            chkAllReturns.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkAllReturns", GeneralClient.UserLanguage);
            grbLimits.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbLimits", GeneralClient.UserLanguage);
            lblMax.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMax", GeneralClient.UserLanguage);
            lblMin.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMin", GeneralClient.UserLanguage);
            lblX.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblX", GeneralClient.UserLanguage);
            lblY.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblY", GeneralClient.UserLanguage);
            lblZ.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblZ", GeneralClient.UserLanguage);
            lblIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblIntensity", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);

            // One item per class code 0..13, in code order, so the item index is the class code.
            clbPointClasses.Items.Clear();
            // For code 2 the item text is "2 " followed by the looked-up name for key
            // "clbPointClasses_2".
            for (int i = 0; i < 14; i++)
                clbPointClasses.Items.Add(i.ToString() + " " + GeneralClient.GetLedText(GeneralClient.Application, this.Name, "clbPointClasses_" + i.ToString(), GeneralClient.UserLanguage));
        }

        /// <summary>
        /// Call this after setting the public fields. Filters the data has no values for are not
        /// used by the GRID/TIN, so their controls are disabled.
        /// </summary>
        public void SetFormValues()
        {
            rbGRID.Checked = m_GRID_TIN_type == LaserGRIDTINSettings.GRID_TIN_Type.GRID;
            rbTIN.Checked = m_GRID_TIN_type == LaserGRIDTINSettings.GRID_TIN_Type.TIN;
            txbGRIDSize.Text = m_GRID_size.ToString();
            txbComplementDistance.Text = m_ComplementCellGRIDDistance.ToString();
            txbComplementDirections.Text = m_ComplementNumberDirections.ToString();
            chkCreateBaseGroundGRID.Checked = m_CreateBaseGroundGRID;
            // The loop stops at the shorter of the two lengths: with a 10-entry array, items 10 to
            // 13 keep the unchecked state they were added with.
            for (int i = 0; i < clbPointClasses.Items.Count && i < m_PointClasses.Length; i++)
                clbPointClasses.SetItemChecked(i, m_PointClasses[i]);
            // m_ReturnNumbers must have at least three entries, in the order first, last, all;
            // btnOK_Click builds it in the same order.
            chkFirstReturn.Checked = m_ReturnNumbers[0];
            chkLastReturn.Checked = m_ReturnNumbers[1];
            chkAllReturns.Checked = m_ReturnNumbers[2];
            // Invariant culture writes a '.' decimal point whatever the user's regional settings
            // are.
            txbXMax.Text = m_XMax.ToString(CultureInfo.InvariantCulture);
            txbXMin.Text = m_XMin.ToString(CultureInfo.InvariantCulture);
            txbYMax.Text = m_YMax.ToString(CultureInfo.InvariantCulture);
            txbYMin.Text = m_YMin.ToString(CultureInfo.InvariantCulture);
            txbZMax.Text = m_ZMax.ToString(CultureInfo.InvariantCulture);
            txbZMin.Text = m_ZMin.ToString(CultureInfo.InvariantCulture);
            txbIntensityMax.Text = m_IntensityMax.ToString();
            txbIntensityMin.Text = m_IntensityMin.ToString();

            // A disabled control still holds the value written above, and btnOK_Click reads it all
            // the same. So for missing value kinds the fields come back with the values
            // SetFormValues put in.
            grbPointClasses.Enabled = m_LaserData.IsClassificationValuePresent;
            grbReturnNumbers.Enabled = m_LaserData.IsReturnNumberValuePresent;
            txbIntensityMax.Enabled = txbIntensityMin.Enabled = m_LaserData.IsIntensityValuePresent;
        }

        private void rbGRID_CheckedChanged(object sender, EventArgs e)
        {
            // The cell size, complementing and base-ground grid only apply to a GRID.
            grbGRID.Enabled = rbGRID.Checked;
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after this handler runs. A box that does
        /// not hold a number leaves its field at the earlier value.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If neither radio button is checked, the result is GRID.
            m_GRID_TIN_type = rbTIN.Checked ? LaserGRIDTINSettings.GRID_TIN_Type.TIN : LaserGRIDTINSettings.GRID_TIN_Type.GRID;
            // Only a positive size is stored: "0" or "-5" leaves m_GRID_size at its earlier value.
            // "10" passes both tests and is parsed again for the assignment.
            if (CommonFunctions.isInteger(txbGRIDSize.Text) && int.Parse(txbGRIDSize.Text) > 0)
                m_GRID_size = int.Parse(txbGRIDSize.Text);
            // Unlike the grid size, zero and negative values pass here and for the direction
            // count.
            if (CommonFunctions.isInteger(txbComplementDistance.Text))
                m_ComplementCellGRIDDistance = int.Parse(txbComplementDistance.Text);
            if (CommonFunctions.isInteger(txbComplementDirections.Text))
                m_ComplementNumberDirections = int.Parse(txbComplementDirections.Text);
            m_CreateBaseGroundGRID = chkCreateBaseGroundGRID.Checked;

            // The length comes from the list, so the result always has the 14 entries
            // InitializeLanguage added, even if the caller's array was shorter.
            m_PointClasses = new bool[clbPointClasses.Items.Count];
            for (int i = 0; i < clbPointClasses.Items.Count; i++)
                m_PointClasses[i] = clbPointClasses.GetItemChecked(i);
            m_ReturnNumbers = new bool[] { chkFirstReturn.Checked, chkLastReturn.Checked, chkAllReturns.Checked };

            // The current field is passed to parseDouble as the value to keep. Each bound is read
            // on its own, and Max and Min are not compared.
            m_XMax = CommonFunctions.parseDouble(txbXMax.Text, m_XMax);
            m_XMin = CommonFunctions.parseDouble(txbXMin.Text, m_XMin);
            m_YMax = CommonFunctions.parseDouble(txbYMax.Text, m_YMax);
            m_YMin = CommonFunctions.parseDouble(txbYMin.Text, m_YMin);
            m_ZMax = CommonFunctions.parseDouble(txbZMax.Text, m_ZMax);
            m_ZMin = CommonFunctions.parseDouble(txbZMin.Text, m_ZMin);
            if (CommonFunctions.isInteger(txbIntensityMax.Text))
                m_IntensityMax = int.Parse(txbIntensityMax.Text);
            if (CommonFunctions.isInteger(txbIntensityMin.Text))
                m_IntensityMin = int.Parse(txbIntensityMin.Text);
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so ShowDialog returns Cancel and no public field is
        /// written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
