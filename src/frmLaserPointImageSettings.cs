using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace LaserScanning
{
    public partial class frmLaserPointImageSettings : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes with OK. btnOK_Click writes the pixel size,
        /// and SetFormValues reads both fields back into the controls.
        /// </summary>
        public float m_PixelSize;
        /// <summary>
        /// One colour per point class, indexed by the LaserPoint.PointClass value. A colour chosen
        /// in the dialog is written straight into this array.
        /// </summary>
        public Color[] m_LaserPointColors;

        /// <summary>
        /// One label and one colour button per point class, named lbl/btn + the PointClass name.
        /// </summary>
        private Button[] m_ColorButtons;

        public frmLaserPointImageSettings()
        {
            InitializeComponent();
            CreateColorButtons();
            InitializeLanguage();
            LoadFormData();
        }

        private void CreateColorButtons()
        {
            string[] classNames = Enum.GetNames(typeof(LaserPoint.PointClass));
            m_ColorButtons = new Button[classNames.Length];
            for (int i = 0; i < classNames.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(8, 21 + 22 * i);
                label.Name = "lbl" + classNames[i];
                grbLaserPointColors.Controls.Add(label);

                Button button = new Button();
                button.Location = new Point(160, 19 + 22 * i);
                button.Size = new Size(32, 17);
                button.Name = "btn" + classNames[i];
                button.Tag = i;
                button.UseVisualStyleBackColor = false;
                button.Click += new EventHandler(btnColor_Click);
                grbLaserPointColors.Controls.Add(button);
                m_ColorButtons[i] = button;
            }
        }

        private void InitializeLanguage()
        {
            //sets the titel
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmLaserPointImageSettings", GeneralClient.UserLanguage);
            grbLaserPointImage.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbLaserPointImage", GeneralClient.UserLanguage);
            lblPixelSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblPixelSize", GeneralClient.UserLanguage);
            grbLaserPointColors.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbLaserPointColors", GeneralClient.UserLanguage);
            foreach (string className in Enum.GetNames(typeof(LaserPoint.PointClass)))
                grbLaserPointColors.Controls["lbl" + className].Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lbl" + className, GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);
        }

        /// <summary>
        /// Call this after setting the public fields.
        /// </summary>
        public void SetFormValues()
        {
            cmbPixelSize.Text = m_PixelSize.ToString("0.0", CultureInfo.InvariantCulture);
            for (int i = 0; i < m_ColorButtons.Length; i++)
                m_ColorButtons[i].BackColor = m_LaserPointColors[i];
        }

        private void LoadFormData()
        {
            cmbPixelSize.SelectedIndex = 1;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            colorDialog1.Color = button.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                button.BackColor = colorDialog1.Color;
                m_LaserPointColors[(int)button.Tag] = button.BackColor;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A comma is read as the decimal point; text that is not a number leaves the previous size.
            m_PixelSize = (float)CommonFunctions.parseDouble(cmbPixelSize.Text, m_PixelSize);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
