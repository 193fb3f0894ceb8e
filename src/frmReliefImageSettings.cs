using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace LaserScanning
{
    public partial class frmReliefImageSettings : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes with OK. btnOK_Click writes these fields, and
        /// SetFormValues reads them back into the controls. The angles are in whole degrees: the
        /// light angle above the horizon and the light direction clockwise from north.
        /// </summary>
        public float m_PixelSize;
        public int m_ReliefLightAngle;
        public int m_ReliefLightDirection;

        public frmReliefImageSettings()
        {
            InitializeComponent();
            InitializeLanguage();
            LoadFormData();
        }

        private void InitializeLanguage()
        {
            //sets the titel
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmReliefImageSettings", GeneralClient.UserLanguage);
            grbReliefImage.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbReliefImage", GeneralClient.UserLanguage);
            lblPixelSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblPixelSize", GeneralClient.UserLanguage);
            lblReliefLightAngle.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReliefLightAngle", GeneralClient.UserLanguage);
            lblReliefLightDirection.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReliefLightDirection", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);
        }

        /// <summary>
        /// Call this after setting the public fields.
        /// </summary>
        public void SetFormValues()
        {
            cmbPixelSize.Text = m_PixelSize.ToString("0.0", CultureInfo.InvariantCulture);
            nudReliefLightAngle.Value = m_ReliefLightAngle;
            nudReliefLightDirection.Value = m_ReliefLightDirection;
        }

        private void LoadFormData()
        {
            cmbPixelSize.SelectedIndex = 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A comma is read as the decimal point; text that is not a number leaves the previous size.
            m_PixelSize = (float)CommonFunctions.parseDouble(cmbPixelSize.Text, m_PixelSize);
            m_ReliefLightAngle = (int)nudReliefLightAngle.Value;
            m_ReliefLightDirection = (int)nudReliefLightDirection.Value;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
