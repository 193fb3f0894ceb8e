/*
 * Keeps the contour settings that map laser heights to OCAD symbol codes: the laser and main curve
 * equidistances, the main curve code and the help curve codes. ShowSettingsForm edits them through
 * a dialog, sets IsOK from the dialog result, and records whether every curve has a code.
 * GetOCADCode then uses these values to pick a code for a height, so it needs the dialog, or the
 * setters, to have supplied non-zero equidistances first.
 */
namespace LaserScanning
{
    public class OCADElevationSettings
    {
        // Private class variabler
        private float m_LaserDataEquidistance = 0f;
        private float m_MainCurveEquidistance = 0f;
        private int m_MainCurveCode;
        /// <summary>
        /// Starts with room for nine help curve codes; the dialog or the setter can replace the
        /// whole array.
        /// </summary>
        private int[] m_HelpCurveCodes = new int[9];
        /// <summary>
        /// Has no property, so it is set only by the dialog and controls how many entries
        /// checkIfCurvesHasCode inspects.
        /// </summary>
        private int m_HelpCurveNumbers;
        private OCADfile m_OCADfile;
        private bool m_SaveToNewFile = false;
        private bool m_AllCurvesHasCode = false;
        /// <summary>
        /// Set to true only after a dialog closes with OK, and to false after any other result.
        /// </summary>
        private bool m_IsOK = false;

        public OCADElevationSettings(OCADfile ocadFile)
        {
            m_OCADfile = ocadFile;
        }

        public OCADElevationSettings(OCADfile ocadFile, float laserdataEqudistance)
        {
            m_OCADfile = ocadFile;
            m_LaserDataEquidistance = laserdataEqudistance;
        }


        #region Properties
        public float LaserDataEquidistance
        {
            get { return m_LaserDataEquidistance; }
            set { m_LaserDataEquidistance = value; }
        }

        public float MainCurveEquidistance
        {
            get { return m_MainCurveEquidistance; }
            set { m_MainCurveEquidistance = value; }
        }

        public int MainCurveCode
        {
            get { return m_MainCurveCode; }
            set { m_MainCurveCode = value; }
        }

        public int[] HelpCurveCodes
        {
            get { return m_HelpCurveCodes; }
            set { m_HelpCurveCodes = value; }
        }

        public bool SaveToNewFile
        {
            get { return m_SaveToNewFile; }
            set { m_SaveToNewFile = value; }
        }

        public bool AllCurvesHasCode
        {
            get { return m_AllCurvesHasCode; }
            set { m_AllCurvesHasCode = value; }
        }

        public bool IsOK
        {
            get { return m_IsOK; }
            set { m_IsOK = value; }
        }
        #endregion
        

        public void ShowSettingsForm()
        {
            // Both an OCAD file and a positive laser equidistance are required; otherwise an error
            // box is shown and IsOK and the other settings stay as they were.
            if (m_OCADfile != null && this.m_LaserDataEquidistance>0)
            {
                frmOCADelevationSettings frm = new frmOCADelevationSettings(m_OCADfile);
                frm.m_LaserDataEquidistance = m_LaserDataEquidistance;
                frm.m_MainCurveCode = m_MainCurveCode;
                frm.m_MainCurveEquidistance = m_MainCurveEquidistance;
                frm.m_HelpCurvesNumbers = m_HelpCurveNumbers;
                // Passes the same array, not a copy.
                frm.m_HelpCurveCodes = m_HelpCurveCodes;

                frm.SetFormValues();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_LaserDataEquidistance = frm.m_LaserDataEquidistance;
                    m_MainCurveEquidistance = frm.m_MainCurveEquidistance;
                    m_MainCurveCode = frm.m_MainCurveCode;
                    m_HelpCurveNumbers = frm.m_HelpCurvesNumbers;
                    m_HelpCurveCodes = frm.m_HelpCurveCodes;
                    // Computed from the values just copied back, so it reflects the dialog's
                    // result.
                    m_AllCurvesHasCode = checkIfCurvesHasCode();
                    m_IsOK = true;
                }
                else
                    m_IsOK = false;
            }
            else
            {
                // The message title joins the application name and the name of this method.
                CommonFunctions.ShowMessageBox_Error("Missing OCAD file or equidistance.",GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Kontroller om alle kurverne har kode.
        /// </summary>
        /// <returns>Hvorvidt alle kurvene har kode.</returns>
        private bool checkIfCurvesHasCode()
        {
            bool isOK=true;

            // A code of 0 counts as no code.
            if (m_MainCurveCode == 0)
                isOK = false;
            // Only the first m_HelpCurveNumbers entries are checked. A count larger than the array
            // length throws IndexOutOfRangeException.
            for (int i = 0; i < m_HelpCurveNumbers; i++)
            {
                if (m_HelpCurveCodes[i] == 0)
                    isOK = false;
            }
            return isOK;
        }

        /// <summary>
        /// Returns -9999 when the height lies on no contour. Example with main 5 and laser 1: z=12
        /// gives remainder 2, so index 2/1-1=1 is used; z=10 gives the main code. Negative heights
        /// are also measured from the main curve below: z=-2 lies 3 above -5, so index 3/1-1=2. A
        /// remainder that is not a whole multiple of the laser equidistance yields -9999, since the
        /// float % must be exactly 0.
        /// </summary>
        public int GetOCADCode(float zValue)
        {
            // Returned whenever no branch below picks a code.
            int ocadCode = -9999;
            float modVerdi1,modVerdi2;
            
            // C# float % keeps the sign of the dividend, so negative heights give negative
            // remainders. A main equidistance of 0 gives NaN, and all three comparisons fail, so
            // the method returns -9999.
            modVerdi1 = zValue % m_MainCurveEquidistance;
            
            // -0 compares equal to 0, so z=-5 with main 5 returns the main code.
            if (modVerdi1 == 0)
                ocadCode = m_MainCurveCode;
            else if (modVerdi1 > 0)
            {
                modVerdi2 = modVerdi1 % m_LaserDataEquidistance;
                
                // The remainder divided by the laser equidistance is the number of steps above the
                // main curve; step 1 uses index 0.
                if (modVerdi2 == 0)
                    ocadCode = m_HelpCurveCodes[(int)(modVerdi1 / (m_LaserDataEquidistance)) - 1];
            }
            else if (modVerdi1 < 0)
            {
                // The remainder is negative here, and adding the main equidistance turns it into
                // the distance above the main curve below.
                modVerdi2 = modVerdi1 % m_LaserDataEquidistance;
                // With main 5 and laser 1, z=-4 gives remainder -4, so it is 1 above -5 and uses
                // index 0.
                if (modVerdi2 == 0)
                    ocadCode = m_HelpCurveCodes[(int)((modVerdi1 + m_MainCurveEquidistance) / (m_LaserDataEquidistance)) - 1];
            }
            return ocadCode;
        }

    }
}
