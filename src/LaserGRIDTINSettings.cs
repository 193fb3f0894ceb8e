/*
 * Holds the options for building a height GRID or TIN from laser data and lets a dialog edit them.
 * The constructor seeds the defaults from the data's own extent, height range and intensity range,
 * and rounds the X and Y extent outward to whole numbers. ShowLaserGRIDSettingsForm pushes the
 * current values, apart from the no-data height, into the dialog. Only on OK does it pull them
 * back, rounding the extent outward again; any other result leaves the fields as they were. The
 * properties expose the fields directly with no range checks, so a caller can set a minimum above
 * its maximum.
 */
using System;
using System.Windows.Forms;

namespace LaserScanning
{
    public class LaserGRIDTINSettings
    {
        /// <summary>
        /// The values are pinned to 0 and 1, so the numeric form of the type stays fixed.
        /// </summary>
        public enum GRID_TIN_Type { GRID = 0, TIN = 1 };

        /// <summary>
        /// Read once at construction for the default bounds, and handed to the dialog each time it
        /// opens.
        /// </summary>
        private LaserData m_LaserData;
        private GRID_TIN_Type m_GRID_TIN_Type = GRID_TIN_Type.GRID;
        private int m_GRID_Size;
        /// <summary>
        /// Fourteen flags indexed by point class number; the defaults switch on slot 2 only.
        /// </summary>
        private bool[] m_PointClasses = new bool[14];
        /// <summary>
        /// [0] first returns, [1] last returns, [2] every return. Only index 1 is on by default.
        /// </summary>
        private bool[] m_ReturnNumbers = new bool[3];
        /// <summary>
        /// The defaults are 11 here and 5 for the direction count below; the dialog edits both.
        /// </summary>
        private int m_ComplementMaxGRIDCellDistance;
        private int m_ComplementMinNumberDirections;
        private bool m_CreateBaseGroundGRID;
        /// <summary>
        /// Integer extent bounds, rounded outward from the source doubles so the whole extent stays
        /// inside them.
        /// </summary>
        private int m_XMax;
        private int m_XMin;
        private int m_YMax;
        private int m_YMin;
        /// <summary>
        /// The height bounds are kept as doubles with no rounding, unlike the X and Y extent.
        /// </summary>
        private double m_ZMin;
        private double m_ZMax;
        private int m_IntensityMin;
        private int m_IntensityMax;
        private bool m_ValidValues;
        /// <summary>
        /// Defaults to -9999; the dialog never shows or changes it, only the property does.
        /// </summary>
        private double m_Height_NoDataValue;
        
        /// <summary>
        /// laserData must not be null, because InitialaizeSettings reads its bounds at once.
        /// </summary>
        public LaserGRIDTINSettings(LaserData laserData)
        {
            m_LaserData = laserData;
            InitialaizeSettings();
        }

        public int MaxX
        {
            get
            {
                return m_XMax;
            }
            set
            {
                m_XMax = value;
            }
        }

        public int MinX
        {
            get
            {
                return m_XMin;
            }
            set
            {
                m_XMin = value;
            }
        }

        public int MaxY
        {
            get
            {
                return m_YMax;
            }
            set
            {
                m_YMax = value;
            }
        }

        public int MinY
        {
            get
            {
                return m_YMin;
            }
            set
            {
                m_YMin = value;
            }
        }

        public double MaxZ
        {
            get
            {
                return m_ZMax;
            }
            set
            {
                m_ZMax = value;
            }
        }

        public double MinZ
        {
            get
            {
                return m_ZMin;
            }
            set
            {
                m_ZMin = value;
            }
        }

        public double HeightNoDataValue
        {
            get
            {
                return m_Height_NoDataValue;
            }
            set
            {
                m_Height_NoDataValue = value;
            }
        }

        public int ComplementMaxGRIDCellDistance
        {
            get
            {
                return m_ComplementMaxGRIDCellDistance;
            }
            set
            {
                m_ComplementMaxGRIDCellDistance = value;
            }
        }

        public int ComplementMinNumberDirections
        {
            get
            {
                return m_ComplementMinNumberDirections;
            }
            set
            {
                m_ComplementMinNumberDirections = value;
            }
        }

        public bool CreateBaseGroundGRID
        {
            get
            {
                return m_CreateBaseGroundGRID;
            }
            set
            {
                m_CreateBaseGroundGRID = value;
            }
        }

        public int MinIntensity
        {
            get
            {
                return m_IntensityMin;
            }
            set
            {
                m_IntensityMin = value;
            }
        }

        public int MaxIntensity
        {
            get
            {
                return m_IntensityMax;
            }
            set
            {
                m_IntensityMax = value;
            }
        }

        public GRID_TIN_Type Type
        {
            get
            {
                return m_GRID_TIN_Type;
            }
            set
            {
                m_GRID_TIN_Type = value;
            }
        }

        public int GRID_Size
        {
            get
            {
                return m_GRID_Size;
            }
            set
            {
                m_GRID_Size = value;
            }
        }

        /// <summary>
        /// The getter returns the array itself, so a caller that changes an element changes these
        /// settings; the setter swaps the reference with no length check.
        /// </summary>
        public bool[] GRID_Classification
        {
            get
            {
                return m_PointClasses;
            }
            set
            {
                m_PointClasses = value;
            }
        }

        public bool[] ReturnNumbers
        {
            get
            {
                return m_ReturnNumbers;
            }
            set
            {
                m_ReturnNumbers = value;
            }
        }

        /// <summary>
        /// Sets the defaults that stand until the dialog or a property setter changes them.
        /// </summary>
        private void InitialaizeSettings()
        {
            //Sätter inställningar enligt standard.
            m_GRID_Size = 1;
            m_ComplementMaxGRIDCellDistance = 11;
            m_ComplementMinNumberDirections = 5;
            m_CreateBaseGroundGRID = false;
            m_ReturnNumbers[1] = true;
            m_PointClasses[2] = true;
            // Ceiling for maxima and Floor for minima round outward before the cast: XMax 20.2
            // gives 21, XMin 10.3 gives 10, and XMin -3.2 gives -4.
            m_XMax = (int)Math.Ceiling(m_LaserData.XMax);
            m_XMin = (int)Math.Floor(m_LaserData.XMin);
            m_YMax = (int)Math.Ceiling(m_LaserData.YMax);
            m_YMin = (int)Math.Floor(m_LaserData.YMin);
            m_ZMax = m_LaserData.ZMax;
            m_ZMin = m_LaserData.ZMin;
            m_Height_NoDataValue = -9999;
            m_IntensityMax = m_LaserData.IntensityMax;
            m_IntensityMin = m_LaserData.IntensityMin;
            CreateBaseGroundGRID = false;
        }

        /// <summary>
        /// Shows the settings dialog modally and copies its values back only when the user
        /// confirms.
        /// </summary>
        public void ShowLaserGRIDSettingsForm()
        {
            frmLaserGRIDTINSettings frmLaserSettings = new frmLaserGRIDTINSettings(m_LaserData);

            frmLaserSettings.m_GRID_TIN_type = m_GRID_TIN_Type;
            frmLaserSettings.m_GRID_size = m_GRID_Size;
            frmLaserSettings.m_ComplementCellGRIDDistance = m_ComplementMaxGRIDCellDistance;
            frmLaserSettings.m_ComplementNumberDirections = m_ComplementMinNumberDirections;
            frmLaserSettings.m_CreateBaseGroundGRID = m_CreateBaseGroundGRID;
            // Arrays are reference types, so the form receives these same array objects, not
            // copies.
            frmLaserSettings.m_PointClasses = m_PointClasses;
            frmLaserSettings.m_ReturnNumbers = m_ReturnNumbers;
            frmLaserSettings.m_XMax = m_XMax;
            frmLaserSettings.m_XMin = m_XMin;
            frmLaserSettings.m_YMax = m_YMax;
            frmLaserSettings.m_YMin = m_YMin;
            frmLaserSettings.m_ZMax = m_ZMax;
            frmLaserSettings.m_ZMin = m_ZMin;
            frmLaserSettings.m_IntensityMax = m_IntensityMax;
            frmLaserSettings.m_IntensityMin = m_IntensityMin;
            // This runs after every field is assigned, so the controls are filled from the values
            // just set.
            frmLaserSettings.SetFormValues();
            

            // With any result other than OK the fields keep their previous values.
            if (frmLaserSettings.ShowDialog() == DialogResult.OK)
            {
                m_GRID_TIN_Type = frmLaserSettings.m_GRID_TIN_type;
                m_GRID_Size = frmLaserSettings.m_GRID_size;
                m_ComplementMaxGRIDCellDistance = frmLaserSettings.m_ComplementCellGRIDDistance;
                m_ComplementMinNumberDirections = frmLaserSettings.m_ComplementNumberDirections;
                m_CreateBaseGroundGRID = frmLaserSettings.m_CreateBaseGroundGRID;
                m_PointClasses = frmLaserSettings.m_PointClasses;
                m_ReturnNumbers = frmLaserSettings.m_ReturnNumbers;
                // The returned extent is rounded outward again, so fractional values from the form
                // still end up as whole-number bounds that enclose them.
                m_XMax = (int)Math.Ceiling(frmLaserSettings.m_XMax);
                m_XMin = (int)Math.Floor(frmLaserSettings.m_XMin);
                m_YMax = (int)Math.Ceiling(frmLaserSettings.m_YMax);
                m_YMin = (int)Math.Floor(frmLaserSettings.m_YMin);
                m_ZMax = frmLaserSettings.m_ZMax;
                m_ZMin = frmLaserSettings.m_ZMin;
                m_IntensityMax = frmLaserSettings.m_IntensityMax;
                m_IntensityMin = frmLaserSettings.m_IntensityMin;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its values have been read.
            frmLaserSettings.Dispose();
        }
    }
}
