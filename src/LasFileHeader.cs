/*
 * Holds the fields of a LAS file header and fills them in two steps. The constructor runs
 * Initialize, which sets the signature, the version, the software name, the creation day and year
 * from the local clock, and the header size and point data offset. SetHeaderInfo then takes a
 * collection of format-1 point records and derives from it the bounds, the X/Y offsets, the scale
 * factors, the format ID, the record length, the point count and the per-return counts. Inside
 * SetHeaderInfo the bounds must be set before the offsets, because the offsets are computed from
 * MinX and MinY.
 */
using System.Collections.ObjectModel;
using System;
using System.Text;


namespace LaserScanning
{
	public class LASFileHeader // header skal ligge på starten
	{
		public LASFileHeader() {
			Initialize();
		}

		/// <summary>
		/// The setter replaces the array without checking its length. Initialize later sizes the
		/// signature to whatever length is currently stored.
		/// </summary>
		public sbyte[] FileSignature
		{
			get { return fileSignature; }
			set { fileSignature = value; }
		}

		public ushort FileSourceID
		{
			get {  return fileSourceID; }
			set {fileSourceID = value; }
		}

		public ushort GlobalEncoding
		{
			get { return globalEncoding; }
			set { globalEncoding = value; }
		}

		public uint ProjectID1
		{
			get { return GUID1; }
			set { GUID1 = value; }
		}

		public ushort ProjectID2
		{
			get { return GUID2; }
			set { GUID2 = value; }
		}

		public ushort ProjectID3
		{
			get { return GUID3; }
			set { GUID3 = value; }
		}

		public byte[] ProjectID4
		{
			get { return GUID4; }
			set { GUID4 = value; }
		}

		public byte VersionMajor
		{
			get { return versionMajor; }
			set { versionMajor = value; }
		}

		public byte VersionMinior
		{
			get { return versionMinior; }
			set { versionMinior = value; }
		}

		public sbyte[] SystemIdentifier
		{
			get { return systemIdentifier; }
			set { systemIdentifier = value; }
		}

		public sbyte[] GeneratingSoftware
		{
			get { return generatingSoftware; }
			set { generatingSoftware = value; }
		}

		public ushort FileCreationDayOfYear
		{
			get { return fileCreationDoY; }
			set { fileCreationDoY = value; }
		}

		public ushort FileCreationYear
		{
			get { return fileCreationY; }
			set { fileCreationY = value; }
		}

		public ushort HeaderSize
		{
			get { return headerSize; }
			set { headerSize = value; }
		}

		public uint OffsetToPointData
		{
			get { return offsetToPointData; }
			set { offsetToPointData = value; }
		}

		public uint NumberOfVariableLengthRecords
		{
			get { return numberOfVariableLengthRecords; }
			set { numberOfVariableLengthRecords = value; }
		}

		public byte PointDataFormatID
		{
			get { return pointDataFormatID; }
			set { pointDataFormatID = value; }
		}

		public ushort PointDataRecordLength
		{
			get { return pointDataRecordLength; }
			set { pointDataRecordLength = value; }
		}

		public uint NumberOfPointRecords
		{
			get { return numberOfPointRecords; }
			set { numberOfPointRecords = value; }
		}

		/// <summary>
		/// Holds five slots: slot i counts the points whose return number is i+1.
		/// </summary>
		public uint[] NumberOfPointsByReturn
		{
			get { return numberOfPointsByReturn; }
			set { numberOfPointsByReturn = value; }
		}

		public double XScaleFactor
		{
			get { return xScaleFactor; }
			set { xScaleFactor = value; }
		}

		public double YScaleFactor
		{
			get { return yScaleFactor; }
			set { yScaleFactor = value; }
		}

		public double ZScaleFactor
		{
			get { return zScaleFactor; }
			set { zScaleFactor = value; }
		}

		public double XOffset
		{
			get { return xOffset; }
			set { xOffset = value; }
		}

		public double YOffset
		{
			get { return yOffset; }
			set { yOffset = value; }
		}

		public double ZOffset
		{
			get { return zOffset; }
			set { zOffset = value; }
		}

		public double MaxX
		{
			get { return maxX; }
			set { maxX = value; }
		}

		public double MaxY
		{
			get { return maxY; }
			set { maxY = value; }
		}

		public double MaxZ
		{
			get { return maxZ; }
			set { maxZ = value; }
		}

		public double MinX
		{
			get { return minX; }
			set { minX = value; }
		}

		public double MinY
		{
			get { return minY; }
			set { minY = value; }
		}

		public double MinZ
		{
			get { return minZ; }
			set { minZ = value; }
		}

		/// <summary>
		/// Two bytes that stay zero unless a caller replaces them.
		/// </summary>
		public byte[] Rest
		{
			get { return rest; }
			set { rest = value; }
		}

		// Sets some fast values, before we have an good connection between GS and data
		public void Initialize()
		{
			// Field initializers run before the constructor body, so FileSignature and
			// GeneratingSoftware are already 4- and 32-byte arrays here. Their lengths pad the
			// strings with zero bytes.
			FileSignature = String2SByte(EXPECTED_FILE_SIGNATUR, FileSignature.Length);
			FileSourceID = 0;
			GlobalEncoding = 0;
			ProjectID1 = 0;
			ProjectID2 = 0;
			ProjectID3 = 0;
			VersionMajor = VERSION_MAJOR;
			VersionMinior = VERSION_MINIOR;
			GeneratingSoftware = String2SByte(SOFTWARE_NAME, GeneratingSoftware.Length);
			// DayOfYear is 1 to 366, so the ushort conversion cannot overflow. Both values come
			// from the local clock at construction time.
			FileCreationDayOfYear = Convert.ToUInt16(DateTime.Now.DayOfYear);
			FileCreationYear = Convert.ToUInt16(DateTime.Now.Year);
			HeaderSize = HEADER_SIZE;
			OffsetToPointData = OFFSET_TO_POINT_DATA;
			NumberOfVariableLengthRecords = 0;
		}

		public void SetHeaderInfo(Collection<LASPointDataRecordFormat1> records)
		{
			if (records == null) return; // Headeren skal sikkert oprettes selvom der ikke er nogle punkter, hvis der oprettes en fil uden punkter!
			// Bounds come first because setHeaderOffset reads MinX and MinY. An empty collection
			// leaves the bounds at their previous values, which start at 0, so the offsets come
			// out as -10000.
			setHeaderMaxMin(records);
			setHeaderOffset();
			setHeaderScaleFactor();
			PointDataFormatID = POINT_DATA_FORMAT_ID;
			// Record length comes from the point class, 28 bytes.
			PointDataRecordLength = LASPointDataRecordFormat1.POINT_DATA_RECORD_LENGTH;
			// Counts every record, including any whose return number falls outside 1 to 5.
			NumberOfPointRecords = Convert.ToUInt32(records.Count);
			setNumberOfReturns(records);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// Reports only the version and the creation date, not the counts or bounds.
			sb.AppendFormat("LASFileHeader: Version Major={0}, Version Minior={1}, File Creation Day={2}, File Creation Year={3}",
				VersionMajor, VersionMinior, FileCreationDayOfYear, FileCreationYear);
			return sb.ToString();
		}

		private void setHeaderMaxMin(Collection<LASPointDataRecordFormat1> records)
		{
			if (records.Count == 0) return;
			// Seeding min and max from the first record avoids sentinel values. The loop checks
			// that record again, which changes nothing.
			double maxX = records[0].Xcoord;
			double minX = maxX;
			double maxY = records[0].Ycoord;
			double minY = maxY;
			double maxZ = records[0].Zcoord;
			double minZ = maxZ;
			foreach (LASPointDataRecordFormat1 r in records)
			{
				if (r.Xcoord < minX) minX = r.Xcoord;
				if (r.Xcoord > maxX) maxX = r.Xcoord;
				if (r.Ycoord < minY) minY = r.Ycoord;
				if (r.Ycoord > maxY) maxY = r.Ycoord;
				if (r.Zcoord < minZ) minZ = r.Zcoord;
				if (r.Zcoord > maxZ) maxZ = r.Zcoord;
			}
			MaxX = maxX;
			MinX = minX;
			MaxY = maxY;
			MinY = minY;
			MaxZ = maxZ;
			MinZ = minZ;
		}

		private void setHeaderOffset()
		{
			// sæt til min-værdi minus værdi på 10-3 el 10-4
			XOffset = Math.Round(MinX - X_OFFSET_FACTOR, 0); 
			YOffset = Math.Round(MinY - Y_OFFSET_FACTOR, 0);
			
		}

		private void setHeaderScaleFactor()
		{
			// A scale of 0.01 means stored integer coordinates count hundredths of a unit.
			XScaleFactor = X_SCALE_FACTOR;
			YScaleFactor = Y_SCALE_FACTOR;
			ZScaleFactor = Z_SCALE_FACTOR;
		}

		private void setNumberOfReturns(Collection<LASPointDataRecordFormat1> records)
		{
			// Counted as int and converted afterwards. Index 0 holds return number 1.
			int[] number = new int[5] { 0, 0, 0, 0, 0 };
			foreach (LASPointDataRecordFormat1 r in records)
			{
				switch (r.ReturnNumber)
				{
					case 1:
						number[0]++;
						break;
					case 2:
						number[1]++;
						break;
					case 3:
						number[2]++;
						break;
					case 4:
						number[3]++;
						break;
					case 5:
						number[4]++;
						break;

					default:
						// Shows one error box per offending record, and the loop then continues.
						// Example: return numbers {1, 1, 2, 7} give [2, 1, 0, 0, 0] and one
						// message box.
						CommonFunctions.ShowMessageBox_Error("Invalid returnnumber", GeneralClient.Application + "-" +
							System.Reflection.MethodBase.GetCurrentMethod().Name );
						break;
				}
			}
			uint[] s = new uint[number.Length];
			for (int i = 0; i < number.Length; i++)
			{
				s[i] = Convert.ToUInt32(number[i]);
			}
			// Assigns a new array, so any array a caller got earlier from NumberOfPointsByReturn
			// is not updated.
			numberOfPointsByReturn = s;
			
		}

		/// <summary>
		///  konvertere string til sbyte
		/// </summary>
		/// <param name="value"></param>
		/// <param name="length">Længden på sbyte arrayet (som string2sbyte returnerer)</param>
		/// <returns></returns>
		private static sbyte[] String2SByte(string value, int length)
		{
			// Positions past the string's end stay 0, so "LASF" fills all four signature bytes
			// exactly.
			sbyte[] sreturn = new sbyte[length];
			char[] c = value.ToCharArray();
			for (int i = 0; i < c.Length; i++)
			{
				// Convert.ToSByte throws OverflowException for a character above 127. A string
				// longer than length throws IndexOutOfRangeException.
				sreturn[i] = Convert.ToSByte(c[i]);
			}
			return sreturn;
		}

		// Fileinfo
		public const string EXPECTED_FILE_SIGNATUR = "LASF";
		/// <summary>
		/// The trailing numbers are running byte totals, each the end offset of its field. The
		/// 4-byte signature ends at 4, and two ushorts bring the total to 8.
		/// </summary>
		private sbyte[] fileSignature = new sbyte[4]; // 4
		private ushort fileSourceID; // 6
		private ushort globalEncoding; // 8
		private uint GUID1; // 12
		private ushort GUID2; // 14
		private ushort GUID3; // 16
		private byte[] GUID4 = new byte[8]; // 24
		private const string SOFTWARE_NAME = "OL-LASER";
		public const byte VERSION_MAJOR = 1;
		public const byte VERSION_MINIOR = 2;
		private byte versionMajor; // 25
		private byte versionMinior; // 26
		private sbyte[] systemIdentifier = new sbyte[32]; // 58
		private sbyte[] generatingSoftware = new sbyte[32]; // 90
		private ushort fileCreationDoY; // 92
		private ushort fileCreationY; // 94
		private ushort headerSize; // 96
		private const ushort HEADER_SIZE = 227;
		private const ushort OFFSET_TO_POINT_DATA = 229; // Header klassens størrelse
		private uint offsetToPointData; // 100
		private uint numberOfVariableLengthRecords; // 104
		private byte pointDataFormatID; // 105
		private const byte POINT_DATA_FORMAT_ID = 1;
		private ushort pointDataRecordLength; // 107
		private uint numberOfPointRecords; // 111
		private uint[] numberOfPointsByReturn = new uint[5]; // 135
		private double xScaleFactor; // 143
		private double yScaleFactor; // 151
		private double zScaleFactor; // 159
		private double xOffset; // 167
		private double yOffset; // 175
		private double zOffset; // 183
		private double maxX; // 191
		private double minX; // 199
		private double maxY; // 207
		private double minY; // 215
		private double maxZ; // 223
		private double minZ; // 231

		/// <summary>
		/// Same scale on all three axes.
		/// </summary>
		private const double X_SCALE_FACTOR = 0.01;
		private const double Y_SCALE_FACTOR = 0.01;
		private const double Z_SCALE_FACTOR = 0.01;

		/// <summary>
		/// Amount subtracted from the minimum X and Y before rounding to get the offsets.
		/// </summary>
		private const double X_OFFSET_FACTOR = 10000;
		private const double Y_OFFSET_FACTOR = 10000;
		private const double Z_OFFSET_FACTOR = 0;

		// Reserved til udvidelser senere som skal skrives dernæst
		private byte[] rest = new byte[2];
		// 233
		// herefter skal variable length records skrives

		// 227 long
		// 229 when points are stored
	}
}
