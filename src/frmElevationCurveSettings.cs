/*
 * A dialog for the elevation-curve settings. The caller fills the public fields, calls
 * SetFormValues to show them, then shows the form. OK copies the controls back into the fields and
 * closes with DialogResult OK; Cancel closes without touching them. The control texts are replaced
 * at construction by texts looked up for the user's language. Numbers are shown and parsed in the
 * invariant culture, with a comma accepted as the decimal sign.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace LaserScanning
{
    public partial class frmElevationCurveSettings : Form
    {
        /// <summary>
        /// Read by ElevationCurveSettings after the dialog closes with OK. btnOK_Click writes these
        /// fields, and SetFormValues reads them back into the controls.
        /// </summary>
        public float m_LaserDataEqudistance;
        public bool m_IsClean;
        public bool m_IsGeneralize;
        public float m_Ordinata;
        public bool m_IsCorrectCurves;
        public double m_minCurveLength;
        public double m_minGlappDist;

        public frmElevationCurveSettings()
        {
            // InitializeLanguage must come after InitializeComponent, because the controls it sets
            // texts on are created there; in the other order the first access would throw a
            // NullReferenceException.
            InitializeComponent();
            InitializeLanguage();
        }

        /// <summary>
        /// Each text is looked up under this form's name with the control's name as key, except the
        /// two buttons, which share the Common section; the looked-up texts replace the Swedish
        /// designer texts.
        /// </summary>
        private void InitializeLanguage()
        {
            //sets the titel
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmElevationCurveSettings", GeneralClient.UserLanguage);
            grbElevationCurves.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbElevationCurves", GeneralClient.UserLanguage);
            lblEquidistance.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblEquidistance", GeneralClient.UserLanguage);
            lblOrdinata.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblOrdinata", GeneralClient.UserLanguage);
            chkIsClean.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkIsClean", GeneralClient.UserLanguage);
            chkIsGeneralize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkIsGeneralize", GeneralClient.UserLanguage);
            chkIsCorrectCurves.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "chkIsCorrectCurves", GeneralClient.UserLanguage);
            lblMinCurveLength.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinCurveLength", GeneralClient.UserLanguage);
            lblMinGlappDist.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinGlappDist", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);
        }

        /// <summary>
        /// Call this after setting the public fields, so the controls show the current values.
        /// </summary>
        public void SetFormValues()
        {
            // Written with InvariantCulture so the decimal sign is always a period, which
            // btnOK_Click parses back to the same value.
            txbEquidistance.Text = m_LaserDataEqudistance.ToString(CultureInfo.InvariantCulture);
            txbOrdinata.Text = m_Ordinata.ToString(CultureInfo.InvariantCulture);
            chkIsClean.Checked = m_IsClean;
            chkIsGeneralize.Checked = m_IsGeneralize;
            chkIsCorrectCurves.Checked = m_IsCorrectCurves;
            txbMinCurveLength.Text = m_minCurveLength.ToString(CultureInfo.InvariantCulture);
            txbMinGlappDist.Text = m_minGlappDist.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Because btnOK has DialogResult OK, the form closes as soon as this handler returns. The
        /// three check boxes are always copied; the numbers are copied only when their text passes
        /// the checks below.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_IsClean = chkIsClean.Checked;
            m_IsGeneralize = chkIsGeneralize.Checked;
            m_IsCorrectCurves = chkIsCorrectCurves.Checked;
            // A text that is not a number above 0 leaves the value as it was.
            float equidistance;
            // The parse runs only when isNumeric accepts the text, and the comma is turned into a
            // period first: "0,5" becomes 0.5 and is kept, while "0" fails the above-zero test.
            if (CommonFunctions.isNumeric(txbEquidistance.Text) && (equidistance = float.Parse(txbEquidistance.Text.Replace(",", "."), CultureInfo.InvariantCulture)) > 0)
                m_LaserDataEqudistance = equidistance;
            // Unlike the equidistance, the starting height may be zero or negative.
            if (CommonFunctions.isNumeric(txbOrdinata.Text))
                m_Ordinata = float.Parse(txbOrdinata.Text.Replace(",", "."), CultureInfo.InvariantCulture);
            if (CommonFunctions.isNumeric(txbMinCurveLength.Text))
                m_minCurveLength = double.Parse(txbMinCurveLength.Text.Replace(",", "."), CultureInfo.InvariantCulture);
            if (CommonFunctions.isNumeric(txbMinGlappDist.Text))
                m_minGlappDist = double.Parse(txbMinGlappDist.Text.Replace(",", "."), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// btnCancel already carries DialogResult Cancel, so the form ends with Cancel and every
        /// public field keeps the value it had before the dialog opened.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
