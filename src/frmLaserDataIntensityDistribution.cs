/*
 * Draws a histogram of laser point intensities as one vertical line per integer intensity value.
 * The constructor sizes a count array to the given intensity range and sets the axis labels.
 * LoadFormData then counts the points into that array, derives the x and y scales from the panel
 * size and the largest count, and invalidates the panel. The Paint handler draws the axes and bars
 * from those counts and scales.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.ObjectModel;
 
namespace LaserScanning
{
    public partial class frmLaserDataIntensityDistribution : Form
    {
        /// <summary>
        /// The caller's collection is kept and only read.
        /// </summary>
        private Collection<LaserPoint> m_laserPoints;
        private int m_minNumberOfIntensityValues;
        /// <summary>
        /// The largest count, which also sets the y scale and the top label of the y axis.
        /// </summary>
        private int m_maxNumberOfIntensityValues;
        private int m_intensityMax;
        private int m_intensityMin;
        /// <summary>
        /// Pixels per intensity step; the next field holds pixels per counted point.
        /// </summary>
        private double m_panelXScale;
        private double m_panelYScale;
        /// <summary>
        /// Slot i counts the points whose intensity equals m_intensityMin + i.
        /// </summary>
        private int[] m_IntensityDistributionInterval;

        /// <summary>
        /// maxIntensity must not be below minIntensity, because LoadFormData reads slot 0 of the
        /// count array.
        /// </summary>
        public frmLaserDataIntensityDistribution(int minIntensity, int maxIntensity, Collection<LaserPoint> laserPoints)
        {
            InitializeComponent();
            InitializeLanguage();
            m_laserPoints = laserPoints;
            m_intensityMax = maxIntensity;
            m_intensityMin = minIntensity;
            // There is one slot for each integer value, both ends included, so 100 to 300 gives
            // 201 slots.
            m_IntensityDistributionInterval = new int[m_intensityMax - m_intensityMin + 1];

            lblIntensityMax.Text = m_intensityMax.ToString();
            lblIntensityMin.Text = m_intensityMin.ToString();
            // The middle label shows the midpoint of the range: for 100 to 300 it shows 200.
            lblIntensityMean.Text = ((m_intensityMax + m_intensityMin) / 2).ToString();
            // This runs last, because counting needs the array and the range set above.
            LoadFormData();
        }

        /// <summary>
        /// Takes captions from GeneralClient, keyed by form name and control name; the OK button's
        /// text comes from the shared "Common" set, and the numeric labels are not looked up.
        /// </summary>
        private void InitializeLanguage()
        {
            this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name,
                                     "frmLaserDataIntensityDistribution", GeneralClient.UserLanguage);

            grbIntensityDistribution.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name,
                                     "grbIntensityDistribution", GeneralClient.UserLanguage);

            lblNumber.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name,
                                     "lblNumber", GeneralClient.UserLanguage);
            lblIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name,
                                     "lblIntensity", GeneralClient.UserLanguage);
            btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common",
                                     "btnOK", GeneralClient.UserLanguage);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LoadFormData()
        {
            foreach (LaserPoint laserPoint in m_laserPoints)
            {
                try
                {
                    // With a minimum of 100, intensity 250 lands in slot 150. A point outside the
                    // range indexes outside the array, and the exception is caught, so that point
                    // is skipped and not counted.
                    m_IntensityDistributionInterval[laserPoint.Intensity - m_intensityMin]++;
                }
                catch (Exception)
                {
                    continue;
                }
            }

            // Both extremes start from slot 0, so the scan starts at 1.
            m_minNumberOfIntensityValues = m_IntensityDistributionInterval[0];
            m_maxNumberOfIntensityValues = m_IntensityDistributionInterval[0];

            for (int i = 1; i <= m_IntensityDistributionInterval.GetUpperBound(0); i++)
            {
                // A count that raises the maximum cannot be below the minimum, so the else test is
                // enough.
                if (m_IntensityDistributionInterval[i] > m_maxNumberOfIntensityValues)
                    m_maxNumberOfIntensityValues = m_IntensityDistributionInterval[i];
                else
                    if (m_IntensityDistributionInterval[i] < m_minNumberOfIntensityValues)
                        m_minNumberOfIntensityValues = m_IntensityDistributionInterval[i];
            }

            // The tallest bar spans the full panel height. If no point fell in range the maximum
            // is taken as 1, so every bar stays flat.
            m_panelYScale = (double)pnlIntensityDistribution.Height / (double)Math.Max(m_maxNumberOfIntensityValues, 1);
            // The divisor is the highest slot index, so the last bar lands on the last column
            // inside the panel (x = width - 1 after the 1 pixel offset). A single slot is divided
            // by 1, so its bar stands at x = 1.
            m_panelXScale = (double)(pnlIntensityDistribution.Width - 2) / (double)Math.Max(m_IntensityDistributionInterval.GetUpperBound(0), 1);
            lblNumberOfValues.Text = m_maxNumberOfIntensityValues.ToString();
            // Forces a repaint so the panel is drawn with the new counts and scales.
            pnlIntensityDistribution.Invalidate();
        }

        private void pnlIntensityDistribution_Paint(object sender, PaintEventArgs e)
        {
            // Get the Graphics object.
            Graphics dc = e.Graphics;

            // Fill the entire panel with a white color
            dc.FillRectangle(Brushes.White, pnlIntensityDistribution.ClientRectangle);
            // Draw horizontal and vertical base lines
            Point startOfHorizontalBaseline = new Point(0, pnlIntensityDistribution.ClientRectangle.Height - 1);
            // Coordinates are zero-based, so Width - 1 and Height - 1 put the axes on the last
            // visible column and row.
            Point endOfHorizontalBaseline = new Point(pnlIntensityDistribution.ClientRectangle.Width - 1, pnlIntensityDistribution.ClientRectangle.Height - 1);
            Point startOfVerticalBaseline = new Point(0, 1);
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.StartCap = LineCap.Flat;
            // The arrow sits at each line's end point, which is the right end of the x axis and
            // the top of the y axis.
            blackPen.EndCap = LineCap.ArrowAnchor;
            dc.DrawLine(blackPen, startOfHorizontalBaseline, endOfHorizontalBaseline);
            dc.DrawLine(blackPen, startOfHorizontalBaseline, startOfVerticalBaseline);

            // Draw the data values
            blackPen.Color = Color.DarkGreen;
            int xStartPoint;
            int yStartPoint;
            int xEndPoint;
            int yEndPoint;

            for(int i = 0; i <= m_IntensityDistributionInterval.GetUpperBound(0); i++)
            {
                // On a 316 pixel panel with 201 slots the scale is 314 / 200 = 1.57, so slot 100
                // is drawn at x = 157 + 1 = 158.
                xStartPoint = (int)(i * m_panelXScale) + 1;
                yStartPoint = pnlIntensityDistribution.Height;
                xEndPoint = (int)(i * m_panelXScale) + 1;
                // With a maximum count of 480 on a 240 pixel panel the y scale is 0.5, so a slot
                // with 100 points ends at y = 240 - 50 = 190; the tallest bar reaches y = 0.
                yEndPoint = pnlIntensityDistribution.Height - (int)(m_panelYScale * m_IntensityDistributionInterval[i]);
                dc.DrawLine(blackPen, xStartPoint, yStartPoint, xEndPoint, yEndPoint);
            }

            // The pen is created on every paint, so it is disposed here before the handler
            // returns.
            blackPen.Dispose();
        }
    }
}
