/*
 * Holds the filter used when saving laser data: a whole-unit X/Y box, Z and intensity ranges, and
 * on/off flags per point class and return type. The constructor seeds the values from a LaserData.
 * ShowSaveLaserFileSettingsForm copies them into a frmSaveLaserFileSettings dialog and reads the
 * edited values back only when the dialog ends with OK, while IsOK is taken from the dialog either
 * way.
 */
using System;
using System.Windows.Forms;

namespace LaserScanning
{
  public class SaveLaserFileSettings
  {
    private int m_XMax;
    private int m_XMin;
    private int m_YMax;
    private int m_YMin;
    private double m_ZMin;
    private double m_ZMax;
    private int m_IntensityMin;
    private int m_IntensityMax;
    /// <summary>
    /// The 14 class flags are indexed by the LaserPoint.PointClass value. The 3 return flags are
    /// for first, last and all returns.
    /// </summary>
    private bool[] m_PointClasses = new bool[14];
    private bool[] m_ReturnNumbers = new bool[3];
    private bool m_ValidValues;
    private bool m_IsOK;

    private LaserData m_LaserData;

    public SaveLaserFileSettings(LaserData laserData)
    {
      // laserData must not be null, as InitialaizeSettings reads the defaults from it straight
      // away.
      this.m_LaserData = laserData;

      InitialaizeSettings();
    }

    public int MaxX
    {
      get { return this.m_XMax; }
      set { this.m_XMax = value; }
    }

    public int MinX
    {
      get { return this.m_XMin; }
      set { this.m_XMin = value; }
    }

    public int MaxY
    {
      get { return this.m_YMax; }
      set { this.m_YMax = value; }
    }

    public int MinY
    {
      get { return this.m_YMin; }
      set { this.m_YMin = value; }
    }

    public double MaxZ
    {
      get { return this.m_ZMax; }
      set { this.m_ZMax = value; }
    }

    public double MinZ
    {
      get { return this.m_ZMin; }
      set { this.m_ZMin = value; }
    }

    public int MinIntensity
    {
      get { return this.m_IntensityMin; }
      set { this.m_IntensityMin = value; }
    }

    public int MaxIntensity
    {
      get { return this.m_IntensityMax; }
      set { this.m_IntensityMax = value; }
    }

    public bool[] GRID_Classification
    {
      get { return this.m_PointClasses; }
      set { this.m_PointClasses = value; }
    }

    public bool[] ReturnNumbers
    {
      get { return this.m_ReturnNumbers; }
      set { this.m_ReturnNumbers = value; }
    }

    public bool IsOK
    {
      get { return this.m_IsOK; }
      set { this.m_IsOK = value; }
    }

    // *****************************************************************

    private void InitialaizeSettings()
    {
      // At the start only return flag 1 and the Ground class are on.
      m_ReturnNumbers[1] = true;
      
      m_PointClasses[(int)LaserPoint.PointClass.Ground] = true;

      // The X/Y box is rounded outward to whole units so it still holds every point; e.g. XMin
      // 10.3 and XMax 20.1 give 10 and 21.
      m_XMax = (int)Math.Ceiling(m_LaserData.XMax);
      m_XMin = (int)Math.Floor(m_LaserData.XMin);
      m_YMax = (int)Math.Ceiling(m_LaserData.YMax);
      m_YMin = (int)Math.Floor(m_LaserData.YMin);

      m_ZMax = m_LaserData.ZMax;
      m_ZMin = m_LaserData.ZMin;

      m_IntensityMax = m_LaserData.IntensityMax;
      m_IntensityMin = m_LaserData.IntensityMin;
    }

    public void ShowSaveLaserFileSettingsForm()
    {
      frmSaveLaserFileSettings frmFilter = new frmSaveLaserFileSettings(m_LaserData);

      
      // The flag arrays are passed as references, not copies, so the dialog works on the same
      // arrays this object holds.
      frmFilter.m_PointClasses = m_PointClasses;
      frmFilter.m_ReturnNumbers = m_ReturnNumbers;
      frmFilter.m_XMax = m_XMax;
      frmFilter.m_XMin = m_XMin;
      frmFilter.m_YMax = m_YMax;
      frmFilter.m_YMin = m_YMin;
      frmFilter.m_ZMax = m_ZMax;
      frmFilter.m_ZMin = m_ZMin;
      frmFilter.m_IntensityMax = m_IntensityMax;
      frmFilter.m_IntensityMin = m_IntensityMin;

      frmFilter.SetFormValues();
      
      if (frmFilter.ShowDialog() == DialogResult.OK)
      {
        m_IsOK = frmFilter.m_IsOK;

        m_PointClasses = frmFilter.m_PointClasses;
        m_ReturnNumbers = frmFilter.m_ReturnNumbers;

        // Returned bounds are rounded outward again before they are stored.
        m_XMax = (int)Math.Ceiling(frmFilter.m_XMax);
        m_XMin = (int)Math.Floor(frmFilter.m_XMin);
        m_YMax = (int)Math.Ceiling(frmFilter.m_YMax);
        m_YMin = (int)Math.Floor(frmFilter.m_YMin);

        m_ZMax = frmFilter.m_ZMax;
        m_ZMin = frmFilter.m_ZMin;

        m_IntensityMax = frmFilter.m_IntensityMax;
        m_IntensityMin = frmFilter.m_IntensityMin;
      }
      else
        m_IsOK = frmFilter.m_IsOK;
    }
  }
}
