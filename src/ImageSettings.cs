/*
 * Holds the rendering settings for five image kinds built from laser data (laser points,
 * intensity, slope, relief and object height), starts each with default values and lets the user
 * edit each group in a modal dialog. Each Show method follows the same order: it copies the
 * current values into a new form, calls SetFormValues, shows the dialog, copies the form's values
 * back only when the result is OK, and disposes the form. A cancelled dialog leaves this object's
 * values unchanged, except that array fields are handed to the form as the same instance.
 */
using System.Drawing;

namespace LaserScanning {
    public class ImageSettings {
        // Klasse variabler
        //Konstanter
        public enum Image_Setting_Default_Type { OWN_SETTINGS, NORMAL_LINEAR, QUADRATIC_NEG, QUADRATIC_POS };
        // Maksimal og minimal verdier
        //Intensitet
        public float m_LaserPointPixelSize = 1;
        /// <summary>
        /// One color per point class code, indexed 0 to 13 to match the fourteen values of
        /// LaserPoint.PointClass; filled by setInitialColors when the object is constructed.
        /// </summary>
        public Color[] m_LaserPointColors = new Color[14];

        /// <summary>
        /// Intensity image defaults: the type is NORMAL_LINEAR, with quadric 0, linear 1 and
        /// constant 0, and 255 as the no-data value; the dialog can replace all of these.
        /// </summary>
        public float m_IntensityPixelSize = 1;
        public Image_Setting_Default_Type m_IntensityImageSettingsType = Image_Setting_Default_Type.NORMAL_LINEAR;
        public double m_IntensityQuadricCofficient = 0;
        public double m_IntensityLinearCofficient = 1;
        public double m_IntensityConstantTerm = 0;
        public int m_IntensityNoDataValue = 255;
        private int m_IntensityMax = 0;
        private int m_IntensityMin = 0;
        //Fald
        public float m_SlopePixelSize = 1;
        public Image_Setting_Default_Type m_SlopeImageSettingsType = Image_Setting_Default_Type.NORMAL_LINEAR;
        public double m_SlopeQuadricCofficient = 0;
        /// <summary>
        /// Slope defaults use a negative linear coefficient and a constant of 255, unlike the
        /// intensity and object height defaults of 1 and 0.
        /// </summary>
        public double m_SlopeLinearCofficient = -2.8333333333333335;
        public double m_SlopeConstantTerm = 255;
        //Relief
        public float m_ReliefPixelSize = 1;
        public int m_ReliefLightAngle = 45;
        public int m_ReliefLightDirection = 45;

        //Objekt højde
        public frmObjectHeightImageSettings.ObjectHeightSettingType m_ObjectHeightSettingType = frmObjectHeightImageSettings.ObjectHeightSettingType.Linear;
        public float m_ObjectHeightPixelSize = 1;
        public Image_Setting_Default_Type m_ObjectHeightImageSettingsType = Image_Setting_Default_Type.NORMAL_LINEAR;
        public double m_ObjectHeightQuadricCofficient = 0;
        public double m_ObjectHeightLinearCofficient = 1;
        public double m_ObjectHeightConstantTerm = 0;
        public int m_ObjectHeightNoDataValue = 0;
        /// <summary>
        /// Stays null until an object height dialog closes with OK and supplies an array, so
        /// readers must allow for null.
        /// </summary>
        public Color[] m_ObjectHeightColorInterval;
        public Color m_ObjectHeightNoDataColor = Color.White;
        /// <summary>
        /// Not initialized here, so it holds the default Color value until the object height dialog
        /// sets it.
        /// </summary>
        public Color m_ObjectHeightGroundColor;
        public double m_ObjectHeightGroundTolerance = 0;
        private int m_ObjectHeightMax = 0;
        private int m_ObjectHeightMin = 0;
        private LaserData m_LaserData;


        #region NY KODE
        /// <summary>
        /// Only the point colors need setup here; every other setting gets its default from its
        /// field initializer.
        /// </summary>
        public ImageSettings() {
            setInitialColors();
        }
        /// <summary>
        /// Writes all 14 slots in order of class code; the trailing comments name each class.
        /// Classes without a distinct color get white.
        /// </summary>
        private void setInitialColors() {

            //Laserdatapunkter
            m_LaserPointColors[0] = Color.FromArgb(255, 255, 255);// never;
            m_LaserPointColors[1] = Color.FromArgb(255, 255, 255);// unclassifeed
            m_LaserPointColors[2] = Color.FromArgb(255, 184, 135);// ground
            m_LaserPointColors[3] = Color.FromArgb(0, 255, 0);// lowv
            m_LaserPointColors[4] = Color.FromArgb(50, 205, 50);// midv;
            m_LaserPointColors[5] = Color.FromArgb(34, 139, 34);// highv
            m_LaserPointColors[6] = Color.FromArgb(0, 0, 0);// bui
            m_LaserPointColors[7] = Color.FromArgb(255, 255, 255);// low
            m_LaserPointColors[8] = Color.FromArgb(255, 255, 255);// key
            m_LaserPointColors[9] = Color.FromArgb(0, 0, 255);// water
            m_LaserPointColors[10] = Color.FromArgb(255, 255, 255);// res
            m_LaserPointColors[11] = Color.FromArgb(255, 255, 255);// res
            m_LaserPointColors[12] = Color.FromArgb(255, 255, 255);// overlap
            m_LaserPointColors[13] = Color.FromArgb(255, 255, 255);// res


        }
        #endregion    


        /// <summary>
        /// No size or range arguments are passed here, unlike the intensity and object height
        /// dialogs.
        /// </summary>
        public void ShowLaserPointPropertiesForm() {
            frmLaserPointImageSettings frm = new frmLaserPointImageSettings();
            frm.m_PixelSize = m_LaserPointPixelSize;
            // The form gets a reference to the same array, not a copy.
            frm.m_LaserPointColors = m_LaserPointColors;
            frm.SetFormValues();
            // Values are read back only on OK; any other result keeps the previous pixel size and
            // colors.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                m_LaserPointPixelSize = frm.m_PixelSize;
                m_LaserPointColors = frm.m_LaserPointColors;
            }       
            // Disposal comes after the values have been read back, because the values are taken
            // from the form's fields.
            frm.Dispose();

        }

        #region Funktionskald til formulare
        /// <summary>
        /// The maximum and minimum are only passed to the form's constructor for this dialog and
        /// are not stored in this object.
        /// </summary>
        public void ShowIntensityPropertiesForm(int maxIntensity, int minIntensity) {
            frmIntensityImageSettings frm = new frmIntensityImageSettings(maxIntensity, minIntensity);
            frm.m_PixelSize = m_IntensityPixelSize;
            frm.m_ImageSettingsType = m_IntensityImageSettingsType;
            frm.m_QuadricCofficient = m_IntensityQuadricCofficient;
            frm.m_LinearCofficient = m_IntensityLinearCofficient;
            frm.m_ConstantTerm = m_IntensityConstantTerm;
            frm.m_NoDataValue = m_IntensityNoDataValue;
            // Called only after every input field has been assigned, so the form has the current
            // values when it is shown.
            frm.SetFormValues();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                m_IntensityPixelSize = frm.m_PixelSize;
                m_IntensityImageSettingsType = frm.m_ImageSettingsType;
                m_IntensityQuadricCofficient = frm.m_QuadricCofficient;
                m_IntensityLinearCofficient = frm.m_LinearCofficient;
                m_IntensityConstantTerm = frm.m_ConstantTerm;
                m_IntensityNoDataValue = frm.m_NoDataValue;
            }
            frm.Dispose();
        }

        /// <summary>
        /// Slope has no no-data value, so only pixel size, type and the three coefficients go to
        /// and come back from the form.
        /// </summary>
        public void ShowSlopePropertiesForm() {
            frmSlopeImageSettings frm = new frmSlopeImageSettings();
            frm.m_PixelSize = m_SlopePixelSize;
            frm.m_ImageSettingsType = m_SlopeImageSettingsType;
            frm.m_QuadricCofficient = m_SlopeQuadricCofficient;
            frm.m_LinearCofficient = m_SlopeLinearCofficient;
            frm.m_ConstantTerm = m_SlopeConstantTerm;
            frm.SetFormValues();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                m_SlopePixelSize = frm.m_PixelSize;
                m_SlopeImageSettingsType = frm.m_ImageSettingsType;
                m_SlopeQuadricCofficient = frm.m_QuadricCofficient;
                m_SlopeLinearCofficient = frm.m_LinearCofficient;
                m_SlopeConstantTerm = frm.m_ConstantTerm;
            }
            frm.Dispose();
        }

        /// <summary>
        /// Relief uses only the pixel size plus the light angle and direction; it has no type or
        /// coefficients.
        /// </summary>
        public void ShowReliefPropertiesForm() {
            frmReliefImageSettings frm = new frmReliefImageSettings();
            frm.m_PixelSize = m_ReliefPixelSize;
            frm.m_ReliefLightAngle = m_ReliefLightAngle;
            frm.m_ReliefLightDirection = m_ReliefLightDirection;
            frm.SetFormValues();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                m_ReliefPixelSize = frm.m_PixelSize;
                m_ReliefLightAngle = frm.m_ReliefLightAngle;
                m_ReliefLightDirection = frm.m_ReliefLightDirection;
            }
            frm.Dispose();
        }

        /// <summary>
        /// The maximum, minimum and int array go only to the form's constructor and are not kept,
        /// so callers must supply them again on each call.
        /// </summary>
        public void ShowObjectHeightPropertiesForm(double maxObjectHeight, double minObjectHeight,int[] objektHeightNormalFordelning) {
            frmObjectHeightImageSettings frm = new frmObjectHeightImageSettings(maxObjectHeight, minObjectHeight,objektHeightNormalFordelning);
            frm.m_ObjectHeightSettingType = m_ObjectHeightSettingType;
            frm.m_PixelSize = m_ObjectHeightPixelSize;
            frm.m_ImageSettingsType = m_ObjectHeightImageSettingsType;
            frm.m_QuadricCofficient = m_ObjectHeightQuadricCofficient;
            frm.m_LinearCofficient = m_ObjectHeightLinearCofficient;
            frm.m_ConstantTerm = m_ObjectHeightConstantTerm;
            frm.m_NoDataValue = m_ObjectHeightNoDataValue;
            // The color interval array is passed by reference, and on OK the form's array replaces
            // it.
            frm.m_ColorInterval = m_ObjectHeightColorInterval;
            frm.m_NoDataColor = m_ObjectHeightNoDataColor;
            frm.m_GroundColor = m_ObjectHeightGroundColor;
            frm.m_GroundTolerance = m_ObjectHeightGroundTolerance;
            frm.SetFormValues();
            // On OK all eleven object height fields are copied back, including the setting type
            // and the no-data color.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                m_ObjectHeightPixelSize = frm.m_PixelSize;
                m_ObjectHeightImageSettingsType = frm.m_ImageSettingsType;
                m_ObjectHeightQuadricCofficient = frm.m_QuadricCofficient;
                m_ObjectHeightLinearCofficient = frm.m_LinearCofficient;
                m_ObjectHeightConstantTerm = frm.m_ConstantTerm;
                m_ObjectHeightNoDataValue = frm.m_NoDataValue;
                m_ObjectHeightColorInterval = frm.m_ColorInterval;
                m_ObjectHeightGroundColor = frm.m_GroundColor;
                m_ObjectHeightGroundTolerance = frm.m_GroundTolerance;
                m_ObjectHeightNoDataColor = frm.m_NoDataColor;
                m_ObjectHeightSettingType = frm.m_ObjectHeightSettingType;
            }
            frm.Dispose();
        }
        #endregion
    }
}
