/*
 * Dialog that edits the settings for an intensity image: pixel size, a curve y = A·x² + B·x + C
 * that maps intensity to a grey value, a preset for that curve, and a grey value for cells without
 * data. SetFormValues copies the public fields into the controls, and btnOK_Click copies the
 * edited values back. The coefficient boxes colour invalid text and repaint the graph panel on
 * each change. The panel draws axes, dashed markers at the minimum and maximum intensity, and the
 * curve. Picking a preset writes its coefficients and locks the boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

namespace LaserScanning
{
	/// <summary>
	/// Summary description for frmIntensityImageSettings.
	/// </summary>
	public class frmIntensityImageSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grbIntensityImage;
		private System.Windows.Forms.Label lblGreyMax;
		private System.Windows.Forms.Label lblGreyZero;
		private System.Windows.Forms.Label lblDefaultGraphs;
		private System.Windows.Forms.ComboBox cmbDefaultGraphs;
		private System.Windows.Forms.TextBox txbC;
		private System.Windows.Forms.TextBox txbB;
		private System.Windows.Forms.TextBox txbA;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblIntence;
		private System.Windows.Forms.Label lblGreyValue;
		private System.Windows.Forms.Label lblIntensityEq;
		private System.Windows.Forms.Panel panIntenseEq;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbPixelSize;
		private System.Windows.Forms.Label lblPixelSize;
		private System.Windows.Forms.Label lblMaxIntensity;
		private System.Windows.Forms.Label lblMinIntensity;
		private System.Windows.Forms.Label lblGreyValueOnNoValueData;
		private System.Windows.Forms.TextBox txbNoDataValue;


		/// <summary>
		/// These public fields are the dialog's input and output: set before SetFormValues, read
		/// after OK.
		/// </summary>
		public float m_PixelSize;
		public double m_QuadricCofficient = 0;
		public double m_LinearCofficient = 0;
		public double m_ConstantTerm = 0;
		
		/// <summary>
		/// Its integer value is the index into cmbDefaultGraphs, so the enum order must match the
		/// four items added in InitializeLanguage.
		/// </summary>
		public ImageSettings.Image_Setting_Default_Type m_ImageSettingsType;
		/// <summary>
		/// Used directly as x pixel positions on the graph and appended to the intensity labels.
		/// </summary>
		private int m_minIntenseValue, m_maxIntenseValue; 

		public int m_NoDataValue = 0;
		private System.Windows.Forms.Label lblIntenceZero;
		private System.Windows.Forms.Label lblIntenceMax;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The controls must exist before InitializeLanguage sets their texts, and the bounds must
		/// be stored first because that method appends them to the labels.
		/// </summary>
		public frmIntensityImageSettings(int maxIntensity, int minIntensity)
		{
			InitializeComponent();
			m_minIntenseValue = minIntensity;
			m_maxIntenseValue = maxIntensity;
			InitializeLanguage();
		}

		private void InitializeLanguage()
		{
			this.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "frmIntensityImageSettings", GeneralClient.UserLanguage);
			grbIntensityImage.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "grbIntensityImage", GeneralClient.UserLanguage);
			lblPixelSize.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblPixelSize", GeneralClient.UserLanguage);
			lblIntensityEq.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblIntensityEq", GeneralClient.UserLanguage);
			lblDefaultGraphs.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblDefaultGraphs", GeneralClient.UserLanguage);
			lblGreyValueOnNoValueData.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValueOnNoValueData", GeneralClient.UserLanguage);
			lblGreyValue.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyValue", GeneralClient.UserLanguage);
			lblIntence.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblIntence", GeneralClient.UserLanguage) + m_maxIntenseValue.ToString();
			lblMaxIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMaxIntensity", GeneralClient.UserLanguage) + m_maxIntenseValue.ToString();
			lblMinIntensity.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblMinIntensity", GeneralClient.UserLanguage) + m_minIntenseValue.ToString();
			lblGreyZero.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyZero", GeneralClient.UserLanguage);
			lblGreyMax.Text = GeneralClient.GetLedText(GeneralClient.Application, this.Name, "lblGreyMax", GeneralClient.UserLanguage);
			btnOK.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnOK", GeneralClient.UserLanguage);
			btnCancel.Text = GeneralClient.GetLedText(GeneralClient.Application, "Common", "btnCancel", GeneralClient.UserLanguage);

			// Replaces the designer items; the order own, linear, negative quadratic, positive
			// quadratic gives the indices 0 to 3 used by cmbDefaultGraphs_SelectedIndexChanged and
			// the enum cast.
			this.cmbDefaultGraphs.Items.Clear();
			this.cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_Own", GeneralClient.UserLanguage));
			this.cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_Linear", GeneralClient.UserLanguage));
			this.cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_QuadricNeg", GeneralClient.UserLanguage));
			this.cmbDefaultGraphs.Items.Add(GeneralClient.GetLedText(GeneralClient.Application, this.Name, "cmbDefaultGraphs_QuadricPos", GeneralClient.UserLanguage));
		}

		public void SetFormValues()
		{
			// One decimal with a point, e.g. 2 becomes "2.0", matching the list entries.
			this.cmbPixelSize.Text = m_PixelSize.ToString("0.0", CultureInfo.InvariantCulture);
			// Setting the index raises cmbDefaultGraphs_SelectedIndexChanged; an enum value above
			// 3 makes the setter throw ArgumentOutOfRangeException.
			this.cmbDefaultGraphs.SelectedIndex = (int)m_ImageSettingsType;
			// The stored coefficients overwrite the preset text, or fill the boxes that the
			// handler above has just emptied for own settings.
			this.txbA.Text = m_QuadricCofficient.ToString();
			this.txbB.Text = m_LinearCofficient.ToString();
			this.txbC.Text = m_ConstantTerm.ToString();
			this.txbNoDataValue.Text = m_NoDataValue.ToString();
		}

		/// <summary>
		/// Updates only the fields; the labels set in InitializeLanguage keep the old numbers,
		/// while the dashed markers move on the next repaint.
		/// </summary>
		public void SetIntensityMaxMin(int max, int min)
		{
			this.m_maxIntenseValue = max;
			this.m_minIntenseValue = min;
		}

		private void LoadFormData()
		{
			// Selects the linear preset, which fills and locks the coefficient boxes, and the
			// "1.0" pixel size.
			this.cmbDefaultGraphs.SelectedIndex = 1;
			this.cmbPixelSize.SelectedIndex = 1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.grbIntensityImage = new System.Windows.Forms.GroupBox();
            this.lblIntenceZero = new System.Windows.Forms.Label();
            this.lblIntenceMax = new System.Windows.Forms.Label();
            this.txbNoDataValue = new System.Windows.Forms.TextBox();
            this.lblGreyValueOnNoValueData = new System.Windows.Forms.Label();
            this.lblMaxIntensity = new System.Windows.Forms.Label();
            this.lblMinIntensity = new System.Windows.Forms.Label();
            this.cmbPixelSize = new System.Windows.Forms.ComboBox();
            this.lblPixelSize = new System.Windows.Forms.Label();
            this.lblGreyMax = new System.Windows.Forms.Label();
            this.lblGreyZero = new System.Windows.Forms.Label();
            this.lblDefaultGraphs = new System.Windows.Forms.Label();
            this.cmbDefaultGraphs = new System.Windows.Forms.ComboBox();
            this.txbC = new System.Windows.Forms.TextBox();
            this.txbB = new System.Windows.Forms.TextBox();
            this.txbA = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblIntence = new System.Windows.Forms.Label();
            this.lblGreyValue = new System.Windows.Forms.Label();
            this.lblIntensityEq = new System.Windows.Forms.Label();
            this.panIntenseEq = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbIntensityImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbIntensityImage
            // 
            this.grbIntensityImage.Controls.Add(this.lblIntenceZero);
            this.grbIntensityImage.Controls.Add(this.lblIntenceMax);
            this.grbIntensityImage.Controls.Add(this.txbNoDataValue);
            this.grbIntensityImage.Controls.Add(this.lblGreyValueOnNoValueData);
            this.grbIntensityImage.Controls.Add(this.lblMaxIntensity);
            this.grbIntensityImage.Controls.Add(this.lblMinIntensity);
            this.grbIntensityImage.Controls.Add(this.cmbPixelSize);
            this.grbIntensityImage.Controls.Add(this.lblPixelSize);
            this.grbIntensityImage.Controls.Add(this.lblGreyMax);
            this.grbIntensityImage.Controls.Add(this.lblGreyZero);
            this.grbIntensityImage.Controls.Add(this.lblDefaultGraphs);
            this.grbIntensityImage.Controls.Add(this.cmbDefaultGraphs);
            this.grbIntensityImage.Controls.Add(this.txbC);
            this.grbIntensityImage.Controls.Add(this.txbB);
            this.grbIntensityImage.Controls.Add(this.txbA);
            this.grbIntensityImage.Controls.Add(this.label1);
            this.grbIntensityImage.Controls.Add(this.label3);
            this.grbIntensityImage.Controls.Add(this.label2);
            this.grbIntensityImage.Controls.Add(this.lblIntence);
            this.grbIntensityImage.Controls.Add(this.lblGreyValue);
            this.grbIntensityImage.Controls.Add(this.lblIntensityEq);
            this.grbIntensityImage.Controls.Add(this.panIntenseEq);
            this.grbIntensityImage.Location = new System.Drawing.Point(12, 12);
            this.grbIntensityImage.Name = "grbIntensityImage";
            this.grbIntensityImage.Size = new System.Drawing.Size(571, 301);
            this.grbIntensityImage.TabIndex = 4;
            this.grbIntensityImage.TabStop = false;
            this.grbIntensityImage.Text = "Intensitetbild";
            // 
            // lblIntenceZero
            // 
            this.lblIntenceZero.AutoSize = true;
            this.lblIntenceZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntenceZero.Location = new System.Drawing.Point(293, 280);
            this.lblIntenceZero.Name = "lblIntenceZero";
            this.lblIntenceZero.Size = new System.Drawing.Size(14, 13);
            this.lblIntenceZero.TabIndex = 84;
            this.lblIntenceZero.Text = "0";
            // 
            // lblIntenceMax
            // 
            this.lblIntenceMax.AutoSize = true;
            this.lblIntenceMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntenceMax.Location = new System.Drawing.Point(537, 280);
            this.lblIntenceMax.Name = "lblIntenceMax";
            this.lblIntenceMax.Size = new System.Drawing.Size(28, 13);
            this.lblIntenceMax.TabIndex = 83;
            this.lblIntenceMax.Text = "255";
            // 
            // txbNoDataValue
            // 
            this.txbNoDataValue.Location = new System.Drawing.Point(113, 161);
            this.txbNoDataValue.Name = "txbNoDataValue";
            this.txbNoDataValue.Size = new System.Drawing.Size(46, 20);
            this.txbNoDataValue.TabIndex = 5;
            this.txbNoDataValue.TextChanged += new System.EventHandler(this.txbNoDataValue_TextChanged);
            // 
            // lblGreyValueOnNoValueData
            // 
            this.lblGreyValueOnNoValueData.AutoSize = true;
            this.lblGreyValueOnNoValueData.Location = new System.Drawing.Point(8, 164);
            this.lblGreyValueOnNoValueData.Name = "lblGreyValueOnNoValueData";
            this.lblGreyValueOnNoValueData.Size = new System.Drawing.Size(99, 13);
            this.lblGreyValueOnNoValueData.TabIndex = 82;
            this.lblGreyValueOnNoValueData.Text = "\"NoData\" gråvärde";
            // 
            // lblMaxIntensity
            // 
            this.lblMaxIntensity.AutoSize = true;
            this.lblMaxIntensity.Location = new System.Drawing.Point(6, 224);
            this.lblMaxIntensity.Name = "lblMaxIntensity";
            this.lblMaxIntensity.Size = new System.Drawing.Size(0, 13);
            this.lblMaxIntensity.TabIndex = 81;
            // 
            // lblMinIntensity
            // 
            this.lblMinIntensity.AutoSize = true;
            this.lblMinIntensity.Location = new System.Drawing.Point(6, 198);
            this.lblMinIntensity.Name = "lblMinIntensity";
            this.lblMinIntensity.Size = new System.Drawing.Size(0, 13);
            this.lblMinIntensity.TabIndex = 80;
            // 
            // cmbPixelSize
            // 
            this.cmbPixelSize.FormattingEnabled = true;
            this.cmbPixelSize.Items.AddRange(new object[] {
            "0.5",
            "1.0",
            "2.0",
            "3.0",
            "4.0",
            "5.0"});
            this.cmbPixelSize.Location = new System.Drawing.Point(92, 18);
            this.cmbPixelSize.Name = "cmbPixelSize";
            this.cmbPixelSize.Size = new System.Drawing.Size(48, 21);
            this.cmbPixelSize.TabIndex = 0;
            // 
            // lblPixelSize
            // 
            this.lblPixelSize.AutoSize = true;
            this.lblPixelSize.Location = new System.Drawing.Point(8, 21);
            this.lblPixelSize.Name = "lblPixelSize";
            this.lblPixelSize.Size = new System.Drawing.Size(80, 13);
            this.lblPixelSize.TabIndex = 79;
            this.lblPixelSize.Text = "Pixelstorlek (m):";
            // 
            // lblGreyMax
            // 
            this.lblGreyMax.AutoSize = true;
            this.lblGreyMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyMax.Location = new System.Drawing.Point(228, 21);
            this.lblGreyMax.Name = "lblGreyMax";
            this.lblGreyMax.Size = new System.Drawing.Size(54, 13);
            this.lblGreyMax.TabIndex = 24;
            this.lblGreyMax.Text = "255 (vit)";
            // 
            // lblGreyZero
            // 
            this.lblGreyZero.AutoSize = true;
            this.lblGreyZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyZero.Location = new System.Drawing.Point(233, 264);
            this.lblGreyZero.Name = "lblGreyZero";
            this.lblGreyZero.Size = new System.Drawing.Size(54, 13);
            this.lblGreyZero.TabIndex = 23;
            this.lblGreyZero.Text = "0 (svart)";
            // 
            // lblDefaultGraphs
            // 
            this.lblDefaultGraphs.AutoSize = true;
            this.lblDefaultGraphs.Location = new System.Drawing.Point(8, 110);
            this.lblDefaultGraphs.Name = "lblDefaultGraphs";
            this.lblDefaultGraphs.Size = new System.Drawing.Size(86, 13);
            this.lblDefaultGraphs.TabIndex = 22;
            this.lblDefaultGraphs.Text = "Standardvärden:";
            // 
            // cmbDefaultGraphs
            // 
            this.cmbDefaultGraphs.FormattingEnabled = true;
            this.cmbDefaultGraphs.Items.AddRange(new object[] {
            "Egen inställning",
            "Linjär",
            "Kvadratisk neg",
            "Kvadratisk pos"});
            this.cmbDefaultGraphs.Location = new System.Drawing.Point(99, 107);
            this.cmbDefaultGraphs.Name = "cmbDefaultGraphs";
            this.cmbDefaultGraphs.Size = new System.Drawing.Size(121, 21);
            this.cmbDefaultGraphs.TabIndex = 4;
            this.cmbDefaultGraphs.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultGraphs_SelectedIndexChanged);
            // 
            // txbC
            // 
            this.txbC.Location = new System.Drawing.Point(174, 72);
            this.txbC.Name = "txbC";
            this.txbC.Size = new System.Drawing.Size(46, 20);
            this.txbC.TabIndex = 3;
            this.txbC.TextChanged += new System.EventHandler(this.txbC_TextChanged);
            // 
            // txbB
            // 
            this.txbB.Location = new System.Drawing.Point(99, 72);
            this.txbB.Name = "txbB";
            this.txbB.Size = new System.Drawing.Size(46, 20);
            this.txbB.TabIndex = 2;
            this.txbB.TextChanged += new System.EventHandler(this.txbB_TextChanged);
            // 
            // txbA
            // 
            this.txbA.Location = new System.Drawing.Point(24, 72);
            this.txbA.Name = "txbA";
            this.txbA.Size = new System.Drawing.Size(46, 20);
            this.txbA.TabIndex = 1;
            this.txbA.TextChanged += new System.EventHandler(this.txbA_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(147, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "·x +";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(69, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "·x² +";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "y=";
            // 
            // lblIntence
            // 
            this.lblIntence.AutoSize = true;
            this.lblIntence.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntence.Location = new System.Drawing.Point(400, 280);
            this.lblIntence.Name = "lblIntence";
            this.lblIntence.Size = new System.Drawing.Size(60, 13);
            this.lblIntence.TabIndex = 10;
            this.lblIntence.Text = "Intensitet";
            // 
            // lblGreyValue
            // 
            this.lblGreyValue.AutoSize = true;
            this.lblGreyValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreyValue.Location = new System.Drawing.Point(228, 150);
            this.lblGreyValue.Name = "lblGreyValue";
            this.lblGreyValue.Size = new System.Drawing.Size(59, 13);
            this.lblGreyValue.TabIndex = 9;
            this.lblGreyValue.Text = "Gråvärde";
            // 
            // lblIntensityEq
            // 
            this.lblIntensityEq.AutoSize = true;
            this.lblIntensityEq.Location = new System.Drawing.Point(6, 51);
            this.lblIntensityEq.Name = "lblIntensityEq";
            this.lblIntensityEq.Size = new System.Drawing.Size(198, 13);
            this.lblIntensityEq.TabIndex = 7;
            this.lblIntensityEq.Text = "Intensitetekvation (y =  A * x² + B * x + C)";
            // 
            // panIntenseEq
            // 
            this.panIntenseEq.Location = new System.Drawing.Point(298, 21);
            this.panIntenseEq.Name = "panIntenseEq";
            this.panIntenseEq.Size = new System.Drawing.Size(256, 256);
            this.panIntenseEq.TabIndex = 6;
            this.panIntenseEq.Paint += new System.Windows.Forms.PaintEventHandler(this.panIntenseEq_Paint);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(436, 324);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 20);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(504, 324);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 20);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmIntensityImageSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 354);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbIntensityImage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIntensityImageSettings";
            this.Text = "Inställningar intensitetbild";
            this.grbIntensityImage.ResumeLayout(false);
            this.grbIntensityImage.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        #region Private methods
		private void panIntenseEq_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.FillRectangle(System.Drawing.Brushes.White, panIntenseEq.ClientRectangle); 
			// The designer makes the panel 256 by 256, so one pixel is one intensity step along x
			// and one grey step along y, with y flipped so that grey 0 is the bottom row.
			Point pointLeftBottom = new Point(0, panIntenseEq.ClientRectangle.Height - 1);
			Point pointRightBottom = new Point(panIntenseEq.ClientRectangle.Width - 1, panIntenseEq.ClientRectangle.Height - 1);
			Point pointLeftTop = new Point(0, 1);

            Pen blackPen;
			blackPen = new Pen(Color.Black, 1);
			blackPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
			blackPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
			//axel
			g.DrawLine(blackPen, pointLeftBottom, pointRightBottom);
			g.DrawLine(blackPen, pointLeftBottom, pointLeftTop);
			
			// Intensity bounds beyond the panel width land outside the drawn area.
			Point pointMinIntense =  new Point(m_minIntenseValue, panIntenseEq.ClientRectangle.Height - 1);
			Point pointMinIntenseMax =  new Point(m_minIntenseValue, 0);
			Point pointMaxIntense = new Point(m_maxIntenseValue, panIntenseEq.ClientRectangle.Height - 1);
			Point pointMaxIntenseMax = new Point(m_maxIntenseValue, 0);
			// The pen keeps this dash style for the rest of the method, so the curve is dashed
			// too.
			blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			blackPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
			blackPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
			//min och max intensitetsvärde
			g.DrawLine(blackPen, pointMinIntense, pointMinIntenseMax);
			g.DrawLine(blackPen, pointMaxIntense, pointMaxIntenseMax);

			object[] expresions = getTextBoxExpresions();
			// The curve is drawn only when all three coefficients are numeric; otherwise just the
			// axes and markers show.
			if(CommonFunctions.isNumeric(expresions))
			{
				blackPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
				blackPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
				// Starting at the bottom-left corner makes the first segment run from the origin;
				// the loop then takes one sample per column up to width minus 2.
				Point pointLast = new Point(pointLeftBottom.X , pointLeftBottom.Y);
				Point pointNext = new Point();

				double y = 0;
                
				for (int x = pointLeftBottom.X; x < pointRightBottom.X ; x ++)
				{
					// Commas become points so that either separator, including preset text
					// formatted in the current culture, parses with the invariant culture.
					CommonFunctions.QuadricEquation(Double.Parse(txbA.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                                                    Double.Parse(txbB.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                                                    Double.Parse(txbC.Text.Replace(",", "."), CultureInfo.InvariantCulture),
                                                    Convert.ToDouble(x, CultureInfo.InvariantCulture), ref y);
					
					// Samples outside 0 to 255 are skipped, and the next visible one is joined
					// straight to the last drawn point. Example with the negative preset A =
					// -0.00392, B = 2, C = 0: x = 100 gives -39.2 + 200 = 160.8, cast to 160 and
					// drawn at row 255 - 160 = 95.
					if(y <= 255 && y >= 0)
					{
						pointNext.X = x; 
						pointNext.Y = panIntenseEq.ClientRectangle.Height - 1 - (int)y;
						g.DrawLine(blackPen, pointLast, pointNext);
						pointLast = pointNext; //för att få en linje på grafen
					}
				}
			}
			blackPen.Dispose();
		}

		/// <summary>
		/// Pink marks a coefficient that is not numeric; Refresh repaints at once so the graph
		/// follows each keystroke, the same as for B and C.
		/// </summary>
		private void txbA_TextChanged(object sender, System.EventArgs e)
		{
			if(!CommonFunctions.isNumeric(txbA.Text))
				txbA.BackColor = Color.LightPink;
			else
				txbA.BackColor = SystemColors.Window;
			panIntenseEq.Refresh();
		}

		private void txbB_TextChanged(object sender, System.EventArgs e)
		{
			if(!CommonFunctions.isNumeric(txbB.Text))
				txbB.BackColor = Color.LightPink;
			else
				txbB.BackColor = SystemColors.Window;			
			panIntenseEq.Refresh();
		}

		private void txbC_TextChanged(object sender, System.EventArgs e)
		{
			if(!CommonFunctions.isNumeric(txbC.Text))
				txbC.BackColor = Color.LightPink; 
			else
				txbC.BackColor = SystemColors.Window;
			panIntenseEq.Refresh();
		}

		/// <summary>
		/// Index 0 empties and unlocks the boxes for own values; the other indices write preset
		/// text and lock the boxes. Each text change runs the box handlers, which repaint the
		/// graph.
		/// </summary>
		private void cmbDefaultGraphs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cmbDefaultGraphs.SelectedIndex == 0)//Varje
			{
				txbA.Text = "";
				txbB.Text = "";
				txbC.Text = "";
				SetTextBoxToEnable(true);
			}
			if(cmbDefaultGraphs.SelectedIndex == 1 )//Linjär
			{
				txbA.Text = "0";
				txbB.Text = String.Format("{0:0.#####}",1d);
				txbC.Text = "0";
				SetTextBoxToEnable(false);

			}
			else if(cmbDefaultGraphs.SelectedIndex == 2 || cmbDefaultGraphs.SelectedIndex == 3)//Kvadratisk
			{
				if(cmbDefaultGraphs.SelectedIndex == 2) //Kvadratisk negativ
				{
					// 1/255 is about 0.0039216, and the format keeps five decimals, giving
					// -0.00392 with the current culture's separator; with exactly -1/255 and B =
					// 2, x = 255 gives -255 + 510 = 255.
					txbA.Text = String.Format("{0:0.#####}",(-Math.Pow(255,-1)));
					txbB.Text = String.Format("{0:0.#####}",2d);
				}
				else //Kvadratisk positiv
				{
					// With A = 1/255 and no linear term, x = 255 also gives 255, but the curve
					// bends the other way.
					txbA.Text = String.Format("{0:0.#####}",(Math.Pow(255,-1)));
					txbB.Text = "0";
				}
				txbC.Text = "0";
				SetTextBoxToEnable(false);
			}
		}

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes after this handler.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A comma is read as the decimal point; text that is not a number leaves the previous
			// size.
			m_PixelSize = (float)CommonFunctions.parseDouble(cmbPixelSize.Text, m_PixelSize);
			m_ImageSettingsType = (ImageSettings.Image_Setting_Default_Type)cmbDefaultGraphs.SelectedIndex;
			object[] expresions = getTextBoxExpresions();
			// The coefficients are replaced only when all three are numeric; otherwise the
			// previous values stay.
			if(CommonFunctions.isNumeric(expresions))
			{
				m_QuadricCofficient = Double.Parse(txbA.Text.Replace(",", "."), CultureInfo.InvariantCulture);
				m_LinearCofficient = Double.Parse(txbB.Text.Replace(",", "."), CultureInfo.InvariantCulture);
				m_ConstantTerm = Double.Parse(txbC.Text.Replace(",", "."), CultureInfo.InvariantCulture);
			}
			if(CommonFunctions.isNumeric(this.txbNoDataValue.Text))
			{
                // Numeric but non-integer text such as "12.5" keeps the previous value; the range
                // check then applies to whatever is held, so 300 or -1 becomes 255.
                if (CommonFunctions.isInteger(this.txbNoDataValue.Text))
                    m_NoDataValue = Convert.ToInt32(this.txbNoDataValue.Text, CultureInfo.InvariantCulture);
				if(m_NoDataValue > 255 || m_NoDataValue < 0)
					m_NoDataValue = 255;
			}
		}
		/// <summary>
		/// The button's DialogResult is Cancel, and the public fields keep whatever the caller set.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		#endregion

		#region Events
		private void SetTextBoxToEnable(bool value)
		{
			if(value)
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
		/// <summary>
		/// Collects the three coefficient texts, in order A, B, C, for one numeric check.
		/// </summary>
		object[] getTextBoxExpresions()
		{
			object[] textBoxExpresions = 
				new object[3]{txbA.Text, txbB.Text, txbC.Text};
			return textBoxExpresions;
		}
		/// <summary>
		/// Colours the box pink while the value is out of range and back when it is corrected.
		/// m_NoDataValue is left to btnOK_Click.
		/// </summary>
		private void txbNoDataValue_TextChanged(object sender, System.EventArgs e)
		{
			if(CommonFunctions.isNumeric(this.txbNoDataValue.Text))
			{
                // Non-integer numeric text is judged by the stored value; non-numeric text leaves
                // the colour unchanged.
                int noDataValue = m_NoDataValue;
                if (CommonFunctions.isInteger(this.txbNoDataValue.Text))
                    noDataValue = Convert.ToInt32(this.txbNoDataValue.Text, CultureInfo.InvariantCulture);
                if (noDataValue > 255 || noDataValue < 0)
                    txbNoDataValue.BackColor = Color.LightPink;
                else
                    txbNoDataValue.BackColor = SystemColors.Window;
			}
		}
		#endregion

	}
}
