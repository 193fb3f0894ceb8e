using System;
using System.Windows.Forms;
using System.Globalization;

namespace LaserScanning
{
    public partial class frmOCADelevationSettings : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes with OK. btnOK_Click writes these fields, and
        /// SetFormValues reads them back into the controls.
        /// </summary>
        public float m_LaserDataEquidistance;
        public float m_MainCurveEquidistance;
        public int m_MainCurveCode;
        /// <summary>
        /// Number of curves between two main curves: the main equidistance in laser data
        /// equidistances, less one. Only that many of the nine help curve codes are used.
        /// </summary>
        public int m_HelpCurvesNumbers;
        public int[] m_HelpCurveCodes = new int[9];

        private ComboBox[] m_HelpCurveCombos;
        private Label[] m_HelpCurveLabels;

        /// <summary>
        /// The symbol combos hold the symbol numbers of the file, which are the codes the curves
        /// are written with. Only one of the two symbol lists is filled, depending on the version.
        /// </summary>
        public frmOCADelevationSettings(OCADfile ocadFile)
        {
            InitializeComponent();
            InitializeLanguage();
            m_HelpCurveCombos = new ComboBox[] { cmbHelpCurveCode1, cmbHelpCurveCode2, cmbHelpCurveCode3, cmbHelpCurveCode4, cmbHelpCurveCode5, cmbHelpCurveCode6, cmbHelpCurveCode7, cmbHelpCurveCode8, cmbHelpCurveCode9 };
            m_HelpCurveLabels = new Label[] { lblHelpCurve1, lblHelpCurve2, lblHelpCurve3, lblHelpCurve4, lblHelpCurve5, lblHelpCurve6, lblHelpCurve7, lblHelpCurve8, lblHelpCurve9 };

            foreach (OCADSymbol678 symbol in ocadFile.Symbols678)
                addSymbolNumber(symbol.SymNum);
            foreach (OCADSymbol symbol in ocadFile.Symbols)
                addSymbolNumber(symbol.SymNum);
        }

        private void InitializeLanguage()
        {
            //sets the titel
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmOCADelevationSettings", GeneralClient.UserLanguage);
            grbOCADElevation.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbOCADElevation", GeneralClient.UserLanguage);
            lblLaserDataEquidistance.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblLaserDataEquidistance", GeneralClient.UserLanguage);
            lblMainCurveEquidistance.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMainCurveEquidistance", GeneralClient.UserLanguage);
            lblMainCurveCode.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMainCurveCode", GeneralClient.UserLanguage);
            grbHelpCurves.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbHelpCurves", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);
        }

        private void addSymbolNumber(int symbolNumber)
        {
            cmbMainCurveCode.Items.Add(symbolNumber);
            foreach (ComboBox combo in m_HelpCurveCombos)
                combo.Items.Add(symbolNumber);
        }

        /// <summary>
        /// Call this after setting the public fields. The main equidistance is offered as 1 to 10
        /// laser data equidistances, so that at most nine curves lie between two main curves. A
        /// code that is not among the file's symbols leaves its combo empty.
        /// </summary>
        public void SetFormValues()
        {
            txbLaserDataEquidistance.Text = m_LaserDataEquidistance.ToString(CultureInfo.InvariantCulture);
            cmbMainCurveEquidistance.Items.Clear();
            for (int i = 1; i <= 10; i++)
                cmbMainCurveEquidistance.Items.Add((i * m_LaserDataEquidistance).ToString(CultureInfo.InvariantCulture));
            int index = (int)Math.Round(m_MainCurveEquidistance / m_LaserDataEquidistance) - 1;
            // Without a valid earlier value every fifth curve is a main curve.
            cmbMainCurveEquidistance.SelectedIndex = (index >= 0 && index < 10) ? index : 4;

            cmbMainCurveCode.SelectedIndex = cmbMainCurveCode.Items.IndexOf(m_MainCurveCode);
            for (int i = 0; i < m_HelpCurveCombos.Length; i++)
                m_HelpCurveCombos[i].SelectedIndex = m_HelpCurveCombos[i].Items.IndexOf(m_HelpCurveCodes[i]);
        }

        /// <summary>
        /// Enables one help curve combo for each curve between two main curves, and labels each
        /// with its height above the main curve below it.
        /// </summary>
        private void cmbMainCurveEquidistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < m_HelpCurveCombos.Length; i++)
            {
                m_HelpCurveCombos[i].Enabled = i < cmbMainCurveEquidistance.SelectedIndex;
                m_HelpCurveLabels[i].Text = "+" + ((i + 1) * m_LaserDataEquidistance).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after this handler runs. An empty combo
        /// gives code 0, which OCADElevationSettings counts as a missing code.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_HelpCurvesNumbers = cmbMainCurveEquidistance.SelectedIndex;
            m_MainCurveEquidistance = (m_HelpCurvesNumbers + 1) * m_LaserDataEquidistance;
            m_MainCurveCode = getCode(cmbMainCurveCode);
            for (int i = 0; i < m_HelpCurveCombos.Length; i++)
                m_HelpCurveCodes[i] = getCode(m_HelpCurveCombos[i]);
        }

        private int getCode(ComboBox combo)
        {
            return combo.SelectedItem == null ? 0 : (int)combo.SelectedItem;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
