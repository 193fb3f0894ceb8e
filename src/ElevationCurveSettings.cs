namespace LaserScanning
{
    /// <summary>
    /// All settings that will be used during the elevation creation are managed through this class.
    /// If user declines to view the new Settings form all settings will have the default values.
    /// </summary>
    public class ElevationCurveSettings
    {
        #region Member variables

        /// <summary>
        /// Default contour step; the dialog is not given this value and does not change it.
        /// </summary>
        private float m_Equidistance = 2.5f;
        private bool m_IsGeneralize;
        private bool m_IsClean = true;
        /// <summary>
        /// ShowSettingsForm opens the dialog only while this is above zero, so a value of zero or
        /// less blocks all settings editing.
        /// </summary>
        private float m_LaserDataEquidistance = 0.5f;
        private float m_Ordinata;
        private frmMain m_Form;
        private bool m_IsCorrectCurves;
        private double m_minCurveLength;
        /// <summary>
        /// Zero until set through the dialog or the property.
        /// </summary>
        private double m_minGlappDist;
        #endregion Member variables

        #region Constructor

        /// <summary>
        /// The form reference is kept but not used by the code shown.
        /// </summary>
        public ElevationCurveSettings(frmMain form)
        {
            this.m_Form = form;
        }

        #endregion Constructor

        #region Properties and setters
        /// <summary>
        /// LaserData equidistance.
        /// </summary>
        public float LaserDataEquidistance
        {
            get { return this.m_LaserDataEquidistance; }
            set { this.m_LaserDataEquidistance = value; }
        }

        /// <summary>
        /// Equidistance that will be used.
        /// </summary>
        public float Equidistance
        {
            get { return m_Equidistance; }
            set { m_Equidistance = value; }
        }

        /// <summary>
        /// Exclude points that lie in water from creating curve.
        /// </summary>
        public bool IsClean
        {
            get { return m_IsClean; }
            set { m_IsClean = value; }
        }

        /// <summary>
        /// User determined option to generalize the newly created elevation curves.
        /// </summary>
        public bool IsGeneralize
        {
            get { return m_IsGeneralize; }
            set { m_IsGeneralize = value; }
        }

        /// <summary>
        /// The ordinate that will be added to the elevation step.
        /// </summary>
        public float Ordinata
        {
            get { return m_Ordinata; }
            set { m_Ordinata = value; }
        }


        /// <summary>
        /// User determined option to correct the created elevation curves.
        /// </summary>
        public bool IsCorrectCurves
        {
            get { return m_IsCorrectCurves; }
            set { m_IsCorrectCurves = value; }
        }

        /// <summary>
        /// Minimum curve length.
        /// </summary>
        public double MinCurveLength
        {
            get { return m_minCurveLength; }
            set { m_minCurveLength = value; }
        }

        /// <summary>
        /// Minimum gap distance.
        /// </summary>
        public double MinGlappDist
        {
            get { return m_minGlappDist; }
            set { m_minGlappDist = value; }
        }
        #endregion Properties and setters

        #region Methods

        /// <summary>
        /// Show settings form
        /// </summary>
        public void ShowSettingsForm()
        {
            // Values are copied into the dialog and back only on OK, so Cancel leaves every
            // setting as it was.
            if (this.m_LaserDataEquidistance > 0)
            {

 
                // Create local dialog and copy current values
                frmElevationCurveSettings dialog = new frmElevationCurveSettings();
                dialog.m_LaserDataEqudistance = this.m_LaserDataEquidistance;
                dialog.m_IsClean = this.m_IsClean;
                dialog.m_IsGeneralize = this.m_IsGeneralize;
                dialog.m_Ordinata = this.m_Ordinata;
                dialog.m_IsCorrectCurves = this.m_IsCorrectCurves;
                dialog.m_minCurveLength = this.m_minCurveLength;
                dialog.m_minGlappDist = this.m_minGlappDist;
                // Must come after the fields are copied so the controls show the current values.
                dialog.SetFormValues();

                // Show dialog and ask user interaction
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Dialog result is ok update values.
                    this.m_LaserDataEquidistance = dialog.m_LaserDataEqudistance;
                    this.m_IsGeneralize = dialog.m_IsGeneralize;
                    this.m_IsClean = dialog.m_IsClean;
                    this.m_Ordinata = dialog.m_Ordinata;
                    this.m_IsCorrectCurves = dialog.m_IsCorrectCurves;
                    this.m_minCurveLength = dialog.m_minCurveLength;
                    this.m_minGlappDist = dialog.m_minGlappDist;
                }
                dialog.Dispose();

            }
            else
            {
                CommonFunctions.ShowMessageBox_Error("Missing equdistance value", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion Methods
    }
}
