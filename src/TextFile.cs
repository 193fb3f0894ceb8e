/*
 * Reads and writes laser points as text, one point per line, with space-separated X, Y and Z and
 * optionally intensity, return number, number of returns and class. Meant to run on a worker
 * thread: progress, ready and finished messages go to the main form through Invoke and its
 * delegates, and a stop event polled after every point ends the loop early. Reading goes Read,
 * ReadPoints, then parseTextPoint for each line, filling the caller's collection and counters;
 * writing goes WriteOutFile, Write, both WritePoints overloads, then parseLaserPoint for each
 * point.
 */
using System;
using System.Collections.ObjectModel;

using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LaserScanning
	{
	/// <summary>
	/// This class supports reading from a TextFile into <see cref="LaserData"/>.
	/// </summary>
	class TextFile
		{
		#region FIELDS
		/// <summary>
		/// File columns description
		/// </summary>
		string[] m_ColumnNames;
		/// <summary>
		/// File Path
		/// </summary>
		string m_Filepath;
		/// <summary>
		/// File Length
		/// </summary>
		long m_FileLength;
		/// <summary>
		/// Number of bytes per line
		/// </summary>
		int m_LineLength;

		/// <summary> 
		/// A collection of <see cref="TextPoint"/> objects 
		/// </summary>
		Collection<TextPoint> m_TextPoints = new Collection<TextPoint>();

		Collection<LaserPoint> m_LaserPoints;

		/// <summary>
		/// At file reading, read the laser points directly
		/// </summary>
		bool m_ReadDirectToLaserData = true;
		/// <summary>
		/// Polled with a zero timeout after each point; when set, the loops stop and acknowledge by
		/// setting m_EventStopped.
		/// </summary>
		ManualResetEvent m_EventStop;
		ManualResetEvent m_EventStopped;
		/// <summary>
		/// Read and Write call Invoke on this form and poll the events, so they need the
		/// three-argument constructor; the parameterless one leaves these fields null.
		/// </summary>
		frmMain m_form;



		#endregion FIELDS


		public TextFile()
			{
	
			}

		public TextFile(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form)
			{
			m_EventStop = eventStop;
			m_EventStopped = eventStopped;
			m_form = form;
			}

		#region PROPERTIES
		public Collection<TextPoint> TextPoints
			{
			get { return m_TextPoints; }
			set { m_TextPoints = value; }
			}

		public string[] ColumnNames
			{
			get { return m_ColumnNames; }
			set { m_ColumnNames = value; }
			}

		public string FilePath
			{
			get { return m_Filepath; }
			set { m_Filepath = value; }
			}

		public long FileLength
			{
			get { return m_FileLength; }
			set { m_FileLength = value; }
			}
		#endregion PROPERTIES
		#region EXTERNAL_ACTIONS
		/// <summary>
		/// Reads the text file directly into LaserData.
		/// </summary>
		public void ReadInFileToLaserData(string fileName,
			ref Collection<LaserPoint> laserPoints, ref bool isExtendedWithLAS, ref int[] numberOfClassifications, ref int numberOfFirstReturns, ref int numberOfLastReturns)
			{
			// Sets the flag so ReadPoints adds straight to laserPoints and the ref counters rather
			// than to m_TextPoints.
			m_ReadDirectToLaserData = true;
			Read(fileName,
				ref laserPoints, ref isExtendedWithLAS, ref numberOfClassifications, ref numberOfFirstReturns, ref numberOfLastReturns);
			}

		/// <summary>
		/// Reads the text into <see cref="LaserData"/>.
		/// </summary>
		public void Read(string fileName,
			ref Collection<LaserPoint> laserPoints, ref bool isExtendedWithLAS, ref int[] numberOfClassifications, ref int numberOfFirstReturns, ref int numberOfLastReturns)
			{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			string str = GeneralClient.GetLedText(GeneralClient.Application, "TextFile", "Read_Read", GeneralClient.UserLanguage);
			m_form.Invoke(m_form.m_DelegateAddString, str);

			// File length in bytes is the denominator of the read progress percentage.
			m_FileLength = new System.IO.FileInfo(fileName).Length;
			m_LineLength = 29;
			try	
				{
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(fileName))
					ReadPoints(streamReader, ref laserPoints, ref isExtendedWithLAS, ref numberOfClassifications, ref numberOfFirstReturns, ref numberOfLastReturns);
				}
			catch (Exception Ax)
				{
				// A read error shows a message box and is not rethrown, so the ready and
				// thread-finished messages below are still posted.
				CommonFunctions.ShowMessageBox_Error("Invalid texfile format", GeneralClient.Application + "-" + MethodBase.GetCurrentMethod().Name);
				}
			finally
				{ }

			// This reports the count of the list the points were read into.
			str = GeneralClient.GetLedText(GeneralClient.Application, "TextFile", "Read_Ready", GeneralClient.UserLanguage) + (m_ReadDirectToLaserData ? laserPoints.Count : m_TextPoints.Count);
			m_form.Invoke(m_form.m_DelegateAddString, str);
			
			// Posted after the stop path too, so the form always learns that the worker ended.
			m_form.Invoke(m_form.m_DelegateThreadFinished, null);
			}
	
		/// <summary>
		/// Reads the points of the stream into the laser points or the text points.
		/// </summary>
		public void ReadPoints(System.IO.StreamReader stream, ref Collection<LaserPoint> laserPoints, ref bool isExtendedWithLAS, ref int[] numberOfClassifications, ref int numberOfFirstReturns, ref int numberOfLastReturns)
			{
			int count = 0;
			long fileSizeFromLines = 0;
			long percent = 0;

			m_TextPoints.Clear();
			string line;
			while ((line = stream.ReadLine()) != null)
				{
				// Blank lines are skipped before parsing and are not counted.
				if (line == "") continue;

				// A line that fails to parse gives no point and is skipped.
				TextPoint tlp = parseTextPoint(line, ref isExtendedWithLAS);
				if (tlp == null) continue;


				if (m_ReadDirectToLaserData)
					{
					laserPoints.Add(new LaserPoint(tlp.X, tlp.Y, tlp.Z, tlp.Intensity, tlp.Returnnumber, tlp.NumberOfReturns, tlp.PointClass));
					// PointClass indexes the caller's array directly, so each class read must be
					// within its bounds; otherwise the exception ends reading through Read's
					// catch.
					numberOfClassifications[tlp.PointClass] += 1;
					if (tlp.Returnnumber == 1)
						numberOfFirstReturns += 1;

					// A single-return point (1 of 1) counts as both a first and a last return.
					if (tlp.Returnnumber == tlp.NumberOfReturns)
						numberOfLastReturns += 1;

					}
				else					
					m_TextPoints.Add(tlp);

				count++;
				// Progress counts characters without line breaks, so it runs slightly behind the
				// bytes read. Example: 10000 lines of 30 characters in a 1,000,000-byte file gives
				// 100 * 300000 / 1000000 = 30%.
				fileSizeFromLines += line.Length;
				if (count % 10000 == 0)
					{
					percent = (100 * fileSizeFromLines) / m_FileLength;
					string str = GeneralClient.GetLedText(GeneralClient.Application, "TextFile", "Read_Point", GeneralClient.UserLanguage) + percent.ToString() + "%";
					m_form.Invoke(m_form.m_DelegateAddString, str);
					// The short sleep after each progress message yields the thread now and then
					// during long reads.
					System.Threading.Thread.Sleep(1);
					}


				//kolla om vi skall stoppa proceduren
				if (m_EventStop.WaitOne(0, true))
					{
					// On stop, both lists are emptied so no partial result is kept; Read then
					// reports a count of zero.
					laserPoints.Clear();
					m_TextPoints.Clear();
					
					m_EventStopped.Set();
					return;
					}
				}
			stream.Close();
			}
		#endregion EXTERNAL_ACTIONS

		#region EXTERNAL_ACTIONS_WRITE
		/// <summary>
		/// Writes the <see cref="LaserData"/> to a text file.
		/// </summary>
		public void WriteOutFile(string filename, Collection<LaserPoint> laserpoints)
		{
			// Write and WritePoints read m_LaserPoints, so this must be called, or the field
			// otherwise set, before them.
			m_LaserPoints = laserpoints;
			Write(filename);
		}
		/// <summary>
		/// Writes the <see cref="LaserData"/> to a text file.
		/// </summary>
		public void Write(string fileName)
			{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			string Str = GeneralClient.GetLedText(GeneralClient.Application, "TextFile", "Write_Write", GeneralClient.UserLanguage);
			m_form.Invoke(m_form.m_DelegateAddString, Str);

			WritePoints(fileName);
			// Reports the size of the whole list handed in, whether or not a stop cut writing
			// short.
			Str = GeneralClient.GetLedText(GeneralClient.Application, "TextFile", "Write_Ready", GeneralClient.UserLanguage) + m_LaserPoints.Count;
			m_form.Invoke(m_form.m_DelegateAddString, Str);
			m_form.Invoke(m_form.m_DelegateThreadFinished, null);
			}

		public void WritePoints(string fileName)
			{
			try	
				{
				using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileName))
					WritePoints(streamWriter);
				}
			catch (Exception Ax)
				{
				// Goes on to the worker's error message, so Write posts no ready message.
				throw new ApplicationException("Error when try to write to textfile", Ax);
				}
			finally
				{ }
			}

		public void WritePoints(System.IO.StreamWriter stream)
			{
			int count = 0;
			int total = m_LaserPoints.Count;
			int percent = 0;

			
			foreach (LaserPoint laserLaserPoint in m_LaserPoints)
				{
				string line = parseLaserPoint(laserLaserPoint);
				stream.WriteLine(line);

				count++;

				// Progress is posted every 10000 points, so total is at least 10000 whenever the
				// division runs.
				if (count % 10000 == 0)
					{
					percent = (100 * count) / total;
					string str = GeneralClient.GetLedText(GeneralClient.Application, "TextFile", "Write_Point", GeneralClient.UserLanguage) + percent.ToString() + "%";
					m_form.Invoke(m_form.m_DelegateAddString, str);
					System.Threading.Thread.Sleep(1);
					}


				//kolla om vi skall stoppa proceduren
				if (m_EventStop.WaitOne(0, true))
					{
					// On stop, lines already written stay in the file; the using block in the
					// caller disposes the writer.
					m_EventStopped.Set();
					return;
					}
				}
			stream.Close();
			}
		#endregion EXTERNAL_ACTIONS_WRITE


		#region INTERNAL_ACTIONS
		/// <summary>
		/// Parses a text line into a <see cref="TextPoint"/>
		/// </summary>
		TextPoint parseTextPoint(string line, ref bool isExtendedWithLAS)
			{

			TextPoint textlaserPoint = new TextPoint();
			try
				{
				char delimiter = ' ';



				// Splits on single spaces, so two spaces in a row give an empty item, which fails
				// to parse and rejects the line.
				string[] textPointItems = line.Split(delimiter);

				// Commas become dots before parsing with the invariant culture, so both "200,25"
				// and "200.25" read as 200.25.
				textlaserPoint.X = double.Parse(textPointItems[0].Replace(",", "."), CultureInfo.InvariantCulture);
				textlaserPoint.Y = double.Parse(textPointItems[1].Replace(",", "."), CultureInfo.InvariantCulture);
				textlaserPoint.Z = double.Parse(textPointItems[2].Replace(",", "."), CultureInfo.InvariantCulture);
				// More than three items means the extended format; items 3 to 6 must then all
				// exist, or the index error sends the line to the catch.
				if (textPointItems.Length > 3)
					{
					textlaserPoint.Intensity = int.Parse(textPointItems[3]);
					textlaserPoint.Returnnumber = int.Parse(textPointItems[4]);
					textlaserPoint.NumberOfReturns = int.Parse(textPointItems[5]);
					textlaserPoint.PointClass = int.Parse(textPointItems[6]);
					// Once set by any line, this stays true; nothing here resets it.
					isExtendedWithLAS = true;
					}
				else
					{
					// Plain XYZ lines get defaults: intensity 0, return 1 of 1 and class 2.
					textlaserPoint.Intensity = 0;
					textlaserPoint.Returnnumber = 1;
					textlaserPoint.NumberOfReturns = 1;
					textlaserPoint.PointClass = 2; // ground
					}

				return textlaserPoint;
				}
			catch (Exception Ax)
				{
				// A message box is shown for each bad line, and null makes ReadPoints skip it.
				CommonFunctions.ShowMessageBox_Error("Error when parsing textfile", GeneralClient.Application + "-" + MethodBase.GetCurrentMethod().Name);
				return null;
				}
			}

		string parseLaserPoint(LaserPoint laserPoint)
			{
			string strLine;
			char delimiter = ' ';

			

			// The format "0.000" keeps three decimals, so 1234.5 becomes "1234.500"; the current
			// culture may give a comma as separator.
			strLine = laserPoint.X.ToString("0.000") + delimiter;
			strLine += laserPoint.Y.ToString("0.000") + delimiter;
			strLine += laserPoint.Z.ToString("0.000") + delimiter;

			strLine += laserPoint.Intensity.ToString() + delimiter;
			strLine += laserPoint.ReturnNumber.ToString() + delimiter;
			strLine += laserPoint.NumberOfReturns.ToString() + delimiter;
			// Seven fields are written, so a file from this method reads back in the extended
			// format.
			strLine += laserPoint.ClassificationPointClass.ToString();

			// Turns any culture comma into a dot, giving the form that parseTextPoint reads in any
			// culture.
			strLine = strLine.Replace(',', '.');

			return strLine;
			}

		#endregion INTERNAL_ACTIONS
		}
	}
