/*
 * Reads and writes ESRI ASCII grid text. The file has six header lines (column and row counts,
 * lower-left position, cell size and no-data value), then one line of space-separated heights per
 * grid row, top row first. Write turns a LaserGRID into a header and a [column, row] array flipped
 * so the northernmost row comes first, then writes both. Read parses the header and then,
 * depending on m_ReadDirectToLaserData, either creates a LaserPoint per cell or fills the value
 * array. Both run on a worker thread, report progress through delegates invoked on the frmMain
 * form, and poll a stop event once per row, setting the stopped event when they quit early.
 */
namespace LaserScanning
{
  using System;
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Reflection;
  using System.Threading;
  using System.Globalization;

  internal class ESRI_GRIDFile
  {
    /// <summary>
    /// Only the writer uses this separator; the reader splits on its own single space.
    /// </summary>
    private char EXSPECTED_DATA_SPLITTER = ' ';
    private ESRI_GRID_FileHeader m_ESRI_GRID_FileHeader = new ESRI_GRID_FileHeader();
    private double[,] m_ESRI_GRID_Values;
    private string m_Filepath;
    /// <summary>
    /// The owner sets this to ask a running read or write to stop, and m_EventStopped is set in
    /// reply. Both events, and m_form, come only from the three-argument constructor, which Read
    /// and Write therefore need.
    /// </summary>
    private ManualResetEvent m_EventStop;
    private ManualResetEvent m_EventStopped;
    /// <summary>
    /// Receives the points made by a read; ReadInFileToLaserData replaces it with the caller's
    /// collection, so points are added to that object.
    /// </summary>
    private Collection<LaserPoint> m_LaserPoints = new Collection<LaserPoint>();
    /// <summary>
    /// Both flags start true, so a plain Read also builds laser points, into the collection held
    /// here, rather than filling the value array.
    /// </summary>
    private bool m_ReadDirectToLaserData = true;
    private bool m_ReadDirectToDelaunay = true;
    private frmMain m_form;

    public ESRI_GRIDFile()
    { }

    public ESRI_GRIDFile(System.Threading.ManualResetEvent eventStop, System.Threading.ManualResetEvent eventStopped, frmMain form)
    {
      this.m_EventStop = eventStop;
      this.m_EventStopped = eventStopped;
      this.m_form = form;
    }

    public ESRI_GRID_FileHeader FileHeader
    {
      get { return this.m_ESRI_GRID_FileHeader; }
      set { this.m_ESRI_GRID_FileHeader = value; }
    }

    public string FilePath
    {
      get { return this.m_Filepath; }
      set { this.m_Filepath = value; }
    }

    public void Write(string fileName, Collection<LaserPoint> laserPoints, LaserGRID laserGRID)
    {
      string ledText = GeneralClient.GetLedText(GeneralClient.Application, "ESRI_GRIDFile", "Write_Create", GeneralClient.UserLanguage);
      string readyText = GeneralClient.GetLedText(GeneralClient.Application, "ESRI_GRIDFile", "Write_Ready", GeneralClient.UserLanguage);
      string txt;

      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException("fileName");

      txt = ledText;
      this.m_form.Invoke(this.m_form.m_DelegateAddString, new object[] { txt });
      Thread.Sleep(1);

      // The header and the values are both built from laserGRID and stored on this object before
      // the file is opened.
      this.m_ESRI_GRID_FileHeader = this.create_ESRI_GRID_FileHeader(laserGRID);
      this.m_ESRI_GRID_Values = this.create_ESRI_GRID_Values(laserGRID.GRID_LaserPoints);

      // A failed write has shown its error, so it is not reported as ready.
      if (!this.Write_ESRI_GRID_File(fileName, this.m_ESRI_GRID_FileHeader, this.m_ESRI_GRID_Values))
        return;

      txt = readyText;
      this.m_form.Invoke(this.m_form.m_DelegateAddString, new object[] { txt });

      // The form is told the thread has finished even after a cancelled write.
      this.m_form.Invoke(this.m_form.m_DelegateThreadFinished);
    }

    public bool Write_ESRI_GRID_File(string fileName, ESRI_GRID_FileHeader fileHeader, double[,] dataValues)
    {
      try
      {
        // The using block closes the file even when the data loop returns early after a stop,
        // which leaves the rows written so far. Any exception from opening or writing is shown in
        // an error box and turned into false.
        using (StreamWriter sw = new StreamWriter(fileName))
        { Write_ESRI_GRID_File(sw, fileHeader, dataValues); }
      }
      catch (Exception)
      {
        CommonFunctions.ShowMessageBox_Error("Error - write ESRI GRID to file", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name);
        return false;
      }
      finally
      { }
      return true;
    }

    public void Write_ESRI_GRID_File(StreamWriter stream, ESRI_GRID_FileHeader fileHeader, double[,] dataValues)
    {
      // An IO error in the header or in the data goes on to the caller, so the data is not
      // written after a failed header.
      try
      { Write_ESRI_GRID_FileHeader(stream, fileHeader); }
      catch (IOException)
      { throw; }

      try
      { Write_ESRI_GRID_Data(stream, dataValues); }
      catch (IOException)
      { throw; }
    }

    public void Write_ESRI_GRID_FileHeader(StreamWriter stream, ESRI_GRID_FileHeader fileHeader)
    {
      // Keys are written in lower case, and the lower-left point is always written as a cell
      // centre. Coordinates and the no-data value get three decimals and the cell size gets four,
      // in invariant culture, e.g. "cellsize 0.5000".
      stream.WriteLine("NCOLS".ToLower() + " " + this.m_ESRI_GRID_FileHeader.NumCols);
      stream.WriteLine("NROWS".ToLower() + " " + this.m_ESRI_GRID_FileHeader.NumRows);
      stream.WriteLine("XLLCENTER".ToLower() + " " + this.m_ESRI_GRID_FileHeader.XLL_Center.ToString("0.000", CultureInfo.InvariantCulture));
      stream.WriteLine("YLLCENTER".ToLower() + " " + this.m_ESRI_GRID_FileHeader.YLL_Center.ToString("0.000", CultureInfo.InvariantCulture));
      stream.WriteLine("CELLSIZE".ToLower() + " " + this.m_ESRI_GRID_FileHeader.CellSize.ToString("0.0000", CultureInfo.InvariantCulture));
      stream.WriteLine("NODATA_VALUE".ToLower() + " " + this.m_ESRI_GRID_FileHeader.NodataValue.ToString("0.000", CultureInfo.InvariantCulture));
    }

    public void Write_ESRI_GRID_Data(StreamWriter stream, double[,] dataValues)
    {
      // Dimension 0 of the array is the column and dimension 1 the row, matching
      // create_ESRI_GRID_Values; each file line holds one row.
      int numberOfColumns = dataValues.GetLength(0);
      int numberOfRows = dataValues.GetLength(1);
      int numberOfItems = numberOfColumns * numberOfRows;
      int numberOfwrittenItem = 0;
      string txt;
      string ledText = GeneralClient.GetLedText(GeneralClient.Application, "ESRI_GRIDFile", "Write_Geometri", GeneralClient.UserLanguage);
      int completedPrecent;


      for (int row = 0; row < numberOfRows; row++)
      {
        for (int col = 0; col < numberOfColumns; col++)
        {
          if (col > 0)
            stream.Write(EXSPECTED_DATA_SPLITTER);
          // Heights get two decimals and single-space separators, with none before the first
          // value; rows end in "\n" only.
          stream.Write(dataValues[col, row].ToString("0.00", CultureInfo.InvariantCulture));
          numberOfwrittenItem++;
          if (numberOfwrittenItem % 10000 == 0)
          {
            // Progress goes out after every 10000 values; with 50000 values the message at 10000
            // reads 20%.
            completedPrecent = 100 * numberOfwrittenItem / numberOfItems;
            txt = ledText + completedPrecent.ToString() + "%";
            this.m_form.Invoke(this.m_form.m_DelegateAddString, new object[] { txt });
            Thread.Sleep(1);
          }
        }
        stream.Write("\n");
        // A zero timeout only polls, so a stop takes effect after the current row is finished.
        if (m_EventStop.WaitOne(0, true))
        {
          m_EventStopped.Set();
          return;
        }
      }
    }

    public void ReadInFileToLaserData(string filename, ref Collection<LaserPoint> laserpoints)
    {
      // The field takes the caller's collection object, and both flags are set so the grid becomes
      // laser points rather than a value array.
      m_LaserPoints = laserpoints;
      m_ReadDirectToLaserData = true;
      m_ReadDirectToDelaunay = false;
      this.Read(filename);
    }

    public void Read(string fileName)
    {
      string ledText = GeneralClient.GetLedText(GeneralClient.Application, "ESRI_GRIDFile", "Read_Read", GeneralClient.UserLanguage);
      string readyText = GeneralClient.GetLedText(GeneralClient.Application, "ESRI_GRIDFile", "Read_Ready", GeneralClient.UserLanguage);
      string txt; ;

      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException("fileName");

      txt = ledText;
      this.m_form.Invoke(this.m_form.m_DelegateAddString, new object[] { txt });

      // Exceptions from opening or parsing the file are not caught here, so they skip the ready
      // and finished messages.
      this.Read_ESRI_GRID(fileName);

      txt = readyText;
      this.m_form.Invoke(this.m_form.m_DelegateAddString, new object[] { txt });

      this.m_form.Invoke(this.m_form.m_DelegateThreadFinished);
    }

    public void Read_ESRI_GRID(string fileName)
    {
      using (StreamReader sr = new StreamReader(fileName))
      { this.Read_ESRI_GRID(sr); }
    }

    public void Read_ESRI_GRID(StreamReader stream)
    {
      // Values are read only after a complete header; each part shows its own error in a message
      // box and stops reading.
      if (this.Read_ESRI_GRID_FileHeader(stream))
      {
        if (this.Read_ESRI_GRID_Values(stream))
        {
        }
        else
          return;
      }
      else
      {
      }
    }

    public bool Read_ESRI_GRID_FileHeader(StreamReader stream)
    {
      // The six header lines must come in this fixed order. Each key must be in upper or lower
      // case; mixed case such as "Ncols" is rejected, except on the last line. The value follows
      // the first space, so "ncols 4" gives 4, and commas in numbers are read as decimal points.
      string txt = stream.ReadLine();

      //check if the filehead is wrong!
      if (txt.Contains("NCOLS") || txt.Contains("NCOLS".ToLower()))
        this.m_ESRI_GRID_FileHeader.NumCols = int.Parse(txt.Substring(txt.IndexOf(" ") + 1));
      else
      { CommonFunctions.ShowMessageBox_Error("Error in filehead", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

      txt = stream.ReadLine();
      if (txt.Contains("NROWS") || txt.Contains("NROWS".ToLower()))
        this.m_ESRI_GRID_FileHeader.NumRows = int.Parse(txt.Substring(txt.IndexOf(" ") + 1));
      else
      { CommonFunctions.ShowMessageBox_Error("Error in filehead", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

      txt = stream.ReadLine();
      if (txt.Contains("XLLCORNER") || txt.Contains("XLLCORNER".ToLower()))
      {
        this.m_ESRI_GRID_FileHeader.IsLLCorner = true;
        this.m_ESRI_GRID_FileHeader.XLL_Corner = double.Parse(txt.Substring(txt.IndexOf(" ") + 1).Replace(',', '.'), CultureInfo.InvariantCulture);
      }
      else if (txt.Contains("XLLCENTER") || txt.Contains("XLLCENTER".ToLower()))
      {
        this.m_ESRI_GRID_FileHeader.IsLLCorner = false;
        this.m_ESRI_GRID_FileHeader.XLL_Center = double.Parse(txt.Substring(txt.IndexOf(" ") + 1).Replace(',', '.'), CultureInfo.InvariantCulture);
      }
      else
      { CommonFunctions.ShowMessageBox_Error("Error in filehead", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

      txt = stream.ReadLine();
      // The Y line sets IsLLCorner again, so it decides between corner and centre mode for both
      // axes.
      if (txt.Contains("YLLCORNER") || txt.Contains("YLLCORNER".ToLower()))
      {
        this.m_ESRI_GRID_FileHeader.IsLLCorner = true;
        this.m_ESRI_GRID_FileHeader.YLL_Corner = double.Parse(txt.Substring(txt.IndexOf(" ") + 1).Replace(',', '.'), CultureInfo.InvariantCulture);
      }
      else if (txt.Contains("YLLCENTER") || txt.Contains("YLLCENTER".ToLower()))
      {
        this.m_ESRI_GRID_FileHeader.IsLLCorner = false;
        this.m_ESRI_GRID_FileHeader.YLL_Center = double.Parse(txt.Substring(txt.IndexOf(" ") + 1).Replace(',', '.'), CultureInfo.InvariantCulture);
      }
      else
      { CommonFunctions.ShowMessageBox_Error("Error in filehead", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

      txt = stream.ReadLine();
      if (txt.Contains("CELLSIZE") || txt.Contains("CELLSIZE".ToLower()))
        this.m_ESRI_GRID_FileHeader.CellSize = double.Parse(txt.Substring(txt.IndexOf(" ") + 1).Replace(',', '.'), CultureInfo.InvariantCulture);
      else
      { CommonFunctions.ShowMessageBox_Error("Error in filehead", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

      txt = stream.ReadLine();
      // Any case, as ESRI's own "NODATA_value".
      if (txt.ToUpperInvariant().Contains("NODATA_VALUE"))
        this.m_ESRI_GRID_FileHeader.NodataValue = double.Parse(txt.Substring(txt.IndexOf(" ") + 1).Replace(',', '.'), CultureInfo.InvariantCulture);
      else
      { CommonFunctions.ShowMessageBox_Error("Error in filehead", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

      return true;
    }

    private bool Read_ESRI_GRID_Values(StreamReader stream)
    {
      int numberOfReadItem = 0;
      long val;
      string txt;
      string ledText = GeneralClient.GetLedText(GeneralClient.Application, "ESRI_GRIDFile", "Read_Geometry", GeneralClient.UserLanguage);
      string line;
      string[] lineSplit;
      char spacer = ' ';
      int rowCound = 0;
      double x, y, z;
      int col;

      // The array is allocated on every read, but only the branch without laser points fills it.
      this.m_ESRI_GRID_Values = new double[this.m_ESRI_GRID_FileHeader.NumCols, this.m_ESRI_GRID_FileHeader.NumRows];

      for (int row = 0; row < this.m_ESRI_GRID_FileHeader.NumRows; row++)
      {
        // A file with fewer value lines than NumRows is rejected, while lines after the last
        // expected row are ignored.
        if ((line = stream.ReadLine()) == null)
        { CommonFunctions.ShowMessageBox_Error("Error numbers of rows in the file", GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

        // Values must be split by exactly one space: two spaces in a row leave an empty entry, so
        // the count no longer equals NumCols and the row is rejected.
        lineSplit = line.Trim().Split(new char[] { spacer });
        
        if (lineSplit.Length == this.m_ESRI_GRID_FileHeader.NumCols)
        {
          if (m_ReadDirectToLaserData)
          {            
            for (col = 0; col < this.m_ESRI_GRID_FileHeader.NumCols; col++)
            {            
              // File row 0 is the top of the grid, so y counts down from the last row. Example:
              // take cell size 2, three rows, row 0 and column 1 with the lower-left point at
              // (100,200). In corner mode the point is (103,205), which adds half a cell; in
              // centre mode it is (102,204).
              if (this.m_ESRI_GRID_FileHeader.IsLLCorner)
              {
                x = this.m_ESRI_GRID_FileHeader.XLL_Corner + this.m_ESRI_GRID_FileHeader.CellSize * col + this.m_ESRI_GRID_FileHeader.CellSize / 2;
                y = this.m_ESRI_GRID_FileHeader.YLL_Corner + this.m_ESRI_GRID_FileHeader.CellSize * (this.m_ESRI_GRID_FileHeader.NumRows - 1 - row) + this.m_ESRI_GRID_FileHeader.CellSize / 2;
              }
              else
              {
                x = this.m_ESRI_GRID_FileHeader.XLL_Center + this.m_ESRI_GRID_FileHeader.CellSize * col;
                y = this.m_ESRI_GRID_FileHeader.YLL_Center + this.m_ESRI_GRID_FileHeader.CellSize * (this.m_ESRI_GRID_FileHeader.NumRows - 1 - row);
              }

              z = double.Parse(lineSplit[col].Replace(",", "."), CultureInfo.InvariantCulture);
              m_LaserPoints.Add(new LaserPoint(x, y, z, 0, 1, 1, 2));
            }
          }
          else
          {
            col = 0;
            while (col < this.m_ESRI_GRID_FileHeader.NumCols)
            {
              // Here the heights stay in file order with row 0 at the top, and they are parsed
              // with the current culture.
              this.m_ESRI_GRID_Values[col, row] = double.Parse(lineSplit[col]);
              col++;
            }
          }
        }
        else
        { CommonFunctions.ShowMessageBox_Error("Error in row: " + rowCound.ToString(), GeneralClient.Application + "-" + MethodInfo.GetCurrentMethod().Name); return false; }

        rowCound++;

        // numberOfReadItem stays 0 in this loop, so the test always passes and progress goes out
        // after every row, e.g. 25% after two of eight rows.
        if (numberOfReadItem % 10000 == 0)
        {
          val = (100 * rowCound / this.m_ESRI_GRID_FileHeader.NumRows);
          txt = ledText + val.ToString() + "%";
          this.m_form.Invoke(this.m_form.m_DelegateAddString, new object[] { txt });
          Thread.Sleep(1);
        }

        // A stop discards both results: the value array becomes null and m_LaserPoints is cleared.
        // After ReadInFileToLaserData this empties the caller's collection, including any points
        // it held before the read.
        if (m_EventStop.WaitOne(0, true))
        {
          m_ESRI_GRID_Values = null;
          m_LaserPoints.Clear();
          m_EventStopped.Set();
          return false;
        }
      } // end of row loop

      return true;
    }

    // ********************************************

    private ESRI_GRID_FileHeader create_ESRI_GRID_FileHeader(LaserGRID laserGRID)
    {
      // The grid's MinX and MinY become the centre of the lower-left cell, and GRID_Size becomes
      // the cell size.
      return new ESRI_GRID_FileHeader() { NumCols = laserGRID.NumberOfColumns, NumRows = laserGRID.NumberOfRows, XLL_Center = laserGRID.LaserGRIDSettings.MinX, YLL_Center = laserGRID.LaserGRIDSettings.MinY, CellSize = laserGRID.LaserGRIDSettings.GRID_Size, NodataValue = laserGRID.LaserGRIDSettings.HeightNoDataValue }; 
    }

    private double[,] create_ESRI_GRID_Values(LaserPoint[,] laserPointsGRID)
    {
      int numberOfColumns = laserPointsGRID.GetLength(0);
      int numberOfRows = laserPointsGRID.GetLength(1);

      double[,] dataValues = new double[numberOfColumns, numberOfRows];
      // File row 0 is the top (northern) row, so grid row numberOfRows-1 is stored as row 0.
      for (int row = numberOfRows-1 ; row >=0; row--)
      {
        for (int col = 0; col < numberOfColumns; col++)
        {
          dataValues[col, numberOfRows - 1 - row] = laserPointsGRID[col, row].Z;
        }
      }

      return dataValues;
    }
  }
}
