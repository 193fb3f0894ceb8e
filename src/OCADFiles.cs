using System;
using LaserScanning;

namespace LaserScanning
{
	/// <summary>
	/// Holds one point in three forms: the 4-byte file layout, internal integer units, and
	/// real-world coordinates.
	/// </summary>
	public class OCADCoord
		{
		public int xc;
		public int yc;

		public double Xcoord;
		public double Ycoord;

		double xOffset;
		double yOffset;
		double mapScale;

		public byte [] x = new byte[4];
		public byte [] y = new byte[4];

		public OCADCoord()
			{
			}

		/// <summary>
		/// Automatiskt alla kordinater beräknas
		/// </summary>
		public OCADCoord(byte[] xcoord, byte[] ycoord, double xOffset, double yOffset, double mapScale)
			{
			x = xcoord;
			y = ycoord;

			this.xOffset = xOffset;
			this.yOffset = yOffset;
			this.mapScale = mapScale;

			// The internal value must be decoded before the real-world value can be derived from
			// it.
			calculateOCADInternalCoord();
			calculateRealWorldCoord();
			}
		/// <summary>
		/// Automatiskt alla kordinater beräknas
		/// </summary>
		public OCADCoord(int xcoord, int ycoord, double xOffset, double yOffset, double mapScale)
			{
			xc = xcoord;
			yc = ycoord;

			this.xOffset = xOffset;
			this.yOffset = yOffset;
			this.mapScale = mapScale;

			calculateOCADInternalByteCoord();
			calculateRealWorldCoord();
			}

		public OCADCoord(double xcoord, double ycoord, double xOffset, double yOffset, double mapScale)
			{
			Xcoord = xcoord;
			Ycoord = ycoord;

			this.xOffset = xOffset;
			this.yOffset = yOffset;
			this.mapScale = mapScale;

			// Real-world to internal units: (X - offset) * 100000 / scale. For example, X = 1010
			// with offset 1000 and scale 10000 gives 1000.
			xc = Convert.ToInt32(( (Xcoord - xOffset) * 100000.0) / mapScale);
			yc = Convert.ToInt32(((Ycoord - yOffset) * 100000.0) / mapScale);
			
			calculateOCADInternalByteCoord();
			}

		/// <summary>
		/// Packs the low 24 bits of the value into bytes 1 to 3, little-endian, with byte 0 zero.
		/// Values outside ±2^23 lose their high bits.
		/// </summary>
		public void calculateOCADInternalByteCoord()
			{
			x[0] = (byte)0;
			x[1] = (byte)(xc);
			x[2] = (byte)(xc >> 8);
			x[3] = (byte)(xc >> 16);

			y[0] = (byte)0;
			y[1] = (byte)(yc);
			y[2] = (byte)(yc >> 8);
			y[3] = (byte)(yc >> 16);
			}

		/// <summary>
		/// Reverses the byte packing. Bytes 1 to 3 become a 24-bit value, and the sign is extended
		/// from bit 23 by filling the top byte with 255 when it is set.
		/// </summary>
		public void calculateOCADInternalCoord()
			{
			byte[] tempByteX = new byte[4];
			tempByteX[0] = x[1];
			tempByteX[1] = x[2];
			tempByteX[2] = x[3];
			if (tempByteX[2] >= 128)
				{
				tempByteX[3] = 255;
				}
			else
				{
				tempByteX[3] = 0;
				}

			byte[] tempByteY = new byte[4];
			tempByteY[0] = y[1];
			tempByteY[1] = y[2];
			tempByteY[2] = y[3];
			if (tempByteY[2] >= 128)
				{
				tempByteY[3] = 255;
				}
			else
				{
				tempByteY[3] = 0;
				}

			// BitConverter reads in machine byte order, which matches the little-endian layout on
			// x86 Windows.
			xc = BitConverter.ToInt32(tempByteX, 0);
			yc = BitConverter.ToInt32(tempByteY, 0);
			}

		/// <summary>
		/// Inverse of the conversion in the double constructor: internal value * scale / 100000 +
		/// offset. For example, 1000 at scale 10000 with offset 1000 gives 1010.
		/// </summary>
		public void calculateRealWorldCoord()
			{
			Xcoord = ((double)xc) * mapScale / 100000.0 +xOffset;
			Ycoord = ((double)yc) * mapScale / 100000.0 +yOffset;
			}
		}
	
	/// <summary>
	/// Description of the OCADFileHeader
	/// </summary>
	public class OCADFileHeader
		{
		public const short OCAD_MARK = 0xCAD; //3245 = 0xCAD;
		//Offset 10 = 0xA
		public short OCADMark;
		public byte	FileType; // 0=Normal; 1=GPSProject; 2=Template; 3= Course Setting File
		public byte FileStatus;
		public short Version;
		public byte Subversion;
		public byte SubSubversion;
		public int FirstSymbolIndexBlk;
		public int ObjectIndexBlk; //Index of first object data block; 
		//Offset 28 = 0x1C
		public int SetupPos;
		public int SetupSize;
		//Offset 36 = 0x24
		public int InfoPos;
		public int InfoSize;
		//Offset 44 = 0x2C
		public int StringIndexBlk;
		public int FileNamePos; //Position of filename as saved user
		public int FileNameSize;
		public int FileLicenseNumber; //Own LicenseNumber

		/// <summary>
		/// Courses Setting Projects does not hold map and symbol data (Course or field overlay data is used instead). 
		/// The version number defining the first version of this format has not been identified yet. 
		/// All Versions before indicate normal .ocd files. 
		/// </summary>
		public bool IsCourseSettingProject()
			{
			if (Version == 6) return false;
			else if (Version == 7) return false;
			else if (Version == 8 && FileType == 3) return true;
			else if (Version == 9 && FileType == 1) return true;
			else if (Version == 10 && FileType == 1) return true;
			else return false;
			}

		}
		
	/// <summary>
	/// Description of SymbolHeader678.
	/// </summary>
	public class OCADSymbolHeader678
		{
		public short nColors;
		public short nColorSep;
		public short CyanFreq;
		public short CyanAng;
		public short MagentaFreq;
		public short MagentaAng;
		public short YellowFreq;
		public short YellowAng;
		public short BlackFreq;
		public short BlackAng;
		public OCADColorInfo678 [] aColorInfo = new OCADColorInfo678 [256];
		public OCADColorSep678 [] aColorSep = new OCADColorSep678 [32];
		}
	
	/// <summary>
	/// Description of ColorInfo678.
	/// </summary>
	public class OCADColorInfo678
		{

		}
	
	/// <summary>
	/// Description of ColorSep678.
	/// </summary>
	public class OCADColorSep678
		{

		}

	/// <summary>
	/// Description of ##OcadSymbolBlock
	/// </summary>
	public class OCADSymbolBlock
		{
		public int NextSymBlock;
		public int [] FilePos = new int[256];
		}

	/// <summary>
	/// Description of ##OcadSymbol678
	/// </summary>
	public class OCADSymbol678
		{
		public short Size;
		public short SymNum;
		public short Otp;
		public byte SymTp;
		public byte Flagg;
		public short Extent;
		}
	
	/// <summary>
	/// Description of ##OcadSymbol
	/// </summary>
	public class OCADSymbol
		{
		public int Size;
		public int SymNum;
		public byte Otp;
		public byte Flags;
		public byte Selected;
		public byte Status;
		public byte DrawingTool;
		public byte CsMode;
		public byte CsObjType;
		public byte CsCdFlags;
		public int Extent;
		public int FilePos;
		public short Group;
		public short nColors;
		public short [] Colors = new short[14];
		}

	/// <summary>
	/// Blocks of structures predefined, the FileParameter II-IX
	/// </summary>
	public class OCADParameterStringBlock
		{
		public const int MAXIMUM_NUMBER_INDEX = 256;

		public int NextParameterIndexBlock; //Position of next parameter block

		/// <summary>
		/// List of OcadParameterIndex
		/// </summary>
		public System.Collections.Generic.List<OCADParameterIndex> ParameterIndexBlockList = new System.Collections.Generic.List<OCADParameterIndex>();

		/// <summary>
		/// Fills the list with empty parameter indexes
		/// </summary>
		public OCADParameterStringBlock()
			{
			// Pre-fills all 256 slots so entries can be assigned by index without adding.
			for (int ii = 0; ii < MAXIMUM_NUMBER_INDEX; ii++)
				{
				ParameterIndexBlockList.Add(new OCADParameterIndex());
				}
			}
		}
	/// <summary>
	/// Positions of parameter in file
	/// </summary>
	public class OCADParameterIndex
		{
		public int Pos;
		public int Len;
		public int RecType;
		public int ObjIndex;
		}
	
	/// <summary>
	/// Class for one standardised parameter
	/// </summary>
	public class OCADParameter
		{
		public int RecType;
		public string ParameterString;
		}

	public class OCADColorParameter
		{
		public string name;
		public string n;
		public string c;
		public string m;
		public string y;
		public string k;
		public string o;
		public string t;
		public string s;
		public string p;

		public OCADColorParameter(OCADParameter ocadParameter)
			{

			string tempString = ocadParameter.ParameterString;
			// Drops the last character unconditionally, then cuts at the first NUL. An empty
			// string throws here.
			tempString = tempString.Substring(0, tempString.Length - 1);
			int index = tempString.IndexOf('\0');
			if (index != -1)
				tempString = tempString.Substring(0, tempString.IndexOf('\0'));

			string[] parameters = tempString.Split(new string[] { "\t" }, StringSplitOptions.None);
			// The first tab-separated field is taken as the name and is also run through the key
			// switch below.
			name = parameters[0];
			foreach (string ss in parameters)
				{
				if (ss != "")
					{
					// Each field is keyed by its first character. A later field with the same key
					// overwrites an earlier one, and the stored value keeps the key letter.
					switch (ss.Substring(0, 1))
						{
						case "n":
							n = ss;
							break;
						case "c":
							c = ss;
							break;
						case "m":
							m = ss;
							break;
						case "y":
							y = ss;
							break;
						case "k":
							k = ss;
							break;
						case "o":
							o = ss;
							break;
						case "t":
							t = ss;
							break;
						case "s":
							s = ss;
							break;
						case "p":
							p = ss;
							break;

						}
					}
				}
			}
		}


	public class OCADScaleParameter
		{
		public string a;
		public string b;
		public string c;
		public string d;
		public string g;
		public string i;
		public string m;
		public string r;
		public string x;
		public string y;


		public OCADScaleParameter(OCADParameter ocadParameter)
			{

			string tempString = ocadParameter.ParameterString;
			// Same trimming as for color parameters: the last character is dropped, then the text
			// is cut at the first NUL.
			tempString = tempString.Substring(0, tempString.Length - 1);
			int index = tempString.IndexOf('\0');
			if (index != -1)
				tempString = tempString.Substring(0, tempString.IndexOf('\0'));

			string[] parameters = tempString.Split(new string[] { "\t" }, StringSplitOptions.None);
			foreach (string ss in parameters)
				{
				if (ss != "")
					{
					// Fields are keyed by their first letter and keep that letter. Unknown letters
					// are ignored.
					switch (ss.Substring(0, 1))
						{
						case "a":
							a = ss;
							break;
						case "b":
							b = ss;
							break;
						case "c":
							c = ss;
							break;
						case "d":
							d = ss;
							break;
						case "g":
							g = ss;
							break;
						case "i":
							i = ss;
							break;
						case "m":
							m = ss;
							break;
						case "r":
							r = ss;
							break;
						case "x":
							x = ss;
							break;
						case "y":
							y = ss;
							break;
						}
					}
				}
			}
		}
	/// <summary>
	/// Description of ObjectIndexBlock
	/// </summary>
	public class OCADObjectIndexBlock
		{
		public const int MAXIMUM_NUMBER_INDEX = 256;
		public int NextObjectIndexBlock; //Position of next objekt index block
		
		/// <summary>
		/// List of Ocad index
		/// </summary>
		public System.Collections.Generic.List<OCADObjectIndex> ObjectIndexList = new System.Collections.Generic.List<OCADObjectIndex>();
		}
	
	/// <summary>
	/// Description of ObjectIndex
	/// </summary>
	public class OCADObjectIndex
		{
		public OCADCoord LowerLeft;
		public OCADCoord UpperRight;
		public int Pos;
		public int Len; //Length of objekt in file
		public int Sym; //Symbol Number
		public byte ObjType;
		public byte EncryptedMode;
		public byte Status;
		public byte ViewType;
		public short Color;
		public short Res1;
		public short ImpLayer;
		public short Res2;
		}
	
	/// <summary>
	/// Description of Object
	/// </summary>
	public class OCADObject
		{
		public int Sym; //Symbol number
		public byte Otp; //Object Type; 1=Point, 2=Line, 3=Area, 4= Unform text, 5 = Formated text, 6 = Rectangle (OCAD 7), 7 = Template (OCAD 8, 9 which is moved from poly) 98/99= ?
		public byte Res0;
		public short Ang; //Angle*10; in tenths of a degree
		public int nItem; //Number of coordinates; For Ellipse objects: first part of ellipse data
		public short nText; //length of text in characters
		public short Res1; //Line: 511 << 7 Area: 511 << 7 & 128
		public int Col; //Color index
		public short LineWidth; //Linewidth
		public short DiamFlags; //Object flags, diameter, number of construction control points
		public double Res2; //For Ellipse objects: second part of ellipse data
		public byte Mark; //Central symbol
		public byte Res3; //Kerning; Text look for the object
		public short Res4; //Multiframe
		public int Height; //Text haight
		public OCADCoord[] Poly;

		public OCADObject()
			{

			}

		/// <summary>
		/// This constructor ignores all its arguments and leaves every field at its default.
		/// </summary>
		public OCADObject(int sym, byte Otp, byte res0, short ang, int nitem, short ntext, short res1, int col, short linewidth, short diamflags
										, double res2, byte mark, byte res3, short res4, int height, OCADCoord [] poly)
			{

			}
		}
	
	/// <summary>
	/// Description of ObjectIndexBlock678.
	/// </summary>
	public class OCADObjectIndexBlock678
		{
		public int NextObjectIndexBlock;
		/// <summary>
		/// List of Ocad index
		/// </summary>
		public System.Collections.Generic.List<OCADObjectIndex678> ObjectIndexList = new System.Collections.Generic.List<OCADObjectIndex678>();
		}
	
	/// <summary>
	/// Description of OCADObjectIndex678
	/// </summary>
	public class OCADObjectIndex678
		{
		public OCADCoord LowerLeft;
		public OCADCoord UpperRight;
		public int Pos;
		public ushort Len;
		public short Sym;
		}

	/// <summary>
	/// Description of OCADObject67
	/// </summary>
	public class OCADObject67
		{
		public short Sym; //Symbol number
		public byte Otp;
		public byte UniCode;
		public short nItem; //Number of coordinates;
		public short nText; //Lenght of text
		public short Ang; //Angle
		public short Res1;
		public int ResHeight;
		public OCADCoord[] Poly;
		public char[] ReasId = new char[16];
		}

	/// <summary>
	/// Description of OCADObject8
	/// </summary>
	public class OCADObject8 {
		public short Sym; //Symbol number
		public byte Otp;
		public byte UniCode;
		public short nItem; //Number of coordinates;
		public short nText; //Lenght of text
		public short Ang; //Angle
		public short Res1;
		public int ResHeight;
		public OCADCoord[] Poly;
		public char[] ReasId = new char[16];
	}
	
	/// <summary>
	/// Description of OCADSetup
	/// </summary>
	public class OCADSetup
		{
		public double rGridDist;
		public short WorkMode;
        public short LineMode;
        public short EditMode;
        public short ActSym;
        public double MapScale;
        public double RealWorldOfsX;
        public double RealWorldOfsY;
        public double RealWorldAngle;
        public double RealWorldGrid;
        public double GpsAngle;
        public int nGpsAdjust;
        public double DraftScaleX;
        public double DraftScaleY;
        public OCADCoord TempOffset;
        public short TemplateEnabled;
        public short TempResol;
        public double rTempAng;
        public OCADCoord Reserved1;
        public double Reserved2;
        public OCADCoord PrLowerLeft;
        public OCADCoord PrUpperRight;
        public short PrGrid;
        public short PrGridColor;
        public short PrOverlapX;
        public short PrOverlapY;
        public double PrintScale;
        public short PrIntensity;
        public short PrLineWidth;
        public short PrReserved;
        public short PrStdFonts;
        public short PrReserved2;
        public short PrReserved3;
        public OCADCoord PartialLowerLeft;
        public OCADCoord PartialUpperRight;
        public double Zoom;
        public int nZoomHist;
        public short RealWorldCord;
        public short HatchAreas;
        public short DimTemp;
        public short HideTemp;
        public short TempMode;
        public short TempColor;
        public byte [] Offset = new byte[8];
        public OCADGPSAdjPoint[] aGpsAdjust = new OCADGPSAdjPoint[12];
        public char[] TemplateFileName = new char[256];
        public OCADZoomRec[] ZoomHist = new OCADZoomRec[9];
        public char[] FileName = new char[256];
		}
	
	/// <summary>
	/// Description of OCADGPSAdjPoint
	/// </summary>
	public class OCADGPSAdjPoint
		{
		public OCADCoord lpMap;
		public double Lat;
		public double Long;
		public char[] Name = new char[16];
		}

	/// <summary>
	/// Description of OCADZoomRec
	/// </summary>
	public class OCADZoomRec
		{
		public double Zoom;
		public OCADCoord Offset;
		}
}
