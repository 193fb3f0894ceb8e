using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LaserScanning
{
    /// <summary>
    /// Lets the user pick, among the columns of the Shapefile's .dbf file, the columns that hold
    /// height, intensity, return number, number of returns and class. With no .dbf file the list
    /// is null and every choice stays empty.
    /// </summary>
    public partial class frmShapeFileColumnNames : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes with OK: always five names, in the order
        /// ShapeFile.MergeAttributes reads them (height, intensity, return number, number of
        /// returns, class). An empty name stands for no column.
        /// </summary>
        public List<string> ColumnNames = new List<string> { "", "", "", "", "" };

        public frmShapeFileColumnNames(List<string> columnNames)
        {
            InitializeComponent();
            InitializeLanguage();
            LoadFormData(columnNames);
        }

        private void InitializeLanguage()
        {
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmShapeFileColumnNames", GeneralClient.UserLanguage);
            grbColumnNames.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbColumnNames", GeneralClient.UserLanguage);
            lblHeight.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblHeight", GeneralClient.UserLanguage);
            lblIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblIntensity", GeneralClient.UserLanguage);
            lblReturnNumber.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblReturnNumber", GeneralClient.UserLanguage);
            lblNumberOfReturns.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblNumberOfReturns", GeneralClient.UserLanguage);
            lblClass.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblClass", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);
        }

        /// <summary>
        /// Each list starts with an empty item (no column), which is selected.
        /// </summary>
        private void LoadFormData(List<string> columnNames)
        {
            foreach (ComboBox comboBox in getComboBoxes())
            {
                comboBox.Items.Add("");
                if (columnNames != null)
                    comboBox.Items.AddRange(columnNames.ToArray());
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In the order of ColumnNames.
        /// </summary>
        private ComboBox[] getComboBoxes()
        {
            return new ComboBox[] { cmbHeight, cmbIntensity, cmbReturnNumber, cmbNumberOfReturns, cmbClass };
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after this handler runs.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ColumnNames = new List<string>();
            foreach (ComboBox comboBox in getComboBoxes())
                ColumnNames.Add(comboBox.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
