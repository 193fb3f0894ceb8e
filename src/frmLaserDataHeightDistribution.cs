/*
 * Shows a dialog with a histogram of point heights, counting the points into bands one height unit
 * wide and drawing one vertical bar per band. The constructor rounds the given height range
 * outward to whole numbers, sizes the count array and fills the axis labels. LoadFormData then
 * tallies the points, finds the largest band count and derives the pixel scales. The panel's Paint
 * handler reads the shared count array and both scales on every repaint. The OK button closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LaserScanning
{
    public class frmLaserDataHeightDistribution : System.Windows.Forms.Form
    {

        #region Constructor with initialization of variables

        public frmLaserDataHeightDistribution(double minHeight, double maxHeight, System.Collections.ObjectModel.Collection<LaserPoint> laserPoints)
        {
            // The controls are created here, so this must run before anything below sets their
            // text.
            InitializeComponent();
            InitializeLanguage();

            m_laserPoints = laserPoints;

            // Rounding outward keeps every height in range: with 12.3 and 15.7 the bounds become
            // 12 and 16, giving five bands. A maxHeight below minHeight by more than rounding can
            // absorb makes the array size negative and throws.
            m_heightMax = (int)Math.Ceiling(maxHeight);
            m_heightMin = (int)Math.Floor(minHeight);
            m_HeightDistributionInterval = new int[m_heightMax - m_heightMin + 1]; //vi plussar på en för att inte missa toppen

            lblHeightMax.Text = m_heightMax.ToString();
            lblHeigtMin.Text = m_heightMin.ToString();
            // This is integer division, so an odd sum truncates: 12 and 15 show 13.
            lblHeightMean.Text = ((m_heightMax + m_heightMin) / 2).ToString();

            LoadFormData();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grbHeightDistribution;
        private System.Windows.Forms.Panel pnlHeightDistribution;
        private System.Windows.Forms.Label lblHeigtMin;
        private System.Windows.Forms.Label lblHeightMax;
        private System.Windows.Forms.Label lblHeightMean;
        private System.Windows.Forms.Label lblNumberMax;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Label lblHeight;

        private System.Collections.ObjectModel.Collection<LaserPoint> m_laserPoints;

        private int m_minNumberOfHeights;
        private int m_maxNumberOfHeights;

        private int m_heightMax;
        private int m_heightMin;

        private double m_panelXScale;
        private double m_panelYScale;

        /// <summary>
        /// Slot i counts points whose Z lies in [m_heightMin + i, m_heightMin + i + 1). The extra
        /// slot catches a Z exactly equal to the rounded maximum.
        /// </summary>
        private int[] m_HeightDistributionInterval;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.grbHeightDistribution = new System.Windows.Forms.GroupBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblHeightMean = new System.Windows.Forms.Label();
            this.lblNumberMax = new System.Windows.Forms.Label();
            this.pnlHeightDistribution = new System.Windows.Forms.Panel();
            this.lblHeigtMin = new System.Windows.Forms.Label();
            this.lblHeightMax = new System.Windows.Forms.Label();
            this.grbHeightDistribution.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point( 330, 315 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // grbHeightDistribution
            // 
            this.grbHeightDistribution.Controls.Add( this.lblHeight );
            this.grbHeightDistribution.Controls.Add( this.lblNumber );
            this.grbHeightDistribution.Controls.Add( this.lblHeightMean );
            this.grbHeightDistribution.Controls.Add( this.lblNumberMax );
            this.grbHeightDistribution.Controls.Add( this.pnlHeightDistribution );
            this.grbHeightDistribution.Controls.Add( this.lblHeigtMin );
            this.grbHeightDistribution.Controls.Add( this.lblHeightMax );
            this.grbHeightDistribution.Location = new System.Drawing.Point( 13, 12 );
            this.grbHeightDistribution.Name = "grbHeightDistribution";
            this.grbHeightDistribution.Size = new System.Drawing.Size( 398, 296 );
            this.grbHeightDistribution.TabIndex = 4;
            this.grbHeightDistribution.TabStop = false;
            this.grbHeightDistribution.Text = "Höjdfördelning";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point( 133, 265 );
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size( 29, 13 );
            this.lblHeight.TabIndex = 11;
            this.lblHeight.Text = "Höjd";
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point( 15, 169 );
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size( 31, 13 );
            this.lblNumber.TabIndex = 12;
            this.lblNumber.Text = "Antal";
            // 
            // lblHeightMean
            // 
            this.lblHeightMean.AutoSize = true;
            this.lblHeightMean.Location = new System.Drawing.Point( 213, 265 );
            this.lblHeightMean.Name = "lblHeightMean";
            this.lblHeightMean.Size = new System.Drawing.Size( 0, 13 );
            this.lblHeightMean.TabIndex = 10;
            // 
            // lblNumberMax
            // 
            this.lblNumberMax.AutoSize = true;
            this.lblNumberMax.Location = new System.Drawing.Point( 25, 19 );
            this.lblNumberMax.Name = "lblNumberMax";
            this.lblNumberMax.Size = new System.Drawing.Size( 0, 13 );
            this.lblNumberMax.TabIndex = 9;
            // 
            // pnlHeightDistribution
            // 
            this.pnlHeightDistribution.Location = new System.Drawing.Point( 66, 19 );
            this.pnlHeightDistribution.Name = "pnlHeightDistribution";
            this.pnlHeightDistribution.Size = new System.Drawing.Size( 316, 240 );
            this.pnlHeightDistribution.TabIndex = 8;
            this.pnlHeightDistribution.Paint += new System.Windows.Forms.PaintEventHandler( this.pnlHeightDistribution_Paint );
            // 
            // lblHeigtMin
            // 
            this.lblHeigtMin.AutoSize = true;
            this.lblHeigtMin.Location = new System.Drawing.Point( 60, 265 );
            this.lblHeigtMin.Name = "lblHeigtMin";
            this.lblHeigtMin.Size = new System.Drawing.Size( 0, 13 );
            this.lblHeigtMin.TabIndex = 7;
            // 
            // lblHeightMax
            // 
            this.lblHeightMax.AutoSize = true;
            this.lblHeightMax.Location = new System.Drawing.Point( 365, 265 );
            this.lblHeightMax.Name = "lblHeightMax";
            this.lblHeightMax.Size = new System.Drawing.Size( 0, 13 );
            this.lblHeightMax.TabIndex = 6;
            // 
            // frmLaserDataHeightDistribution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 423, 350 );
            this.Controls.Add( this.grbHeightDistribution );
            this.Controls.Add( this.btnOK );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLaserDataHeightDistribution";
            this.Text = "Laserdata höjd fördelning";
            this.grbHeightDistribution.ResumeLayout( false );
            this.grbHeightDistribution.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        /// <summary>
        /// Texts are looked up by form name and control key. The OK caption comes from a shared
        /// "Common" group.
        /// </summary>
        private void InitializeLanguage()
        {
            this.Text = GeneralClient.GetLedText( GeneralClient.Application, this.Name, "frmLaserDataHeightDistribution", GeneralClient.UserLanguage );
            grbHeightDistribution.Text = GeneralClient.GetLedText( GeneralClient.Application, this.Name, "grbHeightDistribution", GeneralClient.UserLanguage );
            lblNumber.Text = GeneralClient.GetLedText( GeneralClient.Application, this.Name, "lblNumber", GeneralClient.UserLanguage );
            lblHeight.Text = GeneralClient.GetLedText( GeneralClient.Application, this.Name, "lblHeight", GeneralClient.UserLanguage );

            btnOK.Text = GeneralClient.GetLedText( GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage );          
        }

        private void btnOK_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void LoadFormData()
        {
            foreach ( LaserPoint lp in m_laserPoints )
            {
                try
                {
                    // With m_heightMin 12, a Z of 16.0 lands in slot 4 and 12.9 in slot 0. Any
                    // exception here, such as an index outside the array, skips that point without
                    // counting it.
                    m_HeightDistributionInterval[(int)Math.Floor( lp.Z - m_heightMin )]++;
                }
                catch ( Exception )
                {
                }
            }
            // The scan starts from slot 0, which always exists because the array has at least one
            // slot when the constructor succeeds.
            m_minNumberOfHeights = m_HeightDistributionInterval[0];
            m_maxNumberOfHeights = m_HeightDistributionInterval[0];

            for ( int i = 1; i <= m_HeightDistributionInterval.GetUpperBound( 0 ); i++ )
            {
                if ( m_HeightDistributionInterval[i] > m_maxNumberOfHeights )
                    m_maxNumberOfHeights = m_HeightDistributionInterval[i];
                else if ( m_HeightDistributionInterval[i] < m_minNumberOfHeights )
                    m_minNumberOfHeights = m_HeightDistributionInterval[i];
            }

            // If every band is empty the maximum is taken as one, so the bars stay flat instead of
            // the scale becoming infinity.
            m_panelYScale = pnlHeightDistribution.Height / (double)Math.Max( m_maxNumberOfHeights, 1 );
            // Divides by the last index, not the slot count, so the last bar lands on the last
            // column inside the panel (x = width - 1 after the +1 offset); a single slot is
            // divided by one, so its bar stands at x = 1.
            m_panelXScale = ( pnlHeightDistribution.Width - 2 ) / (double)Math.Max( m_HeightDistributionInterval.GetUpperBound( 0 ), 1 );

            // Only the maximum is shown, at the top of the count axis. The bars are scaled so this
            // count reaches the full panel height.
            lblNumberMax.Text = m_maxNumberOfHeights.ToString();
            // Forces a repaint so the bars reflect the new counts and scales.
            pnlHeightDistribution.Invalidate();
        }

        private void pnlHeightDistribution_Paint( object sender, PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            // Clearing to white first means each repaint redraws the whole chart from scratch.
            g.FillRectangle( Brushes.White, pnlHeightDistribution.ClientRectangle );

            // The horizontal axis runs along the bottom pixel row and the vertical axis up the
            // left column. Both end in arrow caps.
            Point point1 = new Point( 0, pnlHeightDistribution.ClientRectangle.Height - 1 );
            Point point2 = new Point( pnlHeightDistribution.ClientRectangle.Width - 1, pnlHeightDistribution.ClientRectangle.Height - 1 );
            Point point3 = new Point( 0, 1 );
            Pen pen = new Pen( System.Drawing.Color.Black, 1.0f );
            pen.StartCap = LineCap.Flat;
            pen.EndCap = LineCap.ArrowAnchor;
            g.DrawLine( pen, point1, point2 );
            g.DrawLine( pen, point1, point3 );
            pen.Color = Color.DarkGreen;

            int x1 = 0;
            int y1 = 0;
            int x2 = 0;
            int y2 = 0;

            for ( int x = 0; ( x <= m_HeightDistributionInterval.GetUpperBound( 0 ) ) ; x++ )
            {
                // The +1 shifts bar 0 off the vertical axis at x = 0.
                x1 = (int)( x * m_panelXScale ) + 1;
                y1 = pnlHeightDistribution.Height;

                x2 = (int)( x * m_panelXScale ) + 1;
                // Bars grow upward from the bottom edge. With height 240 and a maximum count of 80
                // the scale is 3, so a band of 20 reaches y = 180.
                y2 = pnlHeightDistribution.Height - (int)(m_panelYScale * m_HeightDistributionInterval[x]);
                g.DrawLine( pen, x1, y1, x2, y2 );
            }

            // The pen is created on every paint, so it is released here.
            pen.Dispose();
        }
    }
}
