/*
 * Holds one laser point cloud loaded from a file, together with its extents, intensity range,
 * counts per return and per class, and flags telling which attributes the source file carried.
 * ReadInFile picks a reader by the lower-cased file extension and lets it fill the shared point
 * collection. It then derives extents and counts, and reports progress and completion to the form
 * through Invoke on the form's delegates, so it needs a form and can run off the UI thread. The
 * WriteOutFile overloads either write a TIN or grid from structures the caller supplies, or first
 * filter the points with the save settings and then write LAS or text. That filter depends on the
 * presence flags left by the last read.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning {
	public class LaserData {
		public const int LASERDATA_SCALE = 1000;
		public const int LASERDATA_X_OFFSET = 1000000;
		public const int LASERDATA_Y_OFFSET = 1000000;
		public const int LASERDATA_Z_OFFSET = 0;
		public const double Z_NO_VALUE = -9999.0;
		public const int INTENSITY_NO_VALUE = 9999;
		public enum FileType { Shapefile, LASfile, Textfile, TINfile, ESRI_AscII_Grid};
		private FileType m_LaserFileType = FileType.Shapefile;
		private FileInfo m_LaserFileInfo;
		private Collection<LaserPoint> m_LaserPoints = new Collection<LaserPoint>();
		private string m_CoordinateSystem;
		private string m_HeightSystem;
		private double m_XMin;
		private double m_YMin;
		private double m_XMax;
		private double m_YMax;
		private double m_ZMin;
		private double m_ZMax;
		private int m_IntensityMax;
		private int m_IntensityMin;
		private int m_NumberOfLaserPoints;
		/// <summary>
		/// Indexed by return number minus one, so return 1 to 5 uses entries 0 to 4; the LAS branch
		/// of ReadInFile replaces this array with the file header's.
		/// </summary>
		private uint[] m_NumberOfReturns = new uint[5];
		/// <summary>
		/// Indexed directly by class number; LAS and text readers fill it through a ref argument.
		/// </summary>
		private int[] m_NumberOfClassification = new int[14];
		private bool m_IsIntensityValuePresent;
		private bool m_IsReturnNumberValuePresent;
		private bool m_IsNumberOfReturnsValuePresent;
		private bool m_IsClassificationValuePresent;
		private int m_NumberOfFirstReturns;
		private int m_NumberOfLastReturns;
		private bool m_IsPointsInSquareNet;

		// Variables for multithreading
		private ManualResetEvent m_EventStop;
		private ManualResetEvent m_EventStopped;
		private frmMain m_form;

		public LaserData() {
		}

		/// <summary>
		/// The stop and stopped events and the form are only handed on to each file reader.
		/// ReadInFile and sortOutLaserPoints also call Invoke on the form, so they need an object
		/// built with this constructor rather than the empty one.
		/// </summary>
		public LaserData(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form) {
			m_EventStop = eventStop;
			m_EventStopped = eventStopped;
			m_form = form;
		}

		public FileType LaserFileType {
			get { return m_LaserFileType; }
		}

		public FileInfo LaserFileInfo {
			get { return m_LaserFileInfo; }
			set { m_LaserFileInfo = value; }
		}

		public string CoordinateSystem {
			get { return m_CoordinateSystem; }
			set { m_CoordinateSystem = value; }
		}

		public string HeightSystem {
			get { return m_HeightSystem; }
			set { m_HeightSystem = value; }
		}

		public Collection<LaserPoint> LaserPoints {
			get { return m_LaserPoints; }
			set { m_LaserPoints = value; }
		}

		public double XMax {
			get { return m_XMax; }
			set { m_XMax = value; }
		}

		public double XMin {
			get { return m_XMin; }
			set { m_XMin = value; }
		}

		public double YMax {
			get { return m_YMax; }
			set { m_YMax = value; }
		}

		public double YMin {
			get { return m_YMin; }
			set { m_YMin = value; }
		}

		public double ZMax {
			get { return m_ZMax; }
			set { m_ZMax = value; }
		}

		public double ZMin {
			get { return m_ZMin; }
			set { m_ZMin = value; }
		}

		public int IntensityMax {
			get { return m_IntensityMax; }
			set { m_IntensityMax = value; }
		}

		public int IntensityMin {
			get { return m_IntensityMin; }
			set { m_IntensityMin = value; }
		}

		public int NumberOfLaserPoints {
			get { return m_NumberOfLaserPoints; }
			set { m_NumberOfLaserPoints = value; }
		}

		public uint[] NumberOfReturns {
			get { return m_NumberOfReturns; }
			set { m_NumberOfReturns = value; }
		}

		public int[] NumberOfClassification {
			get { return m_NumberOfClassification; }
			set { m_NumberOfClassification = value;}
		} 

		public bool IsIntensityValuePresent {
			get { return m_IsIntensityValuePresent; }
			set { m_IsIntensityValuePresent = value; }
		}

		public bool IsClassificationValuePresent {
			get { return m_IsClassificationValuePresent; }
			set { m_IsClassificationValuePresent = value; }
		}

		public bool IsReturnNumberValuePresent {
			get { return m_IsReturnNumberValuePresent; }
			set { m_IsReturnNumberValuePresent = value; }
		}

		public bool IsNumerOfReturnsValuePresent {
			get { return m_IsNumberOfReturnsValuePresent; }
			set { m_IsNumberOfReturnsValuePresent = value; }
		}

		public int NumberOfFirstReturns  {
			get { return m_NumberOfFirstReturns; }
			set { m_NumberOfFirstReturns = value; }
		}

		public int NumberOfLastReturns {
			get { return m_NumberOfLastReturns; }
			set { m_NumberOfLastReturns = value; }
		}

		public void ReadInFile (string filename) {

 			// Cleared first so points from an earlier file never mix with the new ones; readers
 			// get the collection by ref and may also replace it.
 			m_LaserPoints.Clear ();
			m_LaserFileInfo = new FileInfo (filename);
            string ledText;

			// The extension is compared in lower case, so ".SHP" or ".LAS" match their branches.
			string extension = m_LaserFileInfo.Extension.ToLowerInvariant();
			// The extension checks are separate ifs, but the extensions never overlap, so at most
			// one branch runs. An unknown extension runs none and still reports "ready" with 0
			// points and signals finished.
			if (extension == ".shp") {
				m_LaserFileType = FileType.Shapefile;
				ShapeFile shapeFile = new ShapeFile (m_EventStop, m_EventStopped, m_form);
                ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Read_Shape_Fields", GeneralClient.UserLanguage);
                m_form.Invoke(m_form.m_DelegateAddString, new Object[] { ledText });
                // Column names come from the .dbf beside the shapefile, for example data/area.shp
                // gives data/area.dbf.
                System.Collections.Generic.List<string> attributeColumnNames = shapeFile.GetAttributeColumnNames(Path.ChangeExtension(filename, ".dbf"));
                ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Read_Shape_FieldMatch", GeneralClient.UserLanguage);
                m_form.Invoke(m_form.m_DelegateAddString, new Object[] { ledText});
				frmShapeFileColumnNames shapeFileColumnNames = new frmShapeFileColumnNames (attributeColumnNames);
				DialogResult dialogResult = DialogResult.None;
				dialogResult = shapeFileColumnNames.ShowDialog ();
				// Points are read only when the user confirms the column mapping. On cancel the
				// collection stays empty, and the extents and presence flags keep whatever an
				// earlier read left.
				if (shapeFileColumnNames.DialogResult == DialogResult.OK) {
					shapeFile.ReadInFileToLaserData (filename, ref m_LaserPoints, shapeFileColumnNames.ColumnNames);
					calcCoordMaxMin ();
					this.NumberOfLaserPoints = m_LaserPoints.Count;
				}
				shapeFileColumnNames.Dispose ();
			}
			
			if (extension == ".las") {
				try {
					m_LaserFileType = FileType.LASfile;
					LASFile lasFile = new LASFile (m_EventStop, m_EventStopped, m_form);
					// Class counts and first and last return counts are filled by the LAS reader
					// through ref arguments.
					lasFile.ReadInFileToLaserData (filename, ref m_LaserPoints, ref m_NumberOfClassification, ref m_NumberOfFirstReturns, ref m_NumberOfLastReturns);
					// Extents and point count come from the file header rather than from a scan of
					// the points.
					this.XMax = lasFile.FileHeader.MaxX;
					this.XMin = lasFile.FileHeader.MinX;
					this.YMax = lasFile.FileHeader.MaxY;
					this.YMin = lasFile.FileHeader.MinY;
					this.ZMax = lasFile.FileHeader.MaxZ;
					this.ZMin = lasFile.FileHeader.MinZ;
					this.NumberOfLaserPoints = (int) lasFile.FileHeader.NumberOfPointRecords;
					// This takes the header's array as it is, so later return lookups follow its
					// length.
					this.NumberOfReturns = lasFile.FileHeader.NumberOfPointsByReturn;
                    this.CoordinateSystem = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Unknown_Coord_Sys", GeneralClient.UserLanguage);
                    this.HeightSystem =     GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Unknown_Height_Sys", GeneralClient.UserLanguage);
					this.IsIntensityValuePresent = true;
					this.IsClassificationValuePresent = true;
					this.IsReturnNumberValuePresent = true;
					this.IsNumerOfReturnsValuePresent = true;
					calcIntensityMaxMin ();
				}
				catch (IOException ioe) {
					// On an IO error the points read so far are dropped, the finished signal is
					// raised here and the method returns. The common finished signal at the end is
					// therefore not reached.
					m_LaserPoints.Clear ();
					CommonFunctions.ShowMessageBox_Error (ioe.Message);
					m_form.Invoke (m_form.m_DelegateThreadFinished, null);
					return;
				}
			}

			if (extension == ".txt" || extension == ".xyz") {
				bool isIntensityValuePresent = false;
				m_LaserFileType = FileType.Textfile;
				TextFile textFile = new TextFile (m_EventStop, m_EventStopped, m_form);
				// The reader reports through isIntensityValuePresent whether the file had more
				// than XYZ; class and return counts are filled through ref arguments.
				textFile.ReadInFileToLaserData (filename, ref m_LaserPoints, ref isIntensityValuePresent, ref m_NumberOfClassification, ref m_NumberOfFirstReturns, ref m_NumberOfLastReturns);
				calcCoordMaxMin ();
				NumberOfLaserPoints = m_LaserPoints.Count;
				// Return counts are computed from the points here, because a text file has no
				// header to take them from.
				this.NumberOfReturns = calcNumberOfReturns(m_LaserPoints);
				this.CoordinateSystem = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Unknown_Coord_Sys", GeneralClient.UserLanguage);
				this.HeightSystem = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Unknown_Height_Sys", GeneralClient.UserLanguage);
				// Intensity, class and return data are all marked present only when the text
				// reader found an intensity column. A text file with only XYZ clears all four
				// flags, which an earlier file may have set.
				this.IsIntensityValuePresent = isIntensityValuePresent;
				this.IsClassificationValuePresent = isIntensityValuePresent;
				this.IsReturnNumberValuePresent = isIntensityValuePresent;
				this.IsNumerOfReturnsValuePresent = isIntensityValuePresent;
				if (isIntensityValuePresent) {
					this.calcIntensityMaxMin ();
				}
			}

			// TIN and grid reads set only points, count and extents; the presence flags and return
			// and class counts keep their values from any earlier read.
			if (extension == ".itf") {
				m_LaserFileType = FileType.TINfile;
				TINfile tinFile = new TINfile (m_EventStop, m_EventStopped, m_form);
				tinFile.ReadInFileToLaserData (filename, ref m_LaserPoints);
				NumberOfLaserPoints = m_LaserPoints.Count;
				calcCoordMaxMin ();
			}

			if (extension == ".grd" || extension == ".asc") {
				m_LaserFileType = FileType.ESRI_AscII_Grid;
				ESRI_GRIDFile grdFile = new ESRI_GRIDFile(m_EventStop, m_EventStopped, m_form);
				grdFile.ReadInFileToLaserData(filename, ref m_LaserPoints);
				NumberOfLaserPoints = m_LaserPoints.Count;
				if (NumberOfLaserPoints > 0) calcCoordMaxMin();
			}
            
            // The ready text is followed directly by the point count, for example the text then
            // "1500".
            ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Read_Ready", GeneralClient.UserLanguage) + m_LaserPoints.Count.ToString();
            m_form.Invoke(m_form.m_DelegateAddString, new Object[] { ledText});
			// Every path except the LAS IO error path ends here, so the form is told once that
			// reading has ended.
			m_form.Invoke (m_form.m_DelegateThreadFinished, null);
		}

		/// <summary>
		/// Writes the points as a TIN or a grid. Each format needs its structure, so a null
		/// Delaunay or grid, or any other extension, writes nothing and shows no message. The
		/// stored file type is changed to the written format.
		/// </summary>
		public void WriteOutFile (string filename, LaserGRID laserGRID, Delaunay delaunay) {
			FileInfo fileInfo = new FileInfo (filename);
			string extension = fileInfo.Extension.ToLowerInvariant();
			if (extension == ".itf") {
				if (delaunay != null) {
					m_LaserFileType = FileType.TINfile;
					TINfile tinFile = new TINfile (m_EventStop, m_EventStopped, m_form);
					tinFile.Write (filename, this.m_LaserPoints, delaunay);
				}
			}
			if (extension == ".grd" || extension == ".asc") {
				if (laserGRID != null) {
					m_LaserFileType = FileType.ESRI_AscII_Grid;
					ESRI_GRIDFile gridFile = new ESRI_GRIDFile (m_EventStop, m_EventStopped, m_form);
					gridFile.Write (filename, this.m_LaserPoints, laserGRID);
				}
			}
		}

		/// <summary>
		/// The points are filtered first. If none pass, nothing is written and only a message is
		/// shown.
		/// </summary>
		public void WriteOutFile (string filename, SaveLaserFileSettings saveLaserFileSettings) {
			Collection<LaserPoint> laserPoints = new Collection<LaserPoint> ();
			laserPoints = sortOutLaserPoints (this.m_LaserPoints, saveLaserFileSettings);
			if (laserPoints.Count > 0) {
				FileInfo fileInfo = new FileInfo (filename);
				string extension = fileInfo.Extension.ToLowerInvariant();
				if (extension == ".shp") {
					CommonFunctions.ShowMessageBox_Information ("Sorry - function not ready", "LaserData");
				}
				if (extension == ".las") {
					m_LaserFileType = FileType.LASfile;
					LASFile lasFile = new LASFile (m_EventStop, m_EventStopped, m_form);
					lasFile.Write (filename, laserPoints);
				}
				if (extension == ".txt" || extension == ".xyz") {
					m_LaserFileType = FileType.Textfile;
					TextFile textFile = new TextFile (m_EventStop, m_EventStopped, m_form);
					textFile.WriteOutFile (filename, laserPoints);
				}
				if (extension == ".itf") {
					CommonFunctions.ShowMessageBox_Information ("Sorry - function not ready", "LaserData");
				}
				if (extension == ".ocd") {
					CommonFunctions.ShowMessageBox_Information ("Sorry - function not ready", "LaserData");
				}
			} else {
				CommonFunctions.ShowMessageBox_Information ("No laserpoints to write", "LaserData-WriteOutFile");
			}
		}

		/// <summary>
		/// Keeps a point only if it passes every active test in turn: XY box, Z range, intensity
		/// range, class and return type. Intensity, class and return tests run only when the
		/// matching presence flag is set.
		/// </summary>
		private Collection<LaserPoint> sortOutLaserPoints (Collection<LaserPoint> laserPoints, SaveLaserFileSettings saveLaserFileSettings) {
            string ledText = GeneralClient.GetLedText(GeneralClient.Application, "LaserData", "Sortout", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, new Object[] { ledText});
			Thread.Sleep(1);
			
			Collection<LaserPoint> laserPointsOut = new Collection<LaserPoint> ();
			foreach (LaserPoint laserPoint in laserPoints) {
				// check range of coordinates
				if (Math.Round (laserPoint.X, 2) < saveLaserFileSettings.MinX || Math.Round (laserPoint.X, 2) > saveLaserFileSettings.MaxX || Math.Round (laserPoint.Y, 2) < saveLaserFileSettings.MinY || Math.Round (laserPoint.Y, 2) > saveLaserFileSettings.MaxY) {
					continue;
				}
				// check range of height
				if (Math.Round (laserPoint.Z, 2) < saveLaserFileSettings.MinZ || Math.Round (laserPoint.Z, 2) > saveLaserFileSettings.MaxZ) {
					continue;
				}
				// check intensity
				if (m_IsIntensityValuePresent) {
					if (laserPoint.Intensity < saveLaserFileSettings.MinIntensity || laserPoint.Intensity > saveLaserFileSettings.MaxIntensity) {
						continue;
					}
				}
				// check classification / layer
				if (m_IsClassificationValuePresent && ! saveLaserFileSettings.GRID_Classification[laserPoint.ClassificationPointClass]) {
					continue;
				}
				// check returnnumber and returntype
				if (m_IsReturnNumberValuePresent) {
					// A point is kept if it is a first return and entry 0 is set, or a last return
					// and entry 1 is set, or entry 2 is set, which keeps every return. Example:
					// return 2 of 3 with only entries 0 and 1 set is neither first nor last, so it
					// is dropped.
					if ((laserPoint.ReturnNumber == 1 && saveLaserFileSettings.ReturnNumbers[0]) || 
						(laserPoint.ReturnNumber == laserPoint.NumberOfReturns && saveLaserFileSettings.ReturnNumbers[1]) ||
						saveLaserFileSettings.ReturnNumbers[2]) {
					}
					else {
						continue;
					}
				}

				// Ok, within span - accept 
				laserPointsOut.Add (laserPoint);
			}
			return laserPointsOut;
		}

		/// <summary>
		/// With no points it returns at once, so the earlier intensity range stays. Otherwise it
		/// starts from the first point and widens the range over all points.
		/// </summary>
		private void calcIntensityMaxMin () {
			if (m_LaserPoints.Count == 0) return;
			int maxInt = m_LaserPoints[0].Intensity;
			int minInt = m_LaserPoints[0].Intensity;
			for (int i=0; i < m_LaserPoints.Count; i++) {
				if (m_LaserPoints[i].Intensity > maxInt) maxInt = m_LaserPoints[i].Intensity;
				if (m_LaserPoints[i].Intensity < minInt) minInt = m_LaserPoints[i].Intensity;
			}
			m_IntensityMin = minInt;
			m_IntensityMax = maxInt;
		}

		/// <summary>
		/// Same scheme as calcIntensityMaxMin for X, Y and Z: an empty collection leaves the
		/// earlier extents unchanged.
		/// </summary>
		private void calcCoordMaxMin () {
			if (m_LaserPoints.Count == 0) return;
			double maxX = m_LaserPoints[0].X;
			double minX = m_LaserPoints[0].X;
			double maxY = m_LaserPoints[0].Y;
			double minY = m_LaserPoints[0].Y;
			double maxZ = m_LaserPoints[0].Z;
			double minZ = m_LaserPoints[0].Z;
			for (int i = 0; i < m_LaserPoints.Count; i++) {
				if (m_LaserPoints[i].X > maxX) maxX = m_LaserPoints[i].X;
				if (m_LaserPoints[i].X < minX) minX = m_LaserPoints[i].X;
				if (m_LaserPoints[i].Y > maxY) maxY = m_LaserPoints[i].Y;
				if (m_LaserPoints[i].Y < minY) minY = m_LaserPoints[i].Y;
				if (m_LaserPoints[i].Z > maxZ) maxZ = m_LaserPoints[i].Z;
				if (m_LaserPoints[i].Z < minZ) minZ = m_LaserPoints[i].Z;
			}
			m_XMax = maxX;
			m_XMin = minX;
			m_YMax = maxY;
			m_YMin = minY;
			m_ZMax = maxZ;
			m_ZMin = minZ;
		}

		/// <summary>
		/// Counts points per return number 1 to 5 into entries 0 to 4, for example returns 1, 1 and
		/// 2 give {2, 1, 0, 0, 0}. Any other return number adds to no entry and shows an error box
		/// for that point.
		/// </summary>
		private uint[] calcNumberOfReturns (Collection<LaserPoint> laserPoints) {
			int[] numberOfReturns = new int[5];
			foreach (LaserPoint point in laserPoints) {
				switch (point.ReturnNumber) {
					case 1: numberOfReturns[0]++;
						break;
					case 2: numberOfReturns[1]++;
						break;
					case 3: numberOfReturns[2]++;
						break;
					case 4: numberOfReturns[3]++;
						break;
					case 5: numberOfReturns[4]++;
						break;
					default: CommonFunctions.ShowMessageBox_Error ("Invalid returnnumber", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
						break;
				}
			}
			uint[] numberOfReturns2 = new uint[5];
			for (int i = 0; i < numberOfReturns.Length; i++) {
				numberOfReturns2[i] = (uint) numberOfReturns[i];
			}
			return numberOfReturns2;
		}

		/// <summary>
		/// Return number 1 maps to entry 0. Zero or negative gives 0, and values above the array
		/// length are out of range.
		/// </summary>
		public uint GetNumberOfReturns (int returnNumber) {
			if(returnNumber > 0)
				return m_NumberOfReturns[returnNumber - 1];
			return 0;
		}

		/// <summary>
		/// Class number is used directly as the index, so it must lie within the array, 14 entries
		/// unless the setter replaced it.
		/// </summary>
		public int GetNumberOfClassification (int classificationNumber) {
			return m_NumberOfClassification[classificationNumber];
		}	
	}
}
