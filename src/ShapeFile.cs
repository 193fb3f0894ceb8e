using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Data.OleDb;
// For the Filepath of the shapefile usage of the StreamWriter and StreamReader
using System.IO;
// For attribute handling
using System.Data;
using System.Threading;
using LaserScanning;
using System.Globalization;
using System.Reflection;


namespace LaserScanning
{
	/// <summary>
	/// Read and Write a shape
	/// </summary>
	public class ShapeFile
	{
		private ShapeFileHeader fileHeader = new ShapeFileHeader();
		private Collection<ShapeFileRecord> records = new Collection<ShapeFileRecord>();
		private List<string> m_ColumnNames = new List<string>();
		private const int expectedFileCode = 9994;
		/// <summary>
		/// These buffers are static and shared by every instance, so only one read may run at a
		/// time across all ShapeFile objects.
		/// </summary>
		private static byte[] intBytes = new byte[4];
		private static byte[] doubleBytes = new byte[8];
		private string m_Filepath;
		private Collection<LaserPoint> m_LaserPoints;
		private bool m_ReadDirectToLaserData;
		private List<string> m_AttributeNames;

		private ManualResetEvent m_EventStop;
		private ManualResetEvent m_EventStopped;
		private frmMain m_form;

		/// <summary>
		/// Initializes a new instance of the <see cref="ShapeFile"/> class.
		/// </summary>
		public ShapeFile()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShapeFile"/> class.
		/// </summary>
		/// <param name="eventStop">The event stop.</param>
		/// <param name="eventStopped">The event stopped.</param>
		/// <param name="form">The form.</param>
		public ShapeFile(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form)
		{
			// Write and Read report through m_form and poll m_EventStop. Only this constructor
			// sets them, so instances made with the parameterless constructor cannot run those
			// methods.
			m_EventStop = eventStop;
			m_EventStopped = eventStopped;
			m_form = form;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the file header.
		/// </summary>
		/// <value>The file header.</value>
		public ShapeFileHeader FileHeader
		{
			get { return fileHeader; }
			set { fileHeader = value; }
		}

		/// <summary>
		/// Gets the shape file records.
		/// </summary>
		/// <value>The records.</value>
		public Collection<ShapeFileRecord> Records
		{
			get { return records; }
			set { records = value; }
		}

		/// <summary>
		/// Gets the private column names.
		/// </summary>
		/// <value>The column names.</value>
		public List<string> ColumnNames
		{
			get { return m_ColumnNames; }
			set { m_ColumnNames = value; }
		}

		/// <summary>
		/// Gets or sets the file path
		/// </summary>
		/// <value>The file path.</value>
		public string FilePath
		{
			get { return m_Filepath; }
			set { m_Filepath = value; }
		}

		#endregion

		#region WriteShape

		/// <summary>
		/// Create in ShapeFileRecords des Collection from ElevationCurve.dElevationCurve
		/// </summary>
		/// <param name="elevationCurves"></param>
		/// <returns>Collection with ShapeFileRecords</returns>
		private Collection<ShapeFileRecord> createShapeFileRecords(List<ElevationCurve.dElevationCurve> elevationCurves)
		{
			Collection<ShapeFileRecord> localShapeFileRecords = new Collection<ShapeFileRecord>();
			for (int row = 0; row < elevationCurves.Count; row++)
			{
				ElevationCurve.dElevationCurve localCurve = new ElevationCurve.dElevationCurve();
				localCurve =  elevationCurves[row];

				// This reads points[0], so a curve needs at least one point. Its bounding box must
				// be set before the record copies it.
				calcMaxMinOnCurve(ref localCurve);

				createShapePoints(ref localCurve);

				// Record numbers start at 1, in list order.
				setRecNumber(ref localCurve, row+1);

				// Each curve becomes a single part whose first point is index 0.
				Collection<int> parts = new Collection<int> { 0 };
				setPartsAndPoints(ref localCurve, parts, 1, localCurve.points.Count);
				
				ShapeFileRecord recordX = new ShapeFileRecord();
				recordX.ShapeType = (int)ShapeType.PolyLine;
				recordX.XMin = localCurve.Xmin;
				recordX.YMin = localCurve.Ymin;
				recordX.XMax = localCurve.Xmax;
				recordX.YMax = localCurve.Ymax;
				recordX.NumberOfParts = localCurve.numberOfParts;
				recordX.NumberOfPoints = localCurve.numberOfPoints;
				recordX.Parts = localCurve.shapeParts;
				recordX.Points = localCurve.shapePoints;
				recordX.RecordNumber = localCurve.recnumber;
				// ContentLength counts 16-bit words, not bytes. The fixed 48 bytes are shape type
				// 4, bounding box 32, part count 4, point count 4 and one part index 4, followed
				// by 16 bytes per X/Y point. For example, 10 points give (48 + 160) / 2 = 104
				// words. This only holds while every record has exactly one part.
				recordX.ContentLength = (48 + recordX.Points.Count * 16) / 2;
				localShapeFileRecords.Add(recordX);
			}
			return localShapeFileRecords;
		}

		/// <summary>
		/// Create a ShapeFileHeader for the shape in building a shape file
		/// </summary>
		/// <param name="records">the collection with the records</param>
		/// <returns>the created shape file header</returns>
		private ShapeFileHeader createShapeFileHeader(Collection<ShapeFileRecord> records)
		{
			ShapeFileHeader locaFileHeader = new ShapeFileHeader();
			calcMaxMinContentLength(records, ref locaFileHeader);
			locaFileHeader.FileCode = expectedFileCode;
			locaFileHeader.Version = 1000;
			locaFileHeader.ShapeType = (int)ShapeType.PolyLine;
			return locaFileHeader;
		}

		/// <summary>
		/// calculation logic max/min Values and the filelength for the fileheader
		/// </summary>
		/// <param name="records"></param>
		/// <param name="shapeFileHeader">the shape file header</param>
		private void calcMaxMinContentLength(Collection<ShapeFileRecord> records, ref ShapeFileHeader shapeFileHeader)
		{
			double Xmax = records[0].XMax;
			double Xmin = records[0].XMin;
			double Ymax = records[0].YMax;
			double Ymin = records[0].YMin;
			// The record sums start from records[0], so at least one record is required. An empty
			// curve list fails here with an out-of-range exception.
			int contentlength = 4 + records[0].ContentLength;
			for (int i = 1; i < records.Count; i++)
			{
				if (records[i].XMax > Xmax)
					Xmax = records[i].XMax;
				if (records[i].XMin < Xmin)
					Xmin = records[i].XMin;
				if (records[i].YMax > Ymax)
					Ymax = records[i].YMax;
				if (records[i].YMin < Ymin)
					Ymin = records[i].YMin;

				contentlength += 4 + records[i].ContentLength;
			}

			shapeFileHeader.XMax = Xmax;
			shapeFileHeader.XMin = Xmin;
			shapeFileHeader.YMax = Ymax;
			shapeFileHeader.YMin = Ymin;
			// FileLength is also in 16-bit words. The 100-byte header is 50 words, and each record
			// adds its 8-byte record header (4 words) plus its content. For example, two records
			// of 104 words each give 50 + 108 + 108 = 266 words, or 532 bytes.
			shapeFileHeader.FileLength = 50 + contentlength;
		}

		/// <summary>
		/// Calculation of the max and the min value 
		/// </summary>
		/// <param name="curve"></param>
		private void calcMaxMinOnCurve(ref ElevationCurve.dElevationCurve curve)
		{
			List<ElevationCurve.dElevationPoint> points = curve.points;
			double Xmax = points[0].x;
			double Xmin = points[0].x;
			double Ymax = points[0].y;
			double Ymin = points[0].y;

			for (int i = 1; i < points.Count; i++)
			{
				if (points[i].x > Xmax)
					Xmax = points[i].x;
				if (points[i].x < Xmin)
					Xmin = points[i].x;
				if (points[i].y > Ymax)
					Ymax = points[i].y;
				if (points[i].y < Ymin)
					Ymin = points[i].y;
			}

			curve.Xmax = Xmax;
			curve.Xmin = Xmin;
			curve.Ymax = Ymax;
			curve.Ymin = Ymin;
		}

		/// <summary>
		/// Create a Shape-Points-Collection
		/// </summary>
		/// <param name="curve"></param>
		private void createShapePoints(ref ElevationCurve.dElevationCurve curve)
		{
			Collection<DoublePoint> shapePoints = new Collection<DoublePoint>();
			
			foreach (ElevationCurve.dElevationPoint elevationPoint in curve.points)
			{
				DoublePoint doublePoint = new DoublePoint(elevationPoint.x, elevationPoint.y);
				shapePoints.Add(doublePoint);
			}

			curve.shapePoints = shapePoints;
		}

		/// <summary>
		/// Set the record-number for the shapeFileRecord 
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="number"></param>
		private void setRecNumber(ref ElevationCurve.dElevationCurve curve, int number)
		{
			curve.recnumber = number;
		}

		/// <summary>
		/// The Parts and Points collection
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="parts"></param>
		/// <param name="numberOfParts"></param>
		/// <param name="numberOfPoints"></param>
		private void setPartsAndPoints(ref ElevationCurve.dElevationCurve curve, Collection<int> parts, int numberOfParts, int numberOfPoints)
		{
			curve.shapeParts = parts;
			curve.numberOfParts = numberOfParts;
			curve.numberOfPoints = numberOfPoints;
		}

		/// <summary>
		/// The Write-Function, fill the ShapefileHeader with the class-variable fileHeader
		/// </summary>
		/// <param name="fileName">fileName</param>
		/// <param name="elevationCurves">the elevation curves</param>
		public void Write(string fileName, List<ElevationCurve.dElevationCurve> elevationCurves)
		{
			string ledText;
			
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			// On an invalid name, only the error box is shown. Neither the progress text nor
			// m_DelegateThreadFinished is sent.
			if (isShapeFileNameCorrect(fileName) == false)
			{
				string labelText = "Invalid Shapefile name";
				CommonFunctions.ShowMessageBox_Error(labelText, GeneralClient.Application + "-" + MethodBase.GetCurrentMethod().Name);
			}
			else
			{
				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Save", GeneralClient.UserLanguage);
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

				// The records must be built first, because the header's bounding box and
				// FileLength are computed from them. The .shp and .shx files are then written from
				// that same header.
				records.Clear();
				records = createShapeFileRecords(elevationCurves);

				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Filehead", GeneralClient.UserLanguage);
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

				fileHeader = createShapeFileHeader(records);

				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Shp", GeneralClient.UserLanguage);
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

				WriteShapes(fileName, fileHeader, records);
				// A stop while the records are written ends the write here, without index,
				// attributes or a finished report.
				if (m_EventStop.WaitOne(0, true))
					return;

				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Index", GeneralClient.UserLanguage);
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

				WriteIndex(fileName, fileHeader, records);

				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Dbf", GeneralClient.UserLanguage);
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

				WriteAttributes(fileName, records, elevationCurves);
				if (m_EventStop.WaitOne(0, true))
					return;

				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Ready", GeneralClient.UserLanguage) + elevationCurves.Count.ToString();
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

				m_form.Invoke(m_form.m_DelegateThreadFinished);
			}
		}

		/// <summary>
		/// WriteShapes from Shp Filebeing
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="fileHeader"></param>
		/// <param name="records"></param>
		public void WriteShapes(string fileName, ShapeFileHeader fileHeader, Collection<ShapeFileRecord> records)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
			WriteShapes(stream, fileHeader, records);
			}
		}

		/// <summary>
		/// Shapefile e.g. imput from the Factory-Methods Points, MultiPoints, Polygons or Polylines
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="fileHeader"></param>
		/// <param name="records"></param>
		public void WriteShapes(Stream stream, ShapeFileHeader fileHeader, Collection<ShapeFileRecord> records)
		{
			try
			{
				WriteShapeFileHeader(stream, fileHeader);
			}
			catch (System.IO.IOException)
			{
				throw;
			}

			try
			{
				WriteShapeFileRecord(stream, records);
			}
			catch (System.IO.IOException)
			{
				throw;
			}
		}

		/// <summary>
		/// Write the Shapefile-Header (.Shp-File)
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="fileHeader"></param>
		public void WriteShapeFileHeader(Stream stream, ShapeFileHeader fileHeader)
		{
			WriteInt32_BE(stream, fileHeader.FileCode);
			// The five unused header integers are written as zero.
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			// FileCode and FileLength are big-endian. Every field after them is little-endian.
			WriteInt32_BE(stream, fileHeader.FileLength);
			WriteInt32_LE(stream, fileHeader.Version);
			WriteInt32_LE(stream, fileHeader.ShapeType);                // 3 Polyline; 5 Polygon; 8 Multipoint
			WriteDouble64_LE(stream, fileHeader.XMin);
			WriteDouble64_LE(stream, fileHeader.YMin);
			WriteDouble64_LE(stream, fileHeader.XMax);
			WriteDouble64_LE(stream, fileHeader.YMax);
			// These are the Z and M ranges, which this writer always leaves at zero.
			WriteDouble64_LE(stream, 0.0);
			WriteDouble64_LE(stream, 0.0);
			WriteDouble64_LE(stream, 0.0);
			WriteDouble64_LE(stream, 0.0);
		}

		/// <summary>
		/// Write the Shp-File with Content.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="records"></param>
		public void WriteShapeFileRecord(Stream stream, Collection<ShapeFileRecord> records)
		{
			string ledText;

			int tel = 0;
			int proz = 0;
			int totalCount = records.Count;

			foreach (ShapeFileRecord record in records)
			{
				tel++;
				// Progress is posted every 1000 records. The 1 ms sleep gives the UI thread a
				// chance to process the Invoke.
				if (tel % 1000 == 0)
				{
					proz = 100 * (tel) / totalCount;
					ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Shp", GeneralClient.UserLanguage) + proz.ToString() + "%";
					m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
					Thread.Sleep(1);
				}
				WriteInt32_BE(stream, record.RecordNumber);
				WriteInt32_BE(stream, record.ContentLength);
				WriteInt32_LE(stream, record.ShapeType);
				switch (record.ShapeType)
				{
					case (int)ShapeType.NullShape:
						break;

					case (int)ShapeType.Point:
						WritePoint(stream, record);
						break;

					// Polylines share the polygon record layout, so the same writer serves both.
					case (int)ShapeType.PolyLine:
						WritePolygon(stream, record);	// Polylines are written through
						break;							// WritePolygon(...)

					case (int)ShapeType.Polygon:
						WritePolygon(stream, record);
						break;

                    case (int)ShapeType.Multipoint:
                        WriteMultipoint(stream, record);
                        break;

					default:
						string message = string.Format(CultureInfo.InvariantCulture,
							"ShapeType {0} is not supported.", record.ShapeType);
						throw new FileLoadException(message);
				}
				// WaitOne(0, ...) only polls the stop event and never blocks.
				if (m_EventStop.WaitOne(0, true))
				{
					m_EventStopped.Set();
					return;
				}
			}
		}

		/// <summary>
		/// Write a Shape Index-File (.Shx-File)
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="fileHeader"></param>
		/// <param name="records"></param>
		public void WriteIndex(string fileName, ShapeFileHeader fileHeader, Collection<ShapeFileRecord> records)
		{
			string indexFileName = Path.ChangeExtension(fileName, ".shx");
			using (FileStream stream = new FileStream(indexFileName, FileMode.Create, FileAccess.Write))
			{
			WriteIndex(stream, fileHeader, records);
			}
		}

		/// <summary>
		/// Write the Index-File (.Shx-File)
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="fileHeader"></param>
		/// <param name="records"></param>
		public void WriteIndex(Stream stream, ShapeFileHeader fileHeader, Collection<ShapeFileRecord> records)
		{
			try
			{
				WriteIndexFileHeader(stream, fileHeader, records);
			}
			catch (System.IO.IOException)
			{
				throw;
			}

			try
			{
				WriteIndexFileRecord(stream, records);
			}
			catch (System.IO.IOException)
			{
				throw;
			}
		}

		/// <summary>
		/// Write the Shx-File-Header
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="fileHeader"></param>
		/// <param name="records"></param>
		public void WriteIndexFileHeader(Stream stream, ShapeFileHeader fileHeader, Collection<ShapeFileRecord> records)
		{
			// The .shx length is also in 16-bit words: a 50-word header plus 4 words (8 bytes) per
			// index entry. For example, 3 records give 50 + 12 = 62 words, or 124 bytes. The
			// expression evaluates left to right as (Count * 8) / 2.
			int contentLength = 50 + records.Count * 8 / 2;
			WriteInt32_BE(stream, fileHeader.FileCode);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, 0);
			WriteInt32_BE(stream, contentLength);
			WriteInt32_LE(stream, fileHeader.Version);
			WriteInt32_LE(stream, fileHeader.ShapeType);
			WriteDouble64_LE(stream, fileHeader.XMin);
			WriteDouble64_LE(stream, fileHeader.YMin);
			WriteDouble64_LE(stream, fileHeader.XMax);
			WriteDouble64_LE(stream, fileHeader.YMax);
			WriteDouble64_LE(stream, 0.0);
			WriteDouble64_LE(stream, 0.0);
			WriteDouble64_LE(stream, 0.0);
			WriteDouble64_LE(stream, 0.0);
		}

		/// <summary>
		/// Write the Shx-File-Content
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="records"></param>
		public void WriteIndexFileRecord(Stream stream, Collection<ShapeFileRecord> records)
		{
			// Offsets are in 16-bit words, so the first record sits at word 50, which is byte 100,
			// just after the .shp header. Each step adds the record content plus its 4-word record
			// header, so a 104-word record moves the next offset from 50 to 158. This must match
			// the sum used for FileLength.
			int offset = 50;
			foreach (ShapeFileRecord record in records)
			{
				WriteInt32_BE(stream, offset);
				WriteInt32_BE(stream, record.ContentLength);

				offset += record.ContentLength + 4;
			}
		}


		/// <summary>
		/// fill the Attribut-Table with Features (.DBF-File)
		/// </summary>
		/// <param name="fileName">fileName</param>
		public void WriteAttributes(string fileName, Collection<ShapeFileRecord> records, List<ElevationCurve.dElevationCurve> elevationCurves)
		{
			// Determine path and filename of dbf file
			FileInfo fInfo = new FileInfo(fileName);
			string directory = fInfo.DirectoryName;
			String shapeFileName = fInfo.Name.ToUpper(CultureInfo.InvariantCulture);
			if (shapeFileName.EndsWith(".SHP"))
				shapeFileName = shapeFileName.Substring(0, shapeFileName.Length - 4);
			
			// Length of dbf filename can be max. 8characters
			if (shapeFileName.Length > 8)
			{
				if (shapeFileName.Contains(" "))
				{
					string shapeFileName2 = shapeFileName.Replace(" ", "");
					if (shapeFileName2.Length > 8)
						shapeFileName = shapeFileName2;
				}
				// Names longer than eight characters are cut to six characters plus "~1", in the
				// form of a Windows short name, because Jet's dBASE driver takes the table name
				// from the file name. Write has already limited the name to eight characters, so
				// on that path the name passes through unchanged.
				shapeFileName = shapeFileName.Substring(0, 6) + "~1";
			}

			#region create DataTable

			DataSet dataSet = new DataSet();
			DataTable table = dataSet.Tables.Add();
			table.Columns.Add("recNumber", typeof(System.Int32));
			table.Columns.Add("zValue", typeof(System.Double)); 
			object[] val;

			DataRow row1;
			foreach (ElevationCurve.dElevationCurve elevationCurve in elevationCurves)
			{
				val = new object[] { elevationCurve.recnumber, elevationCurve.zValue };
				row1 = table.NewRow();
				row1.ItemArray = val;
				table.Rows.Add(row1);
			}
			#endregion create DataTable

			if (dataSet.Tables[0].Columns.Count <= 0)
			{
				throw new Exception();
			}

			string stringCreateTable = "Create Table " + shapeFileName + " ( ";

			for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
			{
				// The column types are chosen by position: every column except the last becomes
				// integer, and the last becomes double. With recNumber then zValue this gives
				// "Create Table NAME ( recNumber integer, zValue double )".
				stringCreateTable += dataSet.Tables[0].Columns[i].ColumnName.ToString();
				if (i == dataSet.Tables[0].Columns.Count - 1)
					stringCreateTable += " double )";
				else
					stringCreateTable += " integer, ";
			}

			DataSet dataSet2 = new DataSet();

			// Jet creates no table whose .dbf is there already, so the .dbf of an earlier Shapefile
			// of the same name is replaced, as its .shp and .shx are.
			File.Delete(Path.ChangeExtension(fileName, ".dbf"));

			// Create .dbf file and write header with Create Table Statement
			string connection = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + directory + "; Extended Properties=dBASE 5.0";
			// Data Source is the directory, and the table name selects the .dbf file inside it.
			string stringInsertData = "Insert Into " + shapeFileName + " Values ( ";

			string stringInsertData2 = string.Empty;

			OleDbCommand command = new OleDbCommand();
			OleDbConnection conn = new OleDbConnection(connection);

			try
			{
				conn.Open();
				DataSet ds = new DataSet();


				OleDbDataAdapter adapter = new OleDbDataAdapter(stringCreateTable, conn);
				// Fill is used here only to execute the CREATE TABLE statement. No rows are
				// expected back.
				adapter.Fill(ds);

				DataTable dt = new DataTable();
				dataSet2.Tables.Add(dt);   // insert data into dBase

				command.Connection = conn;

				int tel = 0;
				int proz = 0;
				int totalCount = dataSet.Tables[0].Rows.Count;

				for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
				{
					tel++;
					if (tel % 1000 == 0)
					{
						proz = 100 * (tel) / totalCount;
						string ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Write_Dbf", GeneralClient.UserLanguage) + proz.ToString() + "%";
						m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
						Thread.Sleep(1);
					}

					stringInsertData2 = stringInsertData;
					command.Parameters.Clear();

					DataRow dr = dataSet2.Tables[0].NewRow();
					dataSet2.Tables[0].Rows.Add(dr);

					for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
					{
						// Untyped columns are added to the helper table only on the first row.
						// Later rows reuse those columns.
						if (j == 0)
						{
							DataColumn dc = new DataColumn();
							dataSet2.Tables[0].Columns.Add(dc);
						}

						dataSet2.Tables[0].Rows[j][i] = dataSet.Tables[0].Rows[j][i].ToString();
						dataSet2.Tables[0].Rows[j][i] = dataSet2.Tables[0].Rows[j][i].ToString().Trim();
						// Values are bound as trimmed strings to positional "?" placeholders.
						// OleDb ignores the parameter names, so the binding order must match the
						// column order.
						command.Parameters.AddWithValue("@p" + i.ToString(CultureInfo.InvariantCulture), dataSet2.Tables[0].Rows[j][i]);
						if (i == dataSet.Tables[0].Columns.Count - 1)
						{
							stringInsertData2 += "? ) ;";
						}
						else
						{
							stringInsertData2 += "? , ";
						}
					}
					command.CommandText = stringInsertData2;
					adapter = new OleDbDataAdapter(command);
					adapter.Fill(ds);
					// The stop request is checked after each inserted row. Rows already inserted
					// stay in the .dbf file.
					if (m_EventStop.WaitOne(0, true))
					{
						conn.Close();
						adapter.Dispose();
						m_EventStopped.Set();
						return;
					}
				}
				conn.Close();
			}
			catch (OleDbException ex)
			{
				// An OleDb failure is shown to the user and not rethrown, so Write still goes on
				// to report completion.
				CommonFunctions.ShowMessageBox_Error(ex.Message, GeneralClient.Application + "-" + MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				// Always close the data connection.
				conn.Dispose();
			}
		}

		#endregion WriteShape

		#region ReadShape

		// --------- ReadShape -----------

		/// <summary>
		/// Read the Shape-File in the Collection m_LaserPoints
		/// </summary>
		/// <param name="filename">the shape file</param>
		/// <param name="laserpoints">the laser points to fill</param>
		/// <param name="attributeNames">the attribute names to merge</param>
		public void ReadInFileToLaserData(string filename, ref Collection<LaserPoint> laserpoints, List<string> attributeNames)
		{
			// m_ReadDirectToLaserData is never reset. After this call, every later Read on the
			// same instance also fills m_LaserPoints instead of Records.
			m_LaserPoints = laserpoints;
			m_ReadDirectToLaserData = true;
			m_AttributeNames = attributeNames;
			Read(filename);
		}

		/// <summary>
		/// The Read-Function, fill the ShapefileHeader with the class-variable fileHeader
		/// </summary>
		/// <param name="fileName">fileName</param>
		public void Read(string fileName)
		{
			string ledText;
			string dbaseFile;

			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Read_Shp", GeneralClient.UserLanguage);
			m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

			ReadShapes(fileName);

			// Replace shp mit dbf
			dbaseFile = fileName.Replace(".shp", ".dbf");
			dbaseFile = dbaseFile.Replace(".SHP", ".DBF");

			ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Read_Dbf", GeneralClient.UserLanguage);
			m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
			Thread.Sleep(1);

			ReadAttributes(dbaseFile);

			if (m_ReadDirectToLaserData)
			{
				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Read_Ready", GeneralClient.UserLanguage) + m_LaserPoints.Count;
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
			}
			else
			{
				ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Read_Ready", GeneralClient.UserLanguage) + records.Count;
				m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
			}

			m_form.Invoke(m_form.m_DelegateThreadFinished);
		}

		/// <summary>
		/// The Read-Function
		/// </summary>
		public void Read()
		{
			// This reads from FilePath, which must be set beforehand.
			Read(m_Filepath);
		}

		/// <summary>
		/// ReadShapes from Shp File
		/// </summary>
		/// <param name="fileName"></param>
		public void ReadShapes(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				ReadShapes(stream);
			}
		}

		/// <summary>
		/// Read a shapefile
		/// </summary>
		/// <param name="stream"></param>
		public void ReadShapes(Stream stream)
		{
			string ledText;

			ReadShapeFileHeader(stream);

			int length = 0;
			int proz = 0;
			// This is the record area in 16-bit words. The progress estimate assumes every record
			// is a point record of 14 words: 4 for the record header plus 10 for the type and X/Y.
			// For example, 10000 records in a 280000-word area report 50%.
			int totalCount = fileHeader.FileLength - 50;
			records.Clear();

			// The loop has no count limit. It ends at the end of the stream; any other IOException,
			// such as the FileLoadException of an unsupported shape type, reaches the caller.
			while (true)
			{
				try
				{
					ShapeFileRecord record = ReadShapeFileRecord(stream);
					// Only point records are kept. Records of any other type are read to advance
					// the stream and then dropped.
					if (record.ShapeType == (int)ShapeType.Point)
					{
						if (m_ReadDirectToLaserData)
							m_LaserPoints.Add(new LaserPoint(record.Points[0].X, record.Points[0].Y));
						else
							records.Add(record);
					}
					length++;
					if (length % 10000 == 0)
					{
						proz = 100 * length * 14 / totalCount;
						ledText = GeneralClient.GetLedText(GeneralClient.Application, "ShapeFile", "Read_Shp", GeneralClient.UserLanguage) + proz.ToString() + "%";
						m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
						Thread.Sleep(1);
					}

					// Cancelling clears both the collected points and the records, so a stopped
					// read leaves no partial data behind.
					if (m_EventStop.WaitOne(0, true))
					{
						if (m_LaserPoints != null)
							m_LaserPoints.Clear();
						records.Clear();
						m_EventStopped.Set();
						return;
					}

				}
				catch (System.IO.EndOfStreamException)
				{
					// End of stream: every record is read.
					break;
				}
			}
		}


		/// <summary>
		/// Read the Shp-Filehead
		/// </summary>
		/// <param name="stream"></param>
		public void ReadShapeFileHeader(Stream stream)
		{
			fileHeader.FileCode = ReadInt32_BE(stream);
			if (fileHeader.FileCode != expectedFileCode)
			{
				string message = string.Format(CultureInfo.InvariantCulture,
					"Invalid FileCode encountered. Expecting {0}.", expectedFileCode);
				throw new FileLoadException(message);
			}

			ReadInt32_BE(stream);
			ReadInt32_BE(stream);
			ReadInt32_BE(stream);
			ReadInt32_BE(stream);
			ReadInt32_BE(stream);
			fileHeader.FileLength = ReadInt32_BE(stream);
			fileHeader.Version = ReadInt32_LE(stream);
			fileHeader.ShapeType = ReadInt32_LE(stream);                // 3 Polyline; 5 Polygon; 8 Multipoint
			fileHeader.XMin = ReadDouble64_LE(stream);
			fileHeader.YMin = ReadDouble64_LE(stream);
			fileHeader.XMax = ReadDouble64_LE(stream);
			fileHeader.YMax = ReadDouble64_LE(stream);
			
			// Flaeche hat nur einen Stuetzpunkt
			if (Math.Abs(fileHeader.XMax - fileHeader.XMin) < 1)
			{
				fileHeader.XMin -= 5;
				fileHeader.XMax += 5;
			}
			if (Math.Abs(fileHeader.YMax - fileHeader.YMin) < 1)
			{
				fileHeader.YMin -= 5;
				fileHeader.YMax += 5;

			}

			// So far the code has consumed 9 integers (36 bytes) and 4 doubles (32 bytes). The
			// seek skips the remaining Z and M ranges and lands on the first record at byte 100.
			stream.Seek(100, SeekOrigin.Begin);
		}

		/// <summary>
		/// Read the Shp-File-Content
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		public ShapeFileRecord ReadShapeFileRecord(Stream stream)
		{
			ShapeFileRecord record = new ShapeFileRecord();
			record.RecordNumber = ReadInt32_BE(stream);
			record.ContentLength = ReadInt32_BE(stream);
			record.ShapeType = ReadInt32_LE(stream);
			switch (record.ShapeType)
			{
				case (int)ShapeType.NullShape:
					break;

				case (int)ShapeType.Point:
					ReadPoint(stream, record);
					break;

				// Polylines and polygons have the same record layout, so one reader handles both.
				case (int)ShapeType.PolyLine:
					ReadPolygon(stream, record);	// Polylines are read through
					break;							// ReadPolygon(...)

				case (int)ShapeType.Polygon:
					ReadPolygon(stream, record);
					break;

                case (int)ShapeType.Multipoint:
                    ReadMultipoint(stream, record);
                    break;

                default:
					string message = string.Format(CultureInfo.InvariantCulture,
						"ShapeType {0} is not supported.", record.ShapeType);
					throw new FileLoadException(message);
			}

			return record;
		}

		#region Read Attribute Table Data

		/// <summary>
		/// Read Attribute Column Names from a dbf file
		/// </summary>
		/// <param name="dbaseFile"></param>
		public List<string> GetAttributeColumnNames(string dbaseFile)
		{
			List<string> columnnames = new List<string>();

			if (string.IsNullOrEmpty(dbaseFile))
				throw new ArgumentNullException("dbaseFile");

			// A missing file returns null, while a file without a table returns an empty list.
			if (!File.Exists(dbaseFile))
				return null;

			// Determine path and filename of dbf file
			FileInfo fInfo = new FileInfo(dbaseFile);
			string directory = fInfo.DirectoryName;
			String shapeFileName = fInfo.Name.ToUpper(CultureInfo.InvariantCulture);
			if (shapeFileName.EndsWith(".DBF"))
				shapeFileName = shapeFileName.Substring(0, shapeFileName.Length - 4);

			// Length of dbf filename can be max. 8characters
			if (shapeFileName.Length > 8)
			{
				if (shapeFileName.Contains(" "))
				{
					string shapeFileName2 = shapeFileName.Replace(" ", "");
					if (shapeFileName2.Length > 8)
						shapeFileName = shapeFileName2;
				}
				shapeFileName = shapeFileName.Substring(0, 6) + "~1";
			}

			// connection string writing the file
			string connection = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + directory + ";Extended Properties=dBASE 5.0";
			string commandText = "SELECT * FROM [" + shapeFileName + "#DBF];";

			OleDbConnection conn = new OleDbConnection(connection);
			OleDbCommand comm = new OleDbCommand(commandText, conn);
			try
			{
				conn.Open();
				OleDbDataAdapter adaptor = new OleDbDataAdapter();
				adaptor.SelectCommand = comm;
				DataSet ds = new DataSet();
				ds.Locale = CultureInfo.InvariantCulture;
				adaptor.Fill(ds);
				if (ds.Tables.Count > 0)
				{
					DataColumnCollection cols = ds.Tables[0].Columns;
					foreach (DataColumn col in cols)
					{
						columnnames.Add(col.ColumnName);
					}
				}
				return columnnames;
			}
			catch (OleDbException)
			{
				throw;
			}
			finally
			{
				conn.Dispose();
			}
		}


		/// <summary>
		/// Read Attribute Column Names from a dbf file
		/// </summary>
		/// <param name="dbaseFile"></param>
		public void ReadAttributeColumnNames(string dbaseFile)
		{

			if (string.IsNullOrEmpty(dbaseFile))
				throw new ArgumentNullException("dbaseFile");

			if (!File.Exists(dbaseFile))
				return;

			// Determine path and filename of dbf file
			FileInfo fInfo = new FileInfo(dbaseFile);
			string directory = fInfo.DirectoryName;
			String shapeFileName = fInfo.Name.ToUpper(CultureInfo.InvariantCulture);
			if (shapeFileName.EndsWith(".DBF"))
				shapeFileName = shapeFileName.Substring(0, shapeFileName.Length - 4);

			// Length of dbf filename can be max. 8characters
			if (shapeFileName.Length > 8)
			{
				if (shapeFileName.Contains(" "))
				{
					string shapeFileName2 = shapeFileName.Replace(" ", "");
					if (shapeFileName2.Length > 8)
						shapeFileName = shapeFileName2;
				}
				shapeFileName = shapeFileName.Substring(0, 6) + "~1";
			}

			// connection string writing the file
			string connection = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + directory + ";Extended Properties=dBASE 5.0";
			string commandText = "SELECT * FROM [" + shapeFileName + "#DBF];";

			OleDbConnection conn = new OleDbConnection(connection);
			OleDbCommand comm = new OleDbCommand(commandText, conn);
			try
			{
				conn.Open();
				OleDbDataAdapter adaptor = new OleDbDataAdapter();
				adaptor.SelectCommand = comm;
				DataSet ds = new DataSet();
				ds.Locale = CultureInfo.InvariantCulture;
				adaptor.Fill(ds);
				if (ds.Tables.Count > 0)
					CollectColumnNames(ds.Tables[0]);
			}
			catch (OleDbException)
			{
				throw;
			}
			finally
			{
				// Always close the data connection.
				conn.Dispose();
			}
		}


		/// <summary>
		/// Read attributes from a dbf file
		/// </summary>
		/// <param name="dbaseFile"></param>
		public void ReadAttributes(string dbaseFile)
		{
			if (string.IsNullOrEmpty(dbaseFile))
				throw new ArgumentNullException("dbaseFile");

			if (!File.Exists(dbaseFile))
				return;

			// Determine path and filename of dbf file
			FileInfo fInfo = new FileInfo(dbaseFile);
			string directory = fInfo.DirectoryName;
			String shapeFileName = fInfo.Name.ToUpper(CultureInfo.InvariantCulture);
			if (shapeFileName.EndsWith(".DBF"))
				shapeFileName = shapeFileName.Substring(0, shapeFileName.Length - 4);

			// Length of dbf filename can be max. 8characters
			if (shapeFileName.Length > 8)
			{
				if (shapeFileName.Contains(" "))
				{
					string shapeFileName2 = shapeFileName.Replace(" ", "");
					if (shapeFileName2.Length > 8)
						shapeFileName = shapeFileName2;
				}
				shapeFileName = shapeFileName.Substring(0, 6) + "~1";
			}

			// connection string writing the file
			string connection = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + directory + ";Extended Properties=dBASE 5.0";
			string commandText = "SELECT * FROM [" + shapeFileName + "#DBF];";

			OleDbConnection conn = new OleDbConnection(connection);
			OleDbCommand comm = new OleDbCommand(commandText, conn);
			try
			{
				conn.Open();
				OleDbDataAdapter adaptor = new OleDbDataAdapter();
				adaptor.SelectCommand = comm;
				DataSet ds = new DataSet();
				ds.Locale = CultureInfo.InvariantCulture;
				adaptor.Fill(ds);
				// The merge runs before the column names are collected. Both use the first table
				// the adapter returned.
				if (ds.Tables.Count > 0)
					MergeAttributes(ds.Tables[0]);
				if (ds.Tables.Count > 0)
					CollectColumnNames(ds.Tables[0]);
			}
			catch (OleDbException)
			{
				throw;
			}
			finally
			{
				// Always close the data connection.
				conn.Dispose();
			}
		}
		#endregion

		#endregion Read Shape

		#region Conversion

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "ShapeFile: " + fileHeader.ToString();
		}

		#endregion Conversion

		#region Write BytesStream

		/// <summary>
		/// Write some Bytes into an Stream.
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="value">int</param>
		private static void WriteInt32_LE(Stream stream, int value)
		{
			byte[] data = null;
			data = System.BitConverter.GetBytes(value);
			stream.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Write some Bytes into an Stream.
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="value">int</param>
		private static void WriteInt32_BE(Stream stream, int value)
		{
			// 32bit value cast as int
			int data = value;
			// This reverses the four bytes of the value. On the little-endian host, BitConverter
			// then emits them most significant first, as the shapefile header and record headers
			// require.
			data = data >> 24 | (data << 8) & 0xff0000 | (data >> 8) & 0xff00 | data << 24;
			byte[] bytedata = null;
			bytedata = System.BitConverter.GetBytes(data);
			stream.Write(bytedata, 0, bytedata.Length);
		}

		/// <summary>
		/// Write some Bytes into an Stream.
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="value">double</param>
		private static void WriteDouble64_LE(Stream stream, double value)
		{
			byte[] data = null;
			data = System.BitConverter.GetBytes(value);
			stream.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Write Point
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="record">record</param>
		private static void WritePoint(Stream stream, ShapeFileRecord record)
		{
			WriteDouble64_LE(stream, record.Points[0].X);
			WriteDouble64_LE(stream, record.Points[0].Y);
		}

		/// <summary>
		/// Write Multipoint
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="record">record</param>
		private static void WriteMultipoint(Stream stream, ShapeFileRecord record)
		{
			WriteDouble64_LE(stream, record.XMin);
			WriteDouble64_LE(stream, record.YMin);
			WriteDouble64_LE(stream, record.XMax);
			WriteDouble64_LE(stream, record.YMax);
			WriteInt32_LE(stream, record.Points.Count);
			for (int i = 0; i < record.Points.Count; i++)
			{
				WriteDouble64_LE(stream, record.Points[i].X);
				WriteDouble64_LE(stream, record.Points[i].Y);
			}
		}

		/// <summary>
		/// Write polygon
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="record">record</param>
		private static void WritePolygon(Stream stream, ShapeFileRecord record)	// Polyline and Polygon
		{
			// XMin XMax
			WriteDouble64_LE(stream, record.XMin);
			WriteDouble64_LE(stream, record.YMin);
			WriteDouble64_LE(stream, record.XMax);
			WriteDouble64_LE(stream, record.YMax);
			WriteInt32_LE(stream, record.NumberOfParts);
			WriteInt32_LE(stream, record.NumberOfPoints);
			int i = 0;
			for (; i < record.NumberOfParts; i++)
			{
				WriteInt32_LE(stream, record.Parts[i]);
			}
			i = 0;
			for (; i < record.NumberOfPoints; i++)
			{
				WriteDouble64_LE(stream, record.Points[i].X);
				WriteDouble64_LE(stream, record.Points[i].Y);
			}
		}

		#endregion Write BytesStream

		//--------------------  Read BytesStream --------------------- 

		#region Read BytesStream

		/// <summary>
		/// Read some Bytes from an Stream
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		private static int ReadInt32_LE(Stream stream)
		{
			for (int i = 0; i < 4; i++)
			{
				// ReadByte returns -1 at end of stream. ReadShapes ends its record loop on the
				// EndOfStreamException.
				int nextByte = stream.ReadByte();
				if (nextByte == -1)
					throw new EndOfStreamException();

				intBytes[i] = (byte)nextByte;
			}

			// Hier werden IMMER 4 Byte gelesen
			return BitConverter.ToInt32(intBytes, 0);
		}

		/// <summary>
		/// Read some Bytes from an Stream
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		private static int ReadInt32_BE(Stream stream)
		{
			// The bytes are stored from index 3 down to 0, which reverses big-endian file order
			// into the host order that BitConverter.ToInt32 expects.
			for (int i = 3; i >= 0; i--)
			{
				int nextByte = stream.ReadByte();
				if (nextByte == -1)
					throw new EndOfStreamException();

				intBytes[i] = (byte)nextByte;
			}

			return BitConverter.ToInt32(intBytes, 0);
		}

		/// <summary>
		/// Read some Bytes from an Stream
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		private static double ReadDouble64_LE(Stream stream)
		{
			for (int i = 0; i < 8; i++)
			{
				int nextByte = stream.ReadByte();
				if (nextByte == -1)
					throw new EndOfStreamException();

				doubleBytes[i] = (byte)nextByte;
			}

			// Hier werden IMMER 8 Byte gelesen
			return BitConverter.ToDouble(doubleBytes, 0);
		}

		/// <summary>
		/// Reads the point.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="record">The record.</param>
		private static void ReadPoint(Stream stream, ShapeFileRecord record)
		{
			DoublePoint point = new DoublePoint();
			point.X = ReadDouble64_LE(stream);
			point.Y = ReadDouble64_LE(stream);
			record.Points.Add(point);
			record.XMin = point.X;
			record.YMin = point.Y;
			record.XMax = record.XMin;
			record.YMax = record.YMin;
		}

		/// <summary>
		/// Reads the multipoint.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="record">The record.</param>
		private static void ReadMultipoint(Stream stream, ShapeFileRecord record)
		{
			// XMin XMax
			record.XMin = ReadDouble64_LE(stream);
			record.YMin = ReadDouble64_LE(stream);
			record.XMax = ReadDouble64_LE(stream);
			record.YMax = ReadDouble64_LE(stream);


			int pointCount = ReadInt32_LE(stream);
			for (int i = 0; i < pointCount; i++)
			{
				DoublePoint point = new DoublePoint();
				point.X = ReadDouble64_LE(stream);
				point.Y = ReadDouble64_LE(stream);
				record.Points.Add(point);
			}
		}

		/// <summary>
		/// Reads the polygon.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="record">The record.</param>
		private static void ReadPolygon(Stream stream, ShapeFileRecord record)
		{		
			// XMin XMax
			record.XMin = ReadDouble64_LE(stream);
			record.YMin = ReadDouble64_LE(stream);
			record.XMax = ReadDouble64_LE(stream);
			record.YMax = ReadDouble64_LE(stream);
			// The part and point counts come from the file as they are. The loop reads exactly
			// that many part indices and X/Y pairs.
			int partCount = ReadInt32_LE(stream);
			int pointCount = ReadInt32_LE(stream);
			int i = 0;
			for (; i < partCount; i++)
			{
				record.Parts.Add(ReadInt32_LE(stream));
			}

			i = 0;
			for (; i < pointCount; i++)
			{
				DoublePoint point = new DoublePoint();
				point.X = ReadDouble64_LE(stream);
				point.Y = ReadDouble64_LE(stream);
				record.Points.Add(point);
			}
		}

		#endregion Read BytesStream

		/// <summary>
		/// Merge the records of the shape and the dbase file with attributes
		/// </summary>
		/// <param name="table"></param>
		private void MergeAttributes(DataTable table)
		{
			DataColumnCollection cols = table.Columns;
			int i = 0;
			foreach (DataRow row in table.Rows)
			{
				if (m_ReadDirectToLaserData)
				{
					// Dbf rows are matched to points purely by position: row i goes to point i.
					// Rows beyond the point count are ignored, and points beyond the row count
					// keep their values.
					if (!(i < m_LaserPoints.Count))
						break;

					// m_AttributeNames must hold at least five names, in this order: height,
					// intensity, return number, number of returns and class. A missing column is
					// skipped, but a present one must hold a boxed double; DBNull or any other
					// type fails the cast. The int casts truncate toward zero, so 2.7 becomes 2.
					if (cols.Contains(m_AttributeNames[0])) m_LaserPoints[i].Z = (double)row[m_AttributeNames[0]];
					if (cols.Contains(m_AttributeNames[1])) m_LaserPoints[i].Intensity = (int)(double)row[m_AttributeNames[1]];
					if (cols.Contains(m_AttributeNames[2])) m_LaserPoints[i].ReturnNumber = (int)(double)row[m_AttributeNames[2]];
					if (cols.Contains(m_AttributeNames[3])) m_LaserPoints[i].NumberOfReturns = (int)(double)row[m_AttributeNames[3]];
					if (cols.Contains(m_AttributeNames[4])) m_LaserPoints[i].ClassificationPointClass = (int)(double)row[m_AttributeNames[4]];
					i++;
				}
				else
				{
					if (!(i < records.Count))
						break;
					// Each record keeps a reference to the DataRow itself, not a copy of its
					// values.
					records[i].Attributes = row;
					i++;
				}
			}
		}

		/// <summary>
		/// Collect Column names of the dbase file in the Collection Columnnames.
		/// </summary>
		/// <param name="table"></param>
		private void CollectColumnNames(DataTable table)
		{
			DataColumnCollection cols = table.Columns;
			foreach (DataColumn col in cols)
			{
				// Names are appended to m_ColumnNames and never cleared here, so reading a second
				// file adds its names after those of the first.
				m_ColumnNames.Add(col.ColumnName);
			}
		}

		/// <summary>
		/// A valid name starts with a character accepted by CommonFunctions.IsAlphaNumeric, uses
		/// only letters, digits, "_" and "-" without its extension, and is at most eight characters
		/// long.
		/// </summary>
		private bool isShapeFileNameCorrect(string fileName)
		{
			bool isCorrect = true;
			FileInfo fInfo = new FileInfo(fileName);
			string shapeFileName = fInfo.Name;
			string firstCharShapeName = shapeFileName.Substring(0, 1);
            if (!CommonFunctions.IsAlphaNumeric(firstCharShapeName))
			{
				isCorrect = false;
				return isCorrect;
			}
			string shapeFileNameWithoutExtension = Path.GetFileNameWithoutExtension(shapeFileName);
			if (!IsShapeNameChar(shapeFileNameWithoutExtension))
			{
				isCorrect = false;
				return isCorrect;
			}
			if (shapeFileNameWithoutExtension.Length > 8)
			{
				isCorrect = false;
				return isCorrect;
			}
			return isCorrect;
		}

		private bool IsShapeNameChar(string strToCheck)
		{
			Regex objAlphaNumericPattern = new Regex("[^a-zA-Z0-9_-]");
			return !objAlphaNumericPattern.IsMatch(strToCheck);
		}
	}
}
