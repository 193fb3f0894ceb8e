/*
 * Represents one format-1 point record. It keeps the stored integer X/Y/Z and the real coordinates
 * side by side, plus each flag as its own int. The bit helpers unpack a packed byte into numeric
 * fields and pack them back, and they treat bit index 0 as least significant throughout.
 * GetRealCoordinate and GetRecordCoordinate convert between integer and real coordinates with a
 * scale and offset supplied by the caller, such as the header's values.
 */
using System;
using System.Text;

namespace LaserScanning
{
	public class LASPointDataRecordFormat1
	{
		public const byte POINT_DATA_FORMAT_ID = 1;
		/// <summary>
		/// Byte size of one record, used by the header as its PointDataRecordLength.
		/// </summary>
		public const byte POINT_DATA_RECORD_LENGTH = 28;
		public LASPointDataRecordFormat1() { }

		public int X
		{
			get { return m_X; }
			set { m_X = value; }
		}

		public int Y
		{
			get { return m_Y; }
			set { m_Y = value; }
		}

		public int Z
		{
			get { return m_Z; }
			set { m_Z = value; }
		}

		public double Xcoord
		{
			get { return xcoord; }
			set { xcoord = value; }
		}

		public double Ycoord
		{
			get { return ycoord; }
			set { ycoord = value; }
		}

		public double Zcoord
		{
			get { return zcoord; }
			set { zcoord = value; }
		}

		public ushort Intensity
		{
			get { return intensity; }
			set { intensity = value; }
		}

		public int ReturnNumber
		{
			get { return returnNumber; }
			set { returnNumber = value; }
		}

		public int NumberOfReturns
		{
			get { return numberOfReturns; }
			set { numberOfReturns = value; }
		}

		public int ScanDirectionFlag
		{
			get { return scanDirectionFlag; }
			set { scanDirectionFlag = value; }
		}

		public int EdgeOfFlightLine
		{
			get { return edgeOfFlightLine; }
			set { edgeOfFlightLine = value; }
		}

		public int Classification
		{
			get { return classification; }
			set { classification = value; }
		}

		public int Synthetic
		{
			get { return synthetic; }
			set { synthetic = value; }
		}

		public int KeyPoint
		{
			get { return keyPoint; }
			set { keyPoint = value; }
		}

		public int Witheld
		{
			get { return witheld; }
			set { witheld = value; }
		}

		public sbyte ScanAngleRank
		{
			get { return scanAngleRank; }
			set { scanAngleRank = value; }
		}

		public byte UserData
		{
			get { return userData; }
			set { userData = value; }
		}

		public ushort PointSourceID
		{
			get { return pointSourceID; }
			set { pointSourceID = value; }
		}

		public double GPSTime
		{
			get { return gpsTime; }
			set { gpsTime = value; }
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("PointDataRecordFormat1: X={0}, Y={1}, Z={2}, Intensity={3}",
				Xcoord, Ycoord, Zcoord, Intensity);
			return sb.ToString();
		}

		/// <summary>
		/// Fills the array from d = 128 downward into bits[7] to bits[0], so bits[0] is the lowest
		/// bit. Example: b = 5 gives 1 at indices 0 and 2 and 0 elsewhere.
		/// </summary>
		public int[] Byte2BitArray(byte b)
		{
			int[] bits = new int[8];
			int n = 7, d;
			int x = Convert.ToInt32(b);
			for (d = 128; d > 0; d /= 2)
			{
				if (x >= d)
				{
					x %= d;
					bits[n] = 1;
				}
				else
				{
					bits[n] = 0;
				}
				n--;
			}
			return bits;
		}

		/// <summary>
		/// Reads bits start..end as a number whose least significant bit is at start. Example: bits
		/// 3..5 holding 1, 0, 1 give 1 + 4 = 5.
		/// </summary>
		public int BitArray2Number(int[] bitArray, int start, int end)
		{
			int value = 0;
			for (int i = start; i <= end; i++)
			{
				if (bitArray[i] == 1)
					value += Convert.ToInt32(Math.Pow(2, i - start));
			}
			return value;
		}
		/// <summary>
		/// Writes number into bits start..end, testing the highest power first. A number too large
		/// for the width sets every bit in the range: 9 into a 3-bit range leaves 1, 1, 1.
		/// </summary>
		public void Number2BitArray(ref int[] bitArray, int number, int start, int end)
		{
			int index = end - start;
			int x = 0;
			for (int i = index; i >= 0; i--)
			{
				x = Convert.ToInt32(Math.Pow(2, i));
				if (x <= number)
				{
					bitArray[i + start] = 1;
					number -= x;
				}
				else
					bitArray[i + start] = 0;
			}
		}

		/// <summary>
		/// Any length other than 8 throws. The sum of eight bits is at most 255, so the value fits
		/// in one byte.
		/// </summary>
		public byte BitArray2Byte(int[] bitArray)
		{
			if (bitArray.Length != 8)
			{
				throw new System.ArgumentException("Over 8 bits");
			}
			byte[] b;
			int number = BitArray2Number(bitArray, 0, bitArray.Length - 1);

			b = BitConverter.GetBytes(number);
			return b[0];
		}

		/// <summary>
		/// Example: coord 1000005, scale 0.01 and offset -9000 give 10000.05 - 9000 = 1000.05.
		/// </summary>
		public double GetRealCoordinate(int coord, double scale, double offset)
		{
			return coord * scale + offset;
		}

		/// <summary>
		/// Rounds to the nearest step, since (coord - offset) / scale often lands just below a
		/// whole number: 1000.05 with offset -9000 and scale 0.01 gives 1000004.9999..., which
		/// must become 1000005. Results beyond the int range do not fit.
		/// </summary>
		public int GetRecordCoordinate(double coord, double scale, double offset)
		{
			return (int)Math.Round((coord - offset) / scale);
		}

		/// <summary>
		/// The integer and real coordinate fields are independent: setting one does not update the
		/// other.
		/// </summary>
		private int m_X;
		private int m_Y;
		private int m_Z;
		private double xcoord;
		private double ycoord;
		private double zcoord;
		private ushort intensity;
		private byte differentBitNumbers;
		private int returnNumber;
		private int numberOfReturns;
		private int scanDirectionFlag;
		private int edgeOfFlightLine;
		private byte classificationBitField;
		private int classification;
		private int synthetic;
		private int keyPoint;
		private int witheld;
		private sbyte scanAngleRank;
		private byte userData;
		private ushort pointSourceID;
		private double gpsTime;
	}
}
