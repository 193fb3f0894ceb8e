/*
 * Dialog for a pixel size and a curve y = A·x² + B·x + C that maps x over 0 to 90, the range the
 * presets use, to a grey value 0–255, drawn live in a panel. Callers set the public fields, call
 * SetFormValues and show the form; OK copies the controls back into those fields. Picking a preset
 * writes fixed coefficients and locks the boxes, while each text edit recolours its box and
 * repaints the curve.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;

namespace LaserScanning
{
    public partial class frmSlopeImageSettings : Form
    {
        /// <summary>
        /// Starts at 0; OK replaces it only when the pixel size text parses, otherwise this value
        /// is kept.
        /// </summary>
        public float m_PixelSize;
        /// <summary>
        /// Holds the preset combo index cast to the enum, so the enum's values must follow the item
        /// order 0 own, 1 linear, 2 quadratic negative, 3 quadratic positive.
        /// </summary>
        public ImageSettings.Image_Setting_Default_Type m_ImageSettingsType;
        /// <summary>
        /// Coefficients A, B and C; OK changes all three together, and only when every box passes
        /// the numeric check.
        /// </summary>
        public double m_QuadricCofficient = 0;
        public double m_LinearCofficient = 0;
        public double m_ConstantTerm = 0;

        public frmSlopeImageSettings()
        {
            // InitializeLanguage clears and refills the preset list, so LoadFormData must run
            // after it or its selection would be lost.
            InitializeComponent();
            InitializeLanguage();
            LoadFormData();
        }

        private void InitializeLanguage()
        {
            //sets the titel
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmSlopeImageSettings", GeneralClient.UserLanguage);
            grbSlopImage.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbSlopeImage", GeneralClient.UserLanguage);
            lblPixelSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblPixelSize", GeneralClient.UserLanguage);
            lblLutningsEq.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblLutningsEq", GeneralClient.UserLanguage);
            lblDefaultGraphs.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblDefaultGraphs", GeneralClient.UserLanguage);
            lblGreyValue.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValue", GeneralClient.UserLanguage);
            lblSlope.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblSlope", GeneralClient.UserLanguage);
            lblLutningWhite.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblLutningWhite", GeneralClient.UserLanguage);
            lblLutningBlack.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblLutningBlack", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
            btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);

            // Items are re-added in the fixed order whose indexes the preset handler and the enum
            // cast depend on.
            cmbDefaultGraphs.Items.Clear();
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_Own", GeneralClient.UserLanguage));
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_Linear", GeneralClient.UserLanguage));
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_QuadricNeg", GeneralClient.UserLanguage));
            cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_QuadricPos", GeneralClient.UserLanguage));
        }

        /// <summary>
        /// Call this after setting the public fields. Setting SelectedIndex first runs the preset
        /// handler; the stored coefficients then overwrite the preset text, or fill the boxes that
        /// OWN_SETTINGS has emptied.
        /// </summary>
        public void SetFormValues()
        {
            // One decimal and a point, so that, for example, 2 becomes "2.0" and matches a list
            // entry.
            cmbPixelSize.Text = m_PixelSize.ToString("0.0", CultureInfo.InvariantCulture);
            cmbDefaultGraphs.SelectedIndex = (int)m_ImageSettingsType;
            // ToString uses the current culture and may write a comma; the parsers in this form
            // turn commas back into points.
            txbA.Text = m_QuadricCofficient.ToString();
            txbB.Text = m_LinearCofficient.ToString();
            txbC.Text = m_ConstantTerm.ToString();
        }

        private void LoadFormData()
        {
            // Default state is the linear preset and the second pixel size entry, "1.0"; the
            // preset handler fills and locks the boxes.
            cmbDefaultGraphs.SelectedIndex = 1;
            cmbPixelSize.SelectedIndex = 1;
        }

        /// <summary>
        /// Returns the raw A, B and C texts in that order for the numeric check.
        /// </summary>
        private object[] getTextBoxExpresions()
        {
            object[] expresions = new object[3];
            expresions[0] = txbA.Text;
            expresions[1] = txbB.Text;
            expresions[2] = txbC.Text;

            return expresions;
        }

        private void panSlopeEq_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRectangle(Brushes.White, panSlopeEq.ClientRectangle);
            // Both axes start at the bottom-left pixel: one runs right along the bottom row, one
            // up the left column, each ending in an arrow.
            Point panBegin = new Point(0, panSlopeEq.ClientRectangle.Height - 1);
            Point panEnd = new Point(panSlopeEq.ClientRectangle.Width - 1, panSlopeEq.ClientRectangle.Height - 1);
            Point panEndLine = new Point(0, 1);

            Pen p = new Pen(Color.Black, 1);
            p.StartCap = LineCap.Flat;
            p.EndCap = LineCap.ArrowAnchor;

            g.DrawLine(p, panBegin, panEnd);
            g.DrawLine(p, panBegin, panEndLine);

            object[] expresions = getTextBoxExpresions();
            // The curve is drawn only when CommonFunctions.isNumeric accepts all three texts;
            // otherwise only the axes show.
            if (CommonFunctions.isNumeric(expresions))
            {
                p.StartCap = LineCap.Flat;
                p.EndCap = LineCap.Flat;

                // The first segment starts from the bottom-left corner, joining it to the first
                // plotted point.
                Point fPoint = new Point(panBegin.X, panBegin.Y);
                Point sPoint = new Point();

                double greyValue = 0;

                // One sample per pixel column with x = i; with the designer's 91-pixel-wide panel,
                // x runs 0 to 89.
                for (int i = panBegin.X; i < panEnd.X; i++)
                {
                    CommonFunctions.QuadricEquation(
                        double.Parse(txbA.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                        double.Parse(txbB.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                        double.Parse(txbC.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                        Convert.ToDouble(i, CultureInfo.InvariantCulture),
                        ref greyValue);

                    // Grey values outside 0–255 are skipped, and the next drawn segment bridges
                    // the gap from the last plotted point.
                    if (greyValue <= 255 && greyValue >= 0)
                    {
                        sPoint.X = i;
                        // Grey 0 sits on the bottom row; in the 256-pixel-high panel grey 255
                        // lands on row 0. Example: the linear preset at x = 30 gives 255 −
                        // 2.83333·30 ≈ 170, drawn at row 85.
                        sPoint.Y = panSlopeEq.ClientRectangle.Height - 1 - (int)greyValue;

                        g.DrawLine(p, fPoint, sPoint);
                        fPoint = sPoint;
                    }
                }
            }
            // Only the pen created here is disposed; the Graphics belongs to the paint event.
            p.Dispose();
        }

        private void txbA_TextChanged(object sender, EventArgs e)
        {
            // Non-numeric text tints the box pink, and Refresh repaints the curve at once; presets
            // also land here, since they set the text.
            if (!CommonFunctions.isNumeric(txbA.Text))
                txbA.BackColor = Color.LightPink;
            else
            {
                txbA.BackColor = SystemColors.Window;
            }
            panSlopeEq.Refresh();
        }

        private void txbB_TextChanged(object sender, EventArgs e)
        {
            if (!CommonFunctions.isNumeric(txbB.Text))
                txbB.BackColor = Color.LightPink;
            else
            {
                txbB.BackColor = SystemColors.Window;
            }
            panSlopeEq.Refresh();
        }

        private void txbC_TextChanged(object sender, EventArgs e)
        {
            if (!CommonFunctions.isNumeric(txbC.Text))
                txbC.BackColor = Color.LightPink;
            else
            {
                txbC.BackColor = SystemColors.Window;
            }
            panSlopeEq.Refresh();
        }

        private void cmbDefaultGraphs_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Default Values

            // Own settings empties and unlocks the boxes; this if stands alone, so the chain below
            // matches nothing for index 0.
            if (cmbDefaultGraphs.SelectedIndex == 0)   //own settings
            {
                txbA.Text = "";
                txbB.Text = "";
                txbC.Text = "";

                SetTextBoxToEnable(true);
            }
            if (cmbDefaultGraphs.SelectedIndex == 1)   //Linjär
            {
                txbA.Text = "0";

                // Chosen so that C + B·90 = 0: 255 − 2.83333·90 ≈ 0, a straight fall from 255 at x
                // = 0 to 0 at x = 90.
                double result = -2.8333333333333335;
                // Keeps at most five decimals, giving "-2.83333", in the current culture's format.
                string resultString = string.Format("{0:0.#####}", result);
                txbB.Text = resultString;

                txbC.Text = "255";

                SetTextBoxToEnable(false);
            }
            else if (cmbDefaultGraphs.SelectedIndex == 2)   //Kvadratisk negativ
            {
                // A = −255/90² ≈ −0.03148, so grey falls slowly at first and reaches 0 at x = 90;
                // Math.Pow returns a double, so this is not integer division.
                string resultString = string.Format("{0:0.#####}", (-(255 / Math.Pow(90, 2))));
                txbA.Text = resultString;

                txbB.Text = "0";

                txbC.Text = "255";

                SetTextBoxToEnable(false);
            }
            else if (cmbDefaultGraphs.SelectedIndex == 3)   //Kvadratisk positiv
            {
                // A = 255/90² and B = −510/90 put the parabola's lowest point at x = 90: 255 − 510
                // + 255 = 0, so grey falls fastest near x = 0.
                double result = 255 / Math.Pow(90, 2);
                string resultString = string.Format("{0:0.#####}", result);
                txbA.Text = resultString;

                result = -5.6666666666666667;   //-5.66666666666667
                resultString = string.Format("{0:0.#####}", result);
                txbB.Text = resultString;

                txbC.Text = "255";

                SetTextBoxToEnable(false);
            }
            #endregion
        }

        /// <summary>
        /// The designer gives this button DialogResult OK, so a modal form closes with OK after
        /// this handler has stored the values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A comma is read as the decimal point; text that is not a number leaves the previous
            // size.
            m_PixelSize = (float)CommonFunctions.parseDouble(cmbPixelSize.Text, m_PixelSize);
            m_ImageSettingsType = (ImageSettings.Image_Setting_Default_Type)cmbDefaultGraphs.SelectedIndex;

            object[] values = getTextBoxExpresions();
            // If any box fails the check, all three coefficients keep their previous values rather
            // than being partly updated.
            if (CommonFunctions.isNumeric(values))
            {
                m_QuadricCofficient = double.Parse(txbA.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_LinearCofficient = double.Parse(txbB.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                m_ConstantTerm = double.Parse(txbC.Text.Replace(",", "."), CultureInfo.InvariantCulture);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult Cancel, so the stored fields stay as
            // they were.
            this.Close();
        }

        private void SetTextBoxToEnable(bool value)
        {
            if (value)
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
    }
}
