/*
 * Parses a binary map file into in-memory collections: the header, the symbol index chain, the
 * parameter strings or setup, and the object index chain. It can also append elevation curves to a
 * file as new objects with their own index blocks. Read opens the file and records its name and
 * length, and ReadOCADFile reads the header first and picks the version 9/10 or 6-8 layout from
 * it. The write methods rely on that header, the recorded length and, for 9/10, the scale
 * parameter from record type 1039. Every index chain is followed by file position until a zero
 * next pointer, and a set of visited positions rejects loops. New index blocks go at the old end
 * of file with the objects straight after them, and the last existing block (or the header) is
 * relinked to them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace LaserScanning
{
    /// <summary>
    /// Holds the parsed state of one file: the header and separate symbol and object collections
    /// for the 9/10 and 6-8 layouts, plus the form that receives progress text and the finished
    /// signal.
    /// </summary>
    public class OCADfile
    {
        /// <summary>
        /// Relative path, joined with GeneralClient.TargetDir in WriteCurves678, of the template
        /// file that is copied to each new version 6/7 output file.
        /// </summary>
        public const string OCAD_DIR_PATH = "Etc\\OCAD\\";
        public const string OCAD_FILE_NAME = "OL_Laser_Default_ver6.ocd";
        #region PrivateMembers

        private ManualResetEvent m_EventStop;
        private ManualResetEvent m_EventStopped;
        /// <summary>
        /// Every progress message and the end-of-work signal go through Invoke on this form, which
        /// runs the delegate on the form's own thread.
        /// </summary>
        private frmMain m_form;
        /// <summary>
        /// Set by Read and by WriteCurves678; WriteLaserElevationCurves910 refuses to run while it
        /// is still empty.
        /// </summary>
        private string m_FileName = "";
        /// <summary>
        /// Length of the file at Read time. The writers use it as the offset where new index blocks
        /// start and as the limit when walking the existing chain.
        /// </summary>
        private long m_OrgFileLength;

        private byte[] m_InFile;

        /// <summary>
        /// Filled by ReadOCADFileHeader. Version selects the layout branch in nearly every method,
        /// and ObjectIndexBlk and SetupPos steer the writers.
        /// </summary>
        private OCADFileHeader m_FileHeader = new OCADFileHeader();
        /// <summary>
        /// Built from record type 1039 after the parameters are read. Its x, y and m strings are
        /// parsed to numbers for every 9/10 coordinate conversion.
        /// </summary>
        private OCADScaleParameter m_ScaleParameter;
        private OCADColorParameter m_ColorParameter;
        /// <summary>
        /// Symbols of version 9/10 files; m_Symbols678 holds the 6-8 ones. Nothing clears these
        /// collections, so reading a second file into the same instance adds to them.
        /// </summary>
        private System.Collections.ObjectModel.Collection<OCADSymbol> m_Symbols = new System.Collections.ObjectModel.Collection<OCADSymbol>();
        private System.Collections.ObjectModel.Collection<OCADSymbol678> m_Symbols678 = new System.Collections.ObjectModel.Collection<OCADSymbol678>();
        /// <summary>
        /// Parameter strings of 9/10 files in block and entry order; GetParameter returns the first
        /// match by record type.
        /// </summary>
        private System.Collections.ObjectModel.Collection<OCADParameter> m_Parameters = new System.Collections.ObjectModel.Collection<OCADParameter>();
        /// <summary>
        /// Version 6-8 setup. Its real-world offsets and map scale feed every coordinate conversion
        /// of that layout.
        /// </summary>
        private OCADSetup m_Setup = new OCADSetup();
        /// <summary>
        /// Objects of 9/10 files; m_Objects67 holds those of 6-8 files, read with a different
        /// record layout.
        /// </summary>
        private System.Collections.ObjectModel.Collection<OCADObject> m_Objects = new System.Collections.ObjectModel.Collection<OCADObject>();
        private System.Collections.ObjectModel.Collection<OCADObject67> m_Objects67 = new System.Collections.ObjectModel.Collection<OCADObject67>();

        /// <summary>
        /// Scratch buffers for the read helpers. Being static, they are shared by every instance,
        /// and each helper converts the bytes into its return value before returning. ReadInt16_LE
        /// and ReadIntArray also use intBytes.
        /// </summary>
        private static byte[] ushortBytes = new byte[2];
        private static byte[] uintBytes = new byte[4];
        private static byte[] intBytes = new byte[4];
        private static byte[] int64Bytes = new byte[8];
        private static byte[] doubleBytes = new byte[8];
        #endregion

        #region Constructor
        /// <summary>
        /// Only stores its arguments; nothing is read until Read or ReadOCADFile is called.
        /// </summary>
        public OCADfile(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form)
        {
            //General
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
        }
        #endregion

        #region Properties
        public OCADFileHeader FileHeader
        {
            get { return m_FileHeader; }
            set { m_FileHeader = value; }
        }
        public System.Collections.ObjectModel.Collection<OCADObject> Objects
        {
            get { return m_Objects; }
            set { m_Objects = value; }
        }
        public System.Collections.ObjectModel.Collection<OCADSymbol> Symbols
        {
            get { return m_Symbols; }
            set { m_Symbols = value; }
        }
        public System.Collections.ObjectModel.Collection<OCADSymbol678> Symbols678
        {
            get { return m_Symbols678; }
            set { m_Symbols678 = value; }
        }
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }
        /// <summary>
        /// Settable, so a caller can move the point where the writers append. All block and object
        /// offsets of a write are computed from this value.
        /// </summary>
        public long OrgFileLength
        {
            get { return m_OrgFileLength; }
            set { m_OrgFileLength = value; }
        }

        #endregion


        #region PublicMethods

        /// <summary>
        /// Entry point for a background read. It records the name and length before parsing, so
        /// both are set even if parsing throws, and reports start, end and completion to the form.
        /// An empty name throws ArgumentNullException, and a file that does not exist makes
        /// FileInfo.Length throw before anything is parsed.
        /// </summary>
        public void Read(string fileName)
        {
            if (String.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");

            m_FileName = fileName;

            FileInfo fi = new FileInfo(m_FileName);
            m_OrgFileLength = fi.Length;

            // Looks up the localized progress text and hands it to the form's add-string delegate.
            string ledText = GeneralClient.GetLedText(GeneralClient.Application, "OCADfile", "Read_Read", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

            // The stream is disposed even when parsing throws, but in that case the ready message
            // and the finished signal are not sent.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                ReadOCADFile(stream);
            }

            ledText = GeneralClient.GetLedText(GeneralClient.Application, "OCADfile", "Read_Ready", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });
            
            // Signals the form that the worker is done; this is reached only after a successful
            // parse.
            m_form.Invoke(m_form.m_DelegateThreadFinished);
        }
        /// <summary>
        /// Reads the header, then the sections in the order each layout needs. For 9/10 the
        /// parameters come before the objects because object coordinates are converted with the
        /// scale parameter. For 6-8 the setup plays that role. Any other version number stops after
        /// the header and leaves all collections unchanged.
        /// </summary>
        public void ReadOCADFile(Stream stream)
        {
            ReadOCADFileHeader(stream);
            // Only versions 9 and 10 act here: a course setting project gets an error box, and
            // reading still continues below.
            switch (m_FileHeader.Version)
            {
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    if (m_FileHeader.IsCourseSettingProject()) CommonFunctions.ShowMessageBox_Error("OCAD track file is not supported", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    break;
                case 10:
                    if (m_FileHeader.IsCourseSettingProject()) CommonFunctions.ShowMessageBox_Error("OCAD track file is not supported", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    break;

            }

            // if (OCAD v9-10 file)
            if (m_FileHeader.Version == 9 || m_FileHeader.Version == 10)
            {
                ReadOCADSymbols(stream);
                ReadOCADParameter(stream);
                // If the file has no record type 1039 this is null, and the object read then
                // throws NullReferenceException as soon as it converts an index entry's
                // coordinates.
                m_ScaleParameter = GetScaleParameter();
                ReadOCADObjects(stream);
            }
            // if (OCAD v6-8 file)
            // Setup informasjonen er endret mellom versjon 5-6 x/y
            // Symbol datastrukturen er endret
            if (m_FileHeader.Version == 6 || m_FileHeader.Version == 7 || m_FileHeader.Version == 8)
            {
                ReadOCADSymbols(stream);
                // The setup must be read before the objects because the 6-8 coordinates use its
                // offsets and scale.
                ReadOCADSetup(stream);
                ReadOCADObjects(stream);
            }
        }
        /// <summary>
        /// Reads the fixed header field by field in file order. The byte offsets follow from the
        /// sizes: mark at 0, type 2, status 3, version 4, subversions 6 and 7, first symbol block
        /// 8, object index block 12. A wrong mark throws FileLoadException before any other field
        /// is set.
        /// </summary>
        public void ReadOCADFileHeader(Stream stream)
        {
            m_FileHeader.OCADMark = ReadInt16_LE(stream);
            if (m_FileHeader.OCADMark != OCADFileHeader.OCAD_MARK) // 3245
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                    "Invalid FileCode encountered. Expecting {0}.", OCADFileHeader.OCAD_MARK);
                throw new FileLoadException(message);
            }

            m_FileHeader.FileType = ReadByte(stream);
            m_FileHeader.FileStatus = ReadByte(stream);
            m_FileHeader.Version = ReadInt16_LE(stream);
            m_FileHeader.Subversion = ReadByte(stream);
            m_FileHeader.SubSubversion = ReadByte(stream);
            m_FileHeader.FirstSymbolIndexBlk = ReadInt32_LE(stream);
            m_FileHeader.ObjectIndexBlk = ReadInt32_LE(stream);
            m_FileHeader.SetupPos = ReadInt32_LE(stream);
            m_FileHeader.SetupSize = ReadInt32_LE(stream);
            m_FileHeader.InfoPos = ReadInt32_LE(stream);
            m_FileHeader.InfoSize = ReadInt32_LE(stream);
            m_FileHeader.StringIndexBlk = ReadInt32_LE(stream);
            m_FileHeader.FileNamePos = ReadInt32_LE(stream);
            m_FileHeader.FileNameSize = ReadInt32_LE(stream);
            m_FileHeader.FileLicenseNumber = ReadInt32_LE(stream);
        }
        /// <summary>
        /// Seeks to SetupPos and reads the fields in order. With 8 + 8 bytes and then four 2-byte
        /// fields, MapScale lands at offset 24, RealWorldOfsX at 32 and RealWorldOfsY at 40. These
        /// are the offsets WriteCurves678 patches later.
        /// </summary>
        public void ReadOCADSetup(Stream stream)
        {
            stream.Seek(m_FileHeader.SetupPos, SeekOrigin.Begin);

            m_Setup.Offset = ReadBytes(stream, 8);
            m_Setup.rGridDist = ReadDouble64_LE(stream);
            m_Setup.WorkMode = ReadInt16_LE(stream);
            m_Setup.LineMode = ReadInt16_LE(stream);
            m_Setup.EditMode = ReadInt16_LE(stream);
            m_Setup.ActSym = ReadInt16_LE(stream);
            m_Setup.MapScale = ReadDouble64_LE(stream);
            m_Setup.RealWorldOfsX = ReadDouble64_LE(stream);
            m_Setup.RealWorldOfsY = ReadDouble64_LE(stream);
            m_Setup.RealWorldAngle = ReadDouble64_LE(stream);
            m_Setup.RealWorldGrid = ReadDouble64_LE(stream);
        }
        /// <summary>
        /// Walks the chain of symbol index blocks. Each block starts with the position of the next
        /// block, followed by an array of symbol positions. The whole array is read first and then
        /// each symbol is reached by its own seek, so the jumps do not disturb the array. When
        /// FirstSymbolIndexBlk is zero, NextSymBlock keeps the value a new OCADSymbolBlock starts
        /// with.
        /// </summary>
        public void ReadOCADSymbols(Stream stream)
        {
            OCADSymbolBlock ocadSymbolBlock = new OCADSymbolBlock();

            if (m_FileHeader.FirstSymbolIndexBlk != 0x00)
            {
                ocadSymbolBlock.NextSymBlock = m_FileHeader.FirstSymbolIndexBlk;
            }
            // A block position seen twice means the chain loops back; without this set the while
            // loop would never end on such a file.
            HashSet<int> visitedSymbolBlocks = new HashSet<int>();
            while (ocadSymbolBlock.NextSymBlock != 0x00)
            {
                if (!visitedSymbolBlocks.Add(ocadSymbolBlock.NextSymBlock))
                    throw new FileLoadException("Symbol index blocks refer back to an earlier block.");
                // gå til theoretical start pos neste SymbolBlock(6148bytes)
                stream.Seek(ocadSymbolBlock.NextSymBlock, SeekOrigin.Begin);
                // les inn start pos neste symbolblock
                ocadSymbolBlock.NextSymBlock = ReadInt32_LE(stream);
                // les inn alle symbolpos'er i blokken
                ocadSymbolBlock.FilePos = ReadIntArray(stream, ocadSymbolBlock.FilePos.Length);
                // sett blokkoordinater av hvert symbol i this-klassen
                for (int i = 0; i < 256 && ocadSymbolBlock.FilePos[i] != 0x00; )
                {
                    if (m_FileHeader.Version == 10 || m_FileHeader.Version == 9)
                    {
                        // hvis startposisjon symbol != 0
                        stream.Seek(ocadSymbolBlock.FilePos[i], SeekOrigin.Begin);
                        OCADSymbol ocadSymbol = new OCADSymbol();
                        readSymbol(stream, ref ocadSymbol);
                        m_Symbols.Add(ocadSymbol);
                        i++;
                    }
                    if (m_FileHeader.Version == 6 || m_FileHeader.Version == 7 || m_FileHeader.Version == 8)
                    {
                        // hvis startposisjon symbol != 0
                        stream.Seek(ocadSymbolBlock.FilePos[i], SeekOrigin.Begin);
                        OCADSymbol678 ocadSymbol678 = new OCADSymbol678();
                        readSymbol(stream, ref ocadSymbol678);
                        m_Symbols678.Add(ocadSymbol678);
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Reads only the leading fields and the colour list of a symbol and leaves the rest of the
        /// record unread. That is harmless because every symbol is reached by its own seek. The
        /// number of colours read is Colors.Length, not nColors.
        /// </summary>
        private void readSymbol(System.IO.Stream stream, ref OCADSymbol symbol)
        {
            symbol.Size = ReadInt32_LE(stream);
            symbol.SymNum = ReadInt32_LE(stream);
            symbol.Otp = ReadByte(stream);
            symbol.Flags = ReadByte(stream);
            symbol.Selected = ReadByte(stream);
            symbol.Status = ReadByte(stream);
            symbol.DrawingTool = ReadByte(stream);
            symbol.CsMode = ReadByte(stream);
            symbol.CsObjType = ReadByte(stream);
            symbol.CsCdFlags = ReadByte(stream);
            symbol.Extent = ReadInt32_LE(stream);
            symbol.FilePos = ReadInt32_LE(stream);
            symbol.Group = ReadInt16_LE(stream);
            symbol.nColors = ReadInt16_LE(stream);
            for (int i = 0; i < symbol.Colors.Length; i++)
            {
                symbol.Colors[i] = ReadInt16_LE(stream);
            }
            // Resten av symbolet(32-68bytes)
        }
        /// <summary>
        /// Reads the short header of a 6-8 symbol. SymNum and Extent are the fields the lookups and
        /// the extent calculation use.
        /// </summary>
        private void readSymbol(System.IO.Stream stream, ref OCADSymbol678 symbol)
        {
            symbol.Size = ReadInt16_LE(stream);
            symbol.SymNum = ReadInt16_LE(stream);
            symbol.Otp = ReadInt16_LE(stream);
            symbol.SymTp = ReadByte(stream);
            symbol.Flagg = ReadByte(stream);
            symbol.Extent = ReadInt16_LE(stream);
        }
        /// <summary>
        /// Linear search by symbol number that returns the first match or null, so duplicate
        /// numbers resolve to the symbol read earliest.
        /// </summary>
        public OCADSymbol GetOCADSymbol(int symbolnumber)
        {
            if (m_Symbols != null)
            {
                foreach (OCADSymbol ocadSymbol in m_Symbols)
                {
                    if (ocadSymbol.SymNum == symbolnumber)
                        return ocadSymbol;
                }
            }
            return null;
        }
        /// <summary>
        /// The same first-match search over the version 6-8 symbol list.
        /// </summary>
        public OCADSymbol678 GetOCADSymbol678(int symbolnumber)
        {
            if (m_Symbols != null)
            {
                foreach (OCADSymbol678 ocadSymbol in m_Symbols678)
                {
                    if (ocadSymbol.SymNum == symbolnumber)
                        return ocadSymbol;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the Extent of the first symbol with that number, taken from the list that
        /// matches the file version. It returns 0 when the number is not found or the version is
        /// outside 6-10. The writers add this value as a margin around each object's bounding box.
        /// </summary>
        public int GetOCADSymbolExtent(int symbolnumber)
        {
            int extent = 0;
            if (m_FileHeader.Version == 9 || m_FileHeader.Version == 10)
            {
                if (m_Symbols != null)
                {
                    foreach (OCADSymbol ocadSymbol in m_Symbols)
                    {
                        if (ocadSymbol.SymNum == symbolnumber)
                            return ocadSymbol.Extent;
                    }
                }
            }
            if (m_FileHeader.Version == 6 || m_FileHeader.Version == 7 || m_FileHeader.Version == 8)
            {
                if (m_Symbols678 != null)
                {
                    foreach (OCADSymbol678 ocadSymbol in m_Symbols678)
                    {
                        if (ocadSymbol.SymNum == symbolnumber)
                            return ocadSymbol.Extent;
                    }
                }
            }
            return extent;
        }
        /// <summary>
        /// Returns the first entry of the symbol's colour list for 9/10 files. Version 6-8 files
        /// get an error box and 0, and an unknown symbol number also gives 0.
        /// </summary>
        public short GetOCADSymbolColor(int symbolnumber)
        {
            if (m_FileHeader.Version == 9 || m_FileHeader.Version == 10)
            {
                if (m_Symbols != null)
                {
                    foreach (OCADSymbol ocadSymbol in m_Symbols)
                    {
                        if (ocadSymbol.SymNum == symbolnumber)
                            return ocadSymbol.Colors[0];
                    }
                }
            }
            if (m_FileHeader.Version == 6 || m_FileHeader.Version == 7 || m_FileHeader.Version == 8)
            {
                CommonFunctions.ShowMessageBox_Error("Version 6,7,8 not supported", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
                return 0;
        }
        /// <summary>
        /// Works in two passes. It first follows the string index chain from StringIndexBlk,
        /// reading each block's next pointer and its fixed list of entries: position, length,
        /// record type and object index, 16 bytes each. Only then does it seek to each entry's
        /// string. Parameters are appended in block and entry order.
        /// </summary>
        public void ReadOCADParameter(Stream stream)
        {
            List<OCADParameterStringBlock> parameterStringBlocks = new List<OCADParameterStringBlock>();

            int parameterStringIndexblockPos = m_FileHeader.StringIndexBlk;
            HashSet<int> visitedParameterBlocks = new HashSet<int>();
            while (parameterStringIndexblockPos != 0)
            {
                if (!visitedParameterBlocks.Add(parameterStringIndexblockPos))
                    throw new FileLoadException("Parameter string index blocks refer back to an earlier block.");
                OCADParameterStringBlock ocadParameterStringBlock = new OCADParameterStringBlock();
                stream.Seek(parameterStringIndexblockPos, SeekOrigin.Begin);
                ocadParameterStringBlock.NextParameterIndexBlock = ReadInt32_LE(stream);
                // The next position is taken before the entries because the entries follow the
                // pointer directly in the file.
                parameterStringIndexblockPos = ocadParameterStringBlock.NextParameterIndexBlock;

                int i;
                for (i = 0; i < ocadParameterStringBlock.ParameterIndexBlockList.Count; i++)
                {
                    ocadParameterStringBlock.ParameterIndexBlockList[i].Pos = ReadInt32_LE(stream);
                    ocadParameterStringBlock.ParameterIndexBlockList[i].Len = ReadInt32_LE(stream);
                    ocadParameterStringBlock.ParameterIndexBlockList[i].RecType = ReadInt32_LE(stream);
                    ocadParameterStringBlock.ParameterIndexBlockList[i].ObjIndex = ReadInt32_LE(stream);
                }
                parameterStringBlocks.Add(ocadParameterStringBlock);
            }
            foreach (OCADParameterStringBlock ocadParameterStringBlock in parameterStringBlocks)
            {
                foreach (OCADParameterIndex ocadParameterIndex in ocadParameterStringBlock.ParameterIndexBlockList)
                {
                    // Position 0 marks an unused slot, which is skipped.
                    if (ocadParameterIndex.Pos != 0)
                    {
                        stream.Seek(ocadParameterIndex.Pos, SeekOrigin.Begin);
                        OCADParameter ocadParameter = new OCADParameter();
                        readParameter(stream, ocadParameterIndex, ref ocadParameter);
                        m_Parameters.Add(ocadParameter);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the record type from the index entry and decodes Len bytes as ASCII. A negative
        /// length, or one past the end of the stream, throws FileLoadException before any buffer is
        /// allocated; for example, Len 500 with 200 bytes left is rejected.
        /// </summary>
        private void readParameter(Stream stream, OCADParameterIndex parameterIndex, ref OCADParameter parameter)
        {
            parameter.RecType = parameterIndex.RecType;

            if (parameterIndex.Len < 0 || parameterIndex.Len > stream.Length - stream.Position)
                throw new FileLoadException("Parameter string length exceeds the file size.");

            // The ASCII decoder turns every byte above 127 into '?'.
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            parameter.ParameterString = enc.GetString(ReadBytes(stream, parameterIndex.Len));
        }
        /// <summary>
        /// First parameter with the given record type, or null when there is none.
        /// </summary>
        public OCADParameter GetParameter(int recType)
        {
            if (m_Parameters != null)
            {
                foreach (OCADParameter ocadParameter in m_Parameters)
                {
                    if (ocadParameter.RecType == recType)
                        return ocadParameter;
                }
            }
            return null;
        }
        /// <summary>
        /// All parameters of one record type, in stored order. When none match the result is an
        /// empty list; null comes back only when the parameter collection itself is null.
        /// </summary>
        public List<OCADParameter> GetParameterList(int recType)
        {
            List<OCADParameter> Parameters = new List<OCADParameter>();
            if (m_Parameters != null)
            {
                foreach (OCADParameter ocadParameter in m_Parameters)
                {
                    if (ocadParameter.RecType == recType)
                        Parameters.Add(ocadParameter);
                }
                return Parameters;
            }
            return null;
        }
        /// <summary>
        /// Wraps the first record of type 1039 in an OCADScaleParameter, or returns null when the
        /// file has no such record.
        /// </summary>
        public OCADScaleParameter GetScaleParameter()
        {
            OCADParameter ocadParameter = this.GetParameter(1039);
            if (ocadParameter != null)
                return new OCADScaleParameter(ocadParameter);
            return null;
        }
        /// <summary>
        /// Builds an OCADColorParameter from each record of type 9 and returns the first whose n
        /// text, minus its first character, equals the decimal text of number. For example, number
        /// 12 matches when that text is "12". Returns null when no record matches.
        /// </summary>
        public OCADColorParameter GetColorParameter(short number)
        {
            List<OCADParameter> Parameters = this.GetParameterList(9);
            if (Parameters != null)
            {
                foreach (OCADParameter ocadParameter in Parameters)
                {
                    OCADColorParameter ocadColorparameter = new OCADColorParameter(ocadParameter);
                    if (ocadColorparameter.n.Substring(1) == number.ToString())
                        return ocadColorparameter;
                }
                return null;
            }
            return null;
        }


        /// <summary>
        /// Uses the same two-pass shape as the parameter reader: the index chain is read
        /// completely, then the object behind each non-zero entry is read by seeking to its Pos.
        /// The 9/10 and 6-8 branches differ in entry layout, entry size and coordinate conversion;
        /// other versions read nothing.
        /// </summary>
        public void ReadOCADObjects(Stream stream)
        {
            // For v9-10
            if (m_FileHeader.Version == 9 || m_FileHeader.Version == 10)
            {
                List<OCADObjectIndexBlock> objectIndexBlockList = new List<OCADObjectIndexBlock>();

                // Les name block, contains the start position of the first ObjectIndexBlock...
                int ocadObjectIndexBlockPos = m_FileHeader.ObjectIndexBlk;
                HashSet<int> visitedObjectIndexBlocks = new HashSet<int>();
                while (ocadObjectIndexBlockPos != 0x00)
                {
                    if (!visitedObjectIndexBlocks.Add(ocadObjectIndexBlockPos))
                        throw new FileLoadException("Object index blocks refer back to an earlier block.");
                    OCADObjectIndexBlock ocadObjectIndexBlock = new OCADObjectIndexBlock();
                    // 1. Go to position of ObjectIndexBlock
                    stream.Seek(ocadObjectIndexBlockPos, SeekOrigin.Begin);
                    // 2. Read start pos of NextObjectIndexBlock
                    ocadObjectIndexBlock.NextObjectIndexBlock = ReadInt32_LE(stream);
                    ocadObjectIndexBlockPos = ocadObjectIndexBlock.NextObjectIndexBlock;
                    // 3. Read 256 ObjectIndex classes from current position
                    for (int i = 0; i < OCADObjectIndexBlock.MAXIMUM_NUMBER_INDEX; i++)
                    {
                        OCADObjectIndex ocadObjectIndex = new OCADObjectIndex();
                        byte[] longitude = ReadBytes(stream, 4);
                        byte[] latitude = ReadBytes(stream, 4);
                        // The scale strings are parsed again for every corner. Commas become dots,
                        // GetNumberFromStr is applied, and the result is parsed with the invariant
                        // culture. x and y go in as the offsets and m as the scale.
                        ocadObjectIndex.LowerLeft = new OCADCoord(longitude, latitude, Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.x.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.y.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.m.Replace(",", ".")), CultureInfo.InvariantCulture));
                        longitude = ReadBytes(stream, 4);
                        latitude = ReadBytes(stream, 4);
                        ocadObjectIndex.UpperRight = new OCADCoord(longitude, latitude, Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.x.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.y.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.m.Replace(",", ".")), CultureInfo.InvariantCulture));
                        // Each 9/10 entry is 40 bytes: 16 for the two corners, 12 for Pos, Len and
                        // Sym, 4 single bytes and four shorts. This is the entry size the writer
                        // assumes in its 10244-byte blocks.
                        ocadObjectIndex.Pos = ReadInt32_LE(stream);
                        ocadObjectIndex.Len = ReadInt32_LE(stream);
                        ocadObjectIndex.Sym = ReadInt32_LE(stream);
                        ocadObjectIndex.ObjType = ReadByte(stream);
                        ocadObjectIndex.EncryptedMode = ReadByte(stream);
                        ocadObjectIndex.Status = ReadByte(stream);
                        ocadObjectIndex.ViewType = ReadByte(stream);
                        ocadObjectIndex.Color = ReadInt16_LE(stream);
                        ocadObjectIndex.Res1 = ReadInt16_LE(stream);
                        ocadObjectIndex.ImpLayer = ReadInt16_LE(stream);
                        ocadObjectIndex.Res2 = ReadInt16_LE(stream);
                        // Add to current objectindexblockt list
                        ocadObjectIndexBlock.ObjectIndexList.Add(ocadObjectIndex);
                    }
                    // Add current objectIndexblock to list of object index blocks
                    objectIndexBlockList.Add(ocadObjectIndexBlock);
                }
                // For each ObjectIndexBlock
                foreach (OCADObjectIndexBlock ocadObjectIndexBlock in objectIndexBlockList)
                {
                    // 4. For each ObjectIndex
                    foreach (OCADObjectIndex ocadObjectIndex in ocadObjectIndexBlock.ObjectIndexList)
                    {
                        // Unused slots have Pos 0. Objects are added in chain and slot order.
                        if (ocadObjectIndex.Pos != 0x00)
                        {
                            // 5. Goto Pos
                            stream.Seek(ocadObjectIndex.Pos, SeekOrigin.Begin);
                            OCADObject ocadObject = new OCADObject();
                            readObject(stream, ref ocadObject);
                            m_Objects.Add(ocadObject);
                        }
                    }
                }
            }

            // For v6-8
            // data struct er endret i versjon 6-8
            if (m_FileHeader.Version == 6 || m_FileHeader.Version == 7 || m_FileHeader.Version == 8)
            {
                List<OCADObjectIndexBlock678> objectIndexBlockList = new List<OCADObjectIndexBlock678>();

                // Les name block, contains the start position of the first ObjectIndexBlock...
                int ocadObjectIndexBlockPos = m_FileHeader.ObjectIndexBlk;
                HashSet<int> visitedObjectIndexBlocks = new HashSet<int>();
                while (ocadObjectIndexBlockPos != 0x00)
                {
                    if (!visitedObjectIndexBlocks.Add(ocadObjectIndexBlockPos))
                        throw new FileLoadException("Object index blocks refer back to an earlier block.");
                    OCADObjectIndexBlock678 ocadObjectIndexBlock = new OCADObjectIndexBlock678();
                    // 1. Go to position of ObjectIndexBlock
                    stream.Seek(ocadObjectIndexBlockPos, SeekOrigin.Begin);
                    // 2. Read start pos of NextObjectIndexBlock
                    ocadObjectIndexBlock.NextObjectIndexBlock = ReadInt32_LE(stream);
                    ocadObjectIndexBlockPos = ocadObjectIndexBlock.NextObjectIndexBlock;
                    // 3. Read 256 ObjectIndex classes from current position
                    for (int i = 0; i < 256; i++)
                    {
                        OCADObjectIndex678 ocadObjectIndex = new OCADObjectIndex678();
                        byte[] longitude = ReadBytes(stream, 4);
                        byte[] latitude = ReadBytes(stream, 4);
                        // Version 6-8 corners use the setup's real-world offsets and map scale
                        // instead of the scale parameter.
                        ocadObjectIndex.LowerLeft = new OCADCoord(longitude, latitude, m_Setup.RealWorldOfsX, m_Setup.RealWorldOfsY, m_Setup.MapScale);
                        longitude = ReadBytes(stream, 4);
                        latitude = ReadBytes(stream, 4);
                        ocadObjectIndex.UpperRight = new OCADCoord(longitude, latitude, m_Setup.RealWorldOfsX, m_Setup.RealWorldOfsY, m_Setup.MapScale);
                        // Each 6-8 entry is 24 bytes: 16 for the corners, 4 for Pos, 2 for the
                        // length and 2 for the symbol. 256 entries plus the 4-byte next pointer
                        // give the 6148 bytes the writer uses per block.
                        ocadObjectIndex.Pos = ReadInt32_LE(stream);
                        // Len is an unsigned 16-bit value, so one 6-8 object record can span at
                        // most 65535 bytes.
                        ocadObjectIndex.Len = ReadUInt16_LE(stream);
                        ocadObjectIndex.Sym = ReadInt16_LE(stream);
                        // Add to current objectindexblockt list
                        ocadObjectIndexBlock.ObjectIndexList.Add(ocadObjectIndex);
                    }
                    // Add current objectIndexblock to list of object index blocks
                    objectIndexBlockList.Add(ocadObjectIndexBlock);
                }
                // For each ObjectIndexBlock
                foreach (OCADObjectIndexBlock678 ocadObjectIndexBlock in objectIndexBlockList)
                {
                    // 4. For each ObjectIndex
                    foreach (OCADObjectIndex678 ocadObjectIndex in ocadObjectIndexBlock.ObjectIndexList)
                    {
                        if (ocadObjectIndex.Pos != 0x00)
                        {
                            // 5. Goto Pos
                            stream.Seek(ocadObjectIndex.Pos, SeekOrigin.Begin);
                            OCADObject67 ocadObject = new OCADObject67();
                            readObject67(stream, ref ocadObject);
                            m_Objects67.Add(ocadObject);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the 32-byte fixed part of a 6-8 object: 16 bytes of fields plus 16 for ReasId. It
        /// then reads nItem coordinate pairs of 4 + 4 bytes each, converted with the setup values.
        /// </summary>
        private void readObject67(Stream stream, ref OCADObject67 mObject)
        {
            mObject.Sym = ReadInt16_LE(stream);
            mObject.Otp = ReadByte(stream);
            mObject.UniCode = ReadByte(stream);
            mObject.nItem = ReadInt16_LE(stream);
            mObject.nText = ReadInt16_LE(stream);
            mObject.Ang = ReadInt16_LE(stream);
            mObject.Res1 = ReadInt16_LE(stream);
            mObject.ResHeight = ReadInt32_LE(stream);
            mObject.ReasId = ReadChar(stream, 16);

            // Each coordinate takes 8 bytes, so a count above the remaining bytes divided by 8
            // cannot fit and is rejected before the array is allocated. For example, 800 bytes
            // left allow at most 100 items.
            if (mObject.nItem < 0 || mObject.nItem > (stream.Length - stream.Position) / 8)
                throw new FileLoadException("Object coordinate count exceeds the file size.");

            // Koordinatene som utgangspunkt...
            mObject.Poly = new OCADCoord[mObject.nItem];
            byte[] longitude;
            byte[] latitude;
            for (int i = 0; i < mObject.nItem; i++)
            {
                longitude = ReadBytes(stream, 4);
                latitude = ReadBytes(stream, 4);
                OCADCoord ocadCoord = new OCADCoord(longitude, latitude, m_Setup.RealWorldOfsX, m_Setup.RealWorldOfsY, m_Setup.MapScale);
                mObject.Poly[i] = ocadCoord;
            }
        }
        /// <summary>
        /// Reads the 40-byte fixed part of a 9/10 object in file order, then its coordinates.
        /// WriteOCADObject writes the same fields in the same order, and the writer's Len of 40 + 8
        /// per item depends on that.
        /// </summary>
        private void readObject(Stream stream, ref OCADObject mObject)
        {
            mObject.Sym = ReadInt32_LE(stream);
            mObject.Otp = ReadByte(stream);
            mObject.Res0 = ReadByte(stream);
            mObject.Ang = ReadInt16_LE(stream);
            mObject.nItem = ReadInt32_LE(stream);
            mObject.nText = ReadInt16_LE(stream);
            mObject.Res1 = ReadInt16_LE(stream);
            mObject.Col = ReadInt32_LE(stream);
            mObject.LineWidth = ReadInt16_LE(stream);
            mObject.DiamFlags = ReadInt16_LE(stream);
            mObject.Res2 = ReadDouble64_LE(stream);
            mObject.Mark = ReadByte(stream);
            mObject.Res3 = ReadByte(stream);
            mObject.Res4 = ReadInt16_LE(stream);
            mObject.Height = ReadInt32_LE(stream);

            // Same bound as in readObject67. Because nItem is a 4-byte value here, a corrupt
            // negative count is also caught.
            if (mObject.nItem < 0 || mObject.nItem > (stream.Length - stream.Position) / 8)
                throw new FileLoadException("Object coordinate count exceeds the file size.");

            // Koordinatene som utgangspunkt...
            mObject.Poly = new OCADCoord[mObject.nItem];
            byte[] longitude;
            byte[] latitude;
            for (int i = 0; i < mObject.nItem; i++)
            {
                longitude = ReadBytes(stream, 4);
                latitude = ReadBytes(stream, 4);
                // Converted with the parsed x, y and m of the scale parameter, the same values
                // used for the index corners.
                OCADCoord ocadCoord = new OCADCoord(longitude, latitude, Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.x.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.y.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.m.Replace(",", ".")), CultureInfo.InvariantCulture));
                mObject.Poly[i] = ocadCoord;
            }
        }


        /// <summary>
        /// Copies the bundled template to fileName and appends the curves as version 6/7 objects.
        /// It relies on FileHeader and OrgFileLength from an earlier Read, and places the new
        /// blocks at OrgFileLength. They therefore fit the copied file only when that Read was of
        /// the same template. Version 8 gets only an information box, and 9/10 does nothing here.
        /// </summary>
        public void WriteCurves678(string fileName, ElevationCurve elevationCurve, OCADElevationSettings elevationSettings)
        {
            List<ElevationCurve.dElevationCurve> curves = elevationCurve.ElevationCurves;
            // create OCAD file...
            string filePath = OCAD_DIR_PATH + OCAD_FILE_NAME;
            string path = Path.Combine(GeneralClient.TargetDir, filePath);
            // A copy that fails (target locked, folder missing) ends the write here, so nothing is
            // written into the template the header was read from.
            File.Copy(path, fileName, true);
            m_FileName = fileName;
            // This fixed scale is used both for every coordinate and for the setup value written
            // below, so the two must change together.
            double mapScale = 15000;
            // The curve set's minimum x and y are passed as the offsets to every OCADCoord and are
            // also written into the setup as the real-world offsets.
            double xmin = elevationCurve.Xmin;
            double ymin = elevationCurve.Ymin;

            if (FileHeader.Version == 6 || FileHeader.Version==7)
            {
                List<OCADObject67> ocadObjectList = new List<OCADObject67>();
                List<OCADCoord> curveList = new List<OCADCoord>();
                foreach (ElevationCurve.dElevationCurve curve in curves)
                {
                    // curveList is reused for every curve and cleared at the start of each one, so
                    // no points carry over from the previous curve.
                    curveList.Clear();
                    int _numberOfPoints = 0;
                    // 1. generate OCADCurve...
                    foreach (ElevationCurve.dElevationPoint point in curve.points)
                    {
                        OCADCoord ocadCoord = new OCADCoord(point.x, point.y, xmin, ymin, mapScale);
                        curveList.Add(ocadCoord);

                        _numberOfPoints++;
                        // Every 2000th point closes an object: a curve of 4500 points yields
                        // objects of 2000, 2000 and 500 points. Consecutive pieces share no
                        // boundary point; point 2001 starts the second piece.
                        int mod = _numberOfPoints % 2000;
                        if (mod == 0)
                        {
                            OCADObject67 ocad = new OCADObject67();
                            // The symbol is picked from the curve's height by the elevation
                            // settings and narrowed to short, since the 6-8 layout stores Sym in 2
                            // bytes.
                            ocad.Sym = (short)elevationSettings.GetOCADCode((float)curve.zValue);
                            ocad.Otp = 2;
                            ocad.UniCode = 0;
                            // With at most 2000 points per object, nItem stays within short range.
                            // The index length 32 + 8 × 2000 = 16032 also stays under the 65535
                            // limit of the unsigned 16-bit Len.
                            ocad.nItem = (short)curveList.Count;
                            ocad.nText = 0;
                            ocad.Ang = 0;
                            ocad.Res1 = 0;
                            ocad.ResHeight = 0;
                            ocad.Poly = curveList.ToArray();
                            curveList.Clear();
                            ocadObjectList.Add(ocad);
                        }
                    }
                    // The remainder after the last cut becomes one more object. When the point
                    // count is an exact multiple of 2000, there is no remainder and no object.
                    if (curveList.Count == 0)
                        continue;
                    // Holds the remaining points, or the whole curve when it has fewer than 2000
                    // points.
                    OCADObject67 ocadObject = new OCADObject67();
                    ocadObject.Sym = (short)elevationSettings.GetOCADCode((float)curve.zValue);
                    ocadObject.Otp = 2;
                    ocadObject.UniCode = 0;
                    ocadObject.nItem = (short)curveList.Count;
                    ocadObject.nText = 0;
                    ocadObject.Ang = 0;
                    ocadObject.Res1 = 0;
                    ocadObject.ResHeight = 0;
                    ocadObject.Poly = curveList.ToArray();
                    ocadObjectList.Add(ocadObject);

                }
                // One more block than count / 256 is always allocated. 300 objects need 2 blocks,
                // 256 objects also get 2 with the second all empty, and 0 objects get a single
                // empty block.
                int count = ocadObjectList.Count;
                int numberOfObjectIndexBlocksNeeded = (count / 256) + 1;
                // 6148 bytes per block is the 4-byte next pointer plus 256 entries of 24 bytes,
                // matching what WriteOCADObjectIndex writes.
                int numberOfBytesNeeded = numberOfObjectIndexBlocksNeeded * 6148;
                // WriteOCADObjectIndexBlock writes the new blocks at the original end of file, also
                // when the file already has an index chain. The objects are laid out immediately
                // after them, so each object Pos equals that start plus the lengths of all earlier
                // objects.
                int ocadObjectIndexBlockOffset = (int)this.OrgFileLength;
                // Example: an original length of 50000 and 2 blocks put the blocks at 50000 and
                // 56148 and the first object at 62296.
                int ocadObjectOffset = (int)this.OrgFileLength + numberOfBytesNeeded;
                int objectOffset = ocadObjectOffset;
                int counter = 0;
                List<OCADObjectIndexBlock678> ocadObjectIndexBlocks = new List<OCADObjectIndexBlock678>();
                for (int i = 0; i < numberOfObjectIndexBlocksNeeded; i++)
                {
                    int j = i;
                    OCADObjectIndexBlock678 ocadObjectIndexBlock = new OCADObjectIndexBlock678();
                    for (int k = 0; k < 256; k++)
                    {
                        // counter runs across all slots of all blocks. Slots past the last object
                        // keep Pos 0 and empty corners, which the reader skips.
                        counter++;
                        OCADObjectIndex678 ocadObjectIndex = new OCADObjectIndex678();
                        if (counter <= ocadObjectList.Count)
                        {
                            // The corners are the object's bounding box widened by its symbol's
                            // extent, converted with the same offsets and scale as the points.
                            this.getObjectExtentCoord(ocadObjectList[counter - 1].Poly, this.GetOCADSymbolExtent(ocadObjectList[counter - 1].Sym), ref ocadObjectIndex.LowerLeft, ref ocadObjectIndex.UpperRight, xmin, ymin, mapScale);
                            ocadObjectIndex.Pos = objectOffset;
                            // 32 fixed bytes plus 8 per coordinate. With 2000 points that is
                            // 16032, so the next object's Pos moves on by that amount.
                            ocadObjectIndex.Len = (ushort)(32 + (ocadObjectList[counter - 1].nItem * 8));
                            ocadObjectIndex.Sym = ocadObjectList[counter - 1].Sym;
                            objectOffset += ocadObjectIndex.Len;
                        }
                        else
                        {
                            ocadObjectIndex.LowerLeft = new OCADCoord();
                            ocadObjectIndex.UpperRight = new OCADCoord();
                        }
                        ocadObjectIndexBlock.ObjectIndexList.Add(ocadObjectIndex);
                    }
                    // The last new block ends the chain with 0, and every other block points to
                    // the one directly after it. For example, a first block at 50000 points to
                    // 56148.
                    if (j == numberOfObjectIndexBlocksNeeded - 1)
                        ocadObjectIndexBlock.NextObjectIndexBlock = 0;
                    else
                        ocadObjectIndexBlock.NextObjectIndexBlock = ocadObjectIndexBlockOffset + ((j + 1) * 6148);

                    ocadObjectIndexBlocks.Add(ocadObjectIndexBlock);
                }

                // ReadWrite is needed because WriteOCADObjectIndexBlock reads the existing chain
                // before patching it. OpenOrCreate does not truncate, so the template contents
                // stay in place ahead of OrgFileLength.
                using (FileStream fileStream = new FileStream(m_FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    // setup pos + 24 (setup -> map scale)
                    // setup pos + 32 (setup -> real world offsx)
                    // setup pos + 40 (setup -> real world offsy)
                    fileStream.Seek((m_FileHeader.SetupPos + 24), SeekOrigin.Begin);
                    WriteDouble64_LE(fileStream, mapScale);
                    fileStream.Seek((m_FileHeader.SetupPos + 32), SeekOrigin.Begin);
                    WriteDouble64_LE(fileStream, xmin);
                    fileStream.Seek((m_FileHeader.SetupPos + 40), SeekOrigin.Begin);
                    WriteDouble64_LE(fileStream, ymin);

                    // Writes the index blocks and then the objects; the overload is chosen by the
                    // list types.
                    this.Write(fileStream, ocadObjectList, ocadObjectIndexBlocks);
                }
                // The count shows input curves, not written objects, so a curve split into pieces
                // counts once.
                string ledText = GeneralClient.GetLedText(GeneralClient.Application, "OCADfile", "Write_Ready", GeneralClient.UserLanguage) + curves.Count.ToString();
                m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

                // The finished signal is sent only from the version 6/7 branch.
                CommonFunctions.InvokeFinished(m_form, m_form.m_DelegateThreadFinished);
            }
            // Version 8 output is still copied and named, but gets no curves, only this message.
            if (m_FileHeader.Version == 8) CommonFunctions.ShowMessageBox_Information("Inform admin to develope support for version 8", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Appends curves as version 9/10 objects to m_FileName, the file read last, so Read must
        /// have run first and produced a scale parameter. Each early exit shows an error and still
        /// signals the form that work is finished. Unlike WriteCurves678, curves are not split, and
        /// each object keeps every point of its curve.
        /// </summary>
        public void WriteLaserElevationCurves910(OCADElevationSettings elevationSettings, List<ElevationCurve.dElevationCurve> elevationCurves)
        {
            if (String.IsNullOrEmpty(m_FileName))
                throw new ArgumentNullException(GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name, "Incorrect OCAD filename");
            string ledText = GeneralClient.GetLedText(GeneralClient.Application, "OCADfile", "Write_Save", GeneralClient.UserLanguage);
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

            if (!elevationSettings.AllCurvesHasCode)
            {
                CommonFunctions.ShowMessageBox_Error("Invalid OCAD code", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                CommonFunctions.InvokeFinished(m_form, m_form.m_DelegateThreadFinished);
                return;
            }
            // Without an x or y string in the scale parameter there are no offsets to convert
            // coordinates with, so the write stops here.
            if ((m_ScaleParameter.x == null) || (m_ScaleParameter.y == null))
            {
                CommonFunctions.ShowMessageBox_Error("Missing horizontal and vertical offset", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                CommonFunctions.InvokeFinished(m_form, m_form.m_DelegateThreadFinished);
                return;
            }
            // Offsets that parse to zero are treated the same as absent ones.
            if ((Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.x.Replace(",", ".")), CultureInfo.InvariantCulture) == 0) || (Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.y.Replace(",", ".")), CultureInfo.InvariantCulture) == 0))
            {
                CommonFunctions.ShowMessageBox_Error("Missing horizontal and vertical offset", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                CommonFunctions.InvokeFinished(m_form, m_form.m_DelegateThreadFinished);
                return;
            }

            List<OCADObject> ocadObjectList = new List<OCADObject>();
            foreach (ElevationCurve.dElevationCurve elevationCurve in elevationCurves)
            {
                OCADObject ocadObject = new OCADObject();
                // The polygon has exactly one slot per point, so nItem set below equals
                // Poly.Length.
                OCADCoord[] ocadPoly = new OCADCoord[elevationCurve.points.Count];
                int j = 0;
                foreach (ElevationCurve.dElevationPoint point in elevationCurve.points)
                {
                    OCADCoord ocadCoord = new OCADCoord(point.x, point.y, Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.x.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.y.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.m.Replace(",", ".")), CultureInfo.InvariantCulture));
                    ocadPoly[j] = ocadCoord;
                    j++;
                }
                ocadObject.Ang = 0;
                // Colour 110 is written both in the object and, further down, in its index entry.
                ocadObject.Col = 110;
                ocadObject.DiamFlags = 0;
                // Height is the curve's z in thousandths, truncated toward zero: 125.4 becomes
                // 125400 and 125.4567 becomes 125456.
                ocadObject.Height = (int)(elevationCurve.zValue * 1000);
                ocadObject.Mark = 0;
                ocadObject.nItem = ocadPoly.Length;
                ocadObject.nText = 0;
                ocadObject.Otp = 0x02;
                ocadObject.Poly = ocadPoly;
                ocadObject.Res0 = 0x00;
                ocadObject.Res1 = 0x00;
                ocadObject.Res2 = 0;
                ocadObject.Res3 = 0x00;
                ocadObject.Res4 = 0x00;
                // Sym stays a full int here because the 9/10 layout stores it in 4 bytes.
                ocadObject.Sym = elevationSettings.GetOCADCode((float)elevationCurve.zValue);
                ocadObject.LineWidth = 0;

                ocadObjectList.Add(ocadObject);
            }

            int count = ocadObjectList.Count;
            // Same rule as in the 6/7 writer: count / MAXIMUM_NUMBER_INDEX + 1 blocks, so an exact
            // multiple gets one empty trailing block.
            int numberOfObjectIndexBlocksNeeded = (count / OCADObjectIndexBlock.MAXIMUM_NUMBER_INDEX) + 1;
            // 10244 bytes is the 4-byte next pointer plus 256 entries of 40 bytes, the entry size
            // WriteOCADObjectIndex writes for 9/10.
            int numberOfBytesNeeded = numberOfObjectIndexBlocksNeeded * 10244;

            // WriteOCADObjectIndexBlock writes the new blocks at the original end of file, also
            // when the file already has an index chain, and the objects follow them.
            int ocadObjectIndexBlockOffset = (int)this.OrgFileLength;
            // Example: an original length of 200000 and one block put the block at 200000 and the
            // first object at 210244.
            int ocadObjectOffset = (int)this.OrgFileLength + numberOfBytesNeeded;
            int objectOffset = ocadObjectOffset;

            int counter = 0;
            List<OCADObjectIndexBlock> ocadObjectIndexBlocks = new List<OCADObjectIndexBlock>();
            for (int i = 0; i < numberOfObjectIndexBlocksNeeded; i++)
            {
                int j = i;
                OCADObjectIndexBlock ocadObjectIndexBlock = new OCADObjectIndexBlock();
                for (int k = 0; k < OCADObjectIndexBlock.MAXIMUM_NUMBER_INDEX; k++)
                {
                    counter++;
                    OCADObjectIndex ocadObjectIndex = new OCADObjectIndex();
                    if (counter <= ocadObjectList.Count)
                    {
                        this.getObjectExtentCoord(ocadObjectList[counter - 1].Poly, this.GetOCADSymbolExtent(ocadObjectList[counter - 1].Sym), ref ocadObjectIndex.LowerLeft, ref ocadObjectIndex.UpperRight, Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.x.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.y.Replace(",", ".")), CultureInfo.InvariantCulture), Double.Parse(CommonFunctions.GetNumberFromStr(m_ScaleParameter.m.Replace(",", ".")), CultureInfo.InvariantCulture));
                        ocadObjectIndex.Pos = objectOffset;
                        // 40 fixed bytes plus 8 per coordinate, so a 1000-point curve gives Len
                        // 8040 and moves the next Pos on by that much. Len is an int here, so long
                        // curves need no splitting.
                        ocadObjectIndex.Len = 40 + (ocadObjectList[counter - 1].nItem * 8);
                        ocadObjectIndex.Sym = ocadObjectList[counter - 1].Sym;
                        // The index fields mirror the object: type 2 and colour 110 as set on it,
                        // status 1, and the rest 0.
                        ocadObjectIndex.ObjType = 2;
                        ocadObjectIndex.EncryptedMode = 0;
                        ocadObjectIndex.Status = 1;
                        ocadObjectIndex.ViewType = 0;
                        ocadObjectIndex.Color = 110;
                        ocadObjectIndex.Res1 = 0;
                        ocadObjectIndex.ImpLayer = 0;
                        ocadObjectIndex.Res2 = 0;
                        objectOffset += ocadObjectIndex.Len;
                    }
                    else
                    {
                        ocadObjectIndex.LowerLeft = new OCADCoord();
                        ocadObjectIndex.UpperRight = new OCADCoord();
                    }
                    ocadObjectIndexBlock.ObjectIndexList.Add(ocadObjectIndex);
                }
                if (j == numberOfObjectIndexBlocksNeeded - 1)
                    ocadObjectIndexBlock.NextObjectIndexBlock = 0;
                else
                    ocadObjectIndexBlock.NextObjectIndexBlock = ocadObjectIndexBlockOffset + ((j + 1) * 10244);

                ocadObjectIndexBlocks.Add(ocadObjectIndexBlock);
            }
            // Write patches the existing chain and then appends at OrgFileLength. The file is not
            // truncated, so everything before that offset stays.
            using (FileStream fileStream = new FileStream(m_FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                Write(fileStream, ocadObjectList, ocadObjectIndexBlocks);
            }
            // The count shows the number of input curves, one object each in this layout.
            ledText = GeneralClient.GetLedText(GeneralClient.Application, "OCADfile", "Write_Ready", GeneralClient.UserLanguage) + elevationCurves.Count.ToString();
            m_form.Invoke(m_form.m_DelegateAddString, new object[] { ledText });

            CommonFunctions.InvokeFinished(m_form, m_form.m_DelegateThreadFinished);
        }
        /// <summary>
        /// The index blocks are written before the objects. An IOException in either step reaches
        /// the caller, so a half-written file is not reported as saved.
        /// </summary>
        public void Write(Stream stream, List<OCADObject67> ocadObjectList,List<OCADObjectIndexBlock678> ocadObjectIndexBlockList)
        {
            // Try write....
            try
            {
                // Each catch rethrows the same IOException unchanged. Exceptions of other types
                // are not caught here and propagate as well.
                WriteOCADObjectIndexBlock(stream, ocadObjectIndexBlockList);
            }
            catch (IOException)
            {
                throw;
            }
            // Try write...
            try
            {
                // WriteOCADObject writes at the current position. After the index blocks that is
                // OrgFileLength plus their total size, exactly where the caller set the first
                // object's Pos.
                WriteOCADObject(stream, ocadObjectList);
            }
            catch (IOException)
            {
                throw;
            }
        }

        /// <summary>
        /// Same two steps for the 9/10 types.
        /// </summary>
        public void Write(Stream stream, List<OCADObject> ocadObjectList, List<OCADObjectIndexBlock> ocadObjectIndexBlockList)
        {
            // Try write....
            try
            {
                WriteOCADObjectIndexBlock(stream, ocadObjectIndexBlockList);
            }
            catch(IOException)
            {
                throw;
            }
            // Try write...
            try
            {
	            WriteOCADObject(stream, ocadObjectList);
            }
            catch(IOException)
            {  
                throw;
            }
        }
        /// <summary>
        /// When the file already has an index chain, its next pointers are followed until a zero
        /// next pointer or one beyond the original length is found, and a zero one is set to the
        /// original end of file. Without a chain, the header field at byte 12 is set to point
        /// there. Either way the new blocks are then written from the original end.
        /// </summary>
        public void WriteOCADObjectIndexBlock(Stream stream, List<OCADObjectIndexBlock678> ocadObjectIndexBlockList)
        {
            if (FileHeader.ObjectIndexBlk != 0)
            {
                stream.Seek(FileHeader.ObjectIndexBlk, SeekOrigin.Begin);
                // ReadInt32_LE leaves the stream just after the pointer it read, which is why the
                // relative seek of -4 below finds it again. When the first block's next pointer is
                // already 0, that first pointer is the one overwritten.
                int currentNextObjectIndexBlock = ReadInt32_LE(stream);
                while (currentNextObjectIndexBlock != 0 && !(currentNextObjectIndexBlock > m_OrgFileLength))
                {
                    // The blocks need not lie back to back, so the chain is followed.
                    stream.Seek(currentNextObjectIndexBlock, SeekOrigin.Begin);
                    currentNextObjectIndexBlock = ReadInt32_LE(stream);
                }
                // When the walk stopped at a pointer beyond the old length, the message is shown
                // and the chain is not relinked, but the new blocks are still written below.
                if (!(currentNextObjectIndexBlock > OrgFileLength))
                {
                    // Back to the next pointer just read, so the last block links to the new ones.
                    stream.Seek(-4, SeekOrigin.Current);
                    WriteInt32_LE(stream, (int)OrgFileLength);
                }
                else
                    CommonFunctions.ShowMessageBox_Error("Corrupt OCAD file (or insufficient programming ;-)).", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            else
            {
                // The in-memory header is updated too, so a later write on this instance takes the
                // chain branch above.
                FileHeader.ObjectIndexBlk = (int)OrgFileLength;
                // Offset 12 is ObjectIndexBlk: the 2-byte mark, two single bytes, the 2-byte
                // version and two more single bytes come first, then the 4-byte symbol block
                // position at 8.
                stream.Seek(12, SeekOrigin.Begin);
                WriteInt32_LE(stream, (int)OrgFileLength);
            }
            // All new blocks are written back to back from the old end of file, which matches the
            // offsets the callers computed.
            stream.Seek(OrgFileLength, SeekOrigin.Begin);
            foreach (OCADObjectIndexBlock678 ocadObjectIndexBlock in ocadObjectIndexBlockList)
            {
                WriteOCADObjectIndex(stream, ocadObjectIndexBlock);
            }
        }
        /// <summary>
        /// The version 9 and 10 counterpart of the method above, for its 10244-byte blocks.
        /// </summary>
        public void WriteOCADObjectIndexBlock(Stream stream, List<OCADObjectIndexBlock> ocadObjectIndexBlockList)
        {
            if (FileHeader.ObjectIndexBlk != 0)
            {
                stream.Seek(FileHeader.ObjectIndexBlk, SeekOrigin.Begin);
                // The same walk as in the 6-8 overload; the chain's pointers are file positions in
                // both layouts.
                int currentNextObjectIndexBlock = ReadInt32_LE(stream);
                while (currentNextObjectIndexBlock != 0 && !(currentNextObjectIndexBlock > m_OrgFileLength))
                {
                    stream.Seek(currentNextObjectIndexBlock, SeekOrigin.Begin);
                    currentNextObjectIndexBlock = ReadInt32_LE(stream);
                }
                if (!(currentNextObjectIndexBlock > OrgFileLength))
                {
                    // Back to the next pointer just read, so the last block links to the new ones.
                    stream.Seek(-4, SeekOrigin.Current);
                    WriteInt32_LE(stream, (int)OrgFileLength);
                }
                else
                    CommonFunctions.ShowMessageBox_Error("Corrupt OCAD file (or insufficient programming ;-)).", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            else
            {
                FileHeader.ObjectIndexBlk = (int)OrgFileLength;
                stream.Seek(12, SeekOrigin.Begin);
                WriteInt32_LE(stream, (int)OrgFileLength);
            }
            // Blocks are written consecutively from here, each 10244 bytes when it has a full list
            // of entries.
            stream.Seek(OrgFileLength, SeekOrigin.Begin);
            foreach (OCADObjectIndexBlock ocadObjectIndexBlock in ocadObjectIndexBlockList)
            {
                WriteOCADObjectIndex(stream, ocadObjectIndexBlock);
            }
        }
        /// <summary>
        /// Writes one 6-8 block: the next pointer, then each entry's corners, Pos, unsigned 16-bit
        /// Len and 16-bit Sym. The block is 6148 bytes only when its list has 256 entries and each
        /// corner array holds the 4 bytes the reader expects.
        /// </summary>
        public void WriteOCADObjectIndex(Stream stream, OCADObjectIndexBlock678 ocadObjectIndexBlock)
        {
            //skriv neste objectindexblock adressen...
            WriteInt32_LE(stream, ocadObjectIndexBlock.NextObjectIndexBlock);

            foreach (OCADObjectIndex678 ocadObjectIndex in ocadObjectIndexBlock.ObjectIndexList)
            {
                WriteBytes(stream, ocadObjectIndex.LowerLeft.x);
                WriteBytes(stream, ocadObjectIndex.LowerLeft.y);
                WriteBytes(stream, ocadObjectIndex.UpperRight.x);
                WriteBytes(stream, ocadObjectIndex.UpperRight.y);
                WriteInt32_LE(stream, ocadObjectIndex.Pos);
                WriteUInt16_LE(stream, ocadObjectIndex.Len);
                WriteInt16_LE(stream, ocadObjectIndex.Sym);
            }
        }
        /// <summary>
        /// The 9/10 entries add the 4-byte Len and Sym, four single bytes and four shorts, giving
        /// 40 bytes per entry in the order ReadOCADObjects reads them.
        /// </summary>
        public void WriteOCADObjectIndex(Stream stream, OCADObjectIndexBlock ocadObjectIndexBlock)
        {
            //skriv neste objectindexblock adressen...
            WriteInt32_LE(stream, ocadObjectIndexBlock.NextObjectIndexBlock);

            foreach (OCADObjectIndex ocadObjectIndex in ocadObjectIndexBlock.ObjectIndexList)
            {
                WriteBytes(stream, ocadObjectIndex.LowerLeft.x);
                WriteBytes(stream, ocadObjectIndex.LowerLeft.y);
                WriteBytes(stream, ocadObjectIndex.UpperRight.x);
                WriteBytes(stream, ocadObjectIndex.UpperRight.y);
                WriteInt32_LE(stream, ocadObjectIndex.Pos);
                WriteInt32_LE(stream, ocadObjectIndex.Len);
                WriteInt32_LE(stream, ocadObjectIndex.Sym);
                WriteByte(stream, ocadObjectIndex.ObjType);
                WriteByte(stream, ocadObjectIndex.EncryptedMode);
                WriteByte(stream, ocadObjectIndex.Status);
                WriteByte(stream, ocadObjectIndex.ViewType);
                WriteInt16_LE(stream, ocadObjectIndex.Color);
                WriteInt16_LE(stream, ocadObjectIndex.Res1);
                WriteInt16_LE(stream, ocadObjectIndex.ImpLayer);
                WriteInt16_LE(stream, ocadObjectIndex.Res2);
            }
        }
        /// <summary>
        /// Writes the objects back to back with no gaps. Each record's size must equal the Len its
        /// index entry gives, 32 + 8 × nItem, or every later Pos points into the wrong record.
        /// ReasId must therefore hold 16 characters.
        /// </summary>
        public void WriteOCADObject(Stream stream, List<OCADObject67> ocadObjectList)
        {
            foreach (OCADObject67 ocadObject in ocadObjectList)
            {
                WriteInt16_LE(stream, ocadObject.Sym);
                WriteByte(stream, ocadObject.Otp);
                WriteByte(stream, ocadObject.UniCode);
                WriteInt16_LE(stream, ocadObject.nItem);
                WriteInt16_LE(stream, ocadObject.nText);
                WriteInt16_LE(stream, ocadObject.Ang);
                WriteInt16_LE(stream, ocadObject.Res1);
                WriteInt32_LE(stream, ocadObject.ResHeight);
                WriteChar(stream, ocadObject.ReasId);
                // The loop runs over Poly.Length while nItem was written above. Both writers set
                // nItem from the same list the polygon comes from, so the two agree.
                for (int i = 0; i < ocadObject.Poly.Length; i++)
                {
                    WriteBytes(stream, ocadObject.Poly[i].x);
                    WriteBytes(stream, ocadObject.Poly[i].y);
                }
            }
        }
        /// <summary>
        /// Writes the 40-byte fixed part in the same field order readObject uses, then the
        /// coordinates, with no gaps between objects.
        /// </summary>
        public void WriteOCADObject(Stream stream, List<OCADObject> ocadObjectList)
        {
            foreach (OCADObject ocadObject in ocadObjectList)
            {
                WriteInt32_LE(stream, ocadObject.Sym);
                WriteByte(stream, ocadObject.Otp);
                WriteByte(stream, ocadObject.Res0);
                WriteInt16_LE(stream, ocadObject.Ang);
                WriteInt32_LE(stream, ocadObject.nItem);
                WriteInt16_LE(stream, ocadObject.nText);
                WriteInt16_LE(stream, ocadObject.Res1);
                WriteInt32_LE(stream, ocadObject.Col);
                WriteInt16_LE(stream, ocadObject.LineWidth);
                WriteInt16_LE(stream, ocadObject.DiamFlags);
                WriteDouble64_LE(stream, ocadObject.Res2);
                WriteByte(stream, ocadObject.Mark);
                WriteByte(stream, ocadObject.Res3);
                WriteInt16_LE(stream, ocadObject.Res4);
                WriteInt32_LE(stream, ocadObject.Height);
                for (int i = 0; i < ocadObject.Poly.Length; i++)
                {
                    WriteBytes(stream, ocadObject.Poly[i].x);
                    WriteBytes(stream, ocadObject.Poly[i].y);
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Finds the smallest and largest xc and yc over all points, widens the box by symbolExtent
        /// on every side and converts both corners with the given offsets and scale. Example: xc
        /// from 100 to 300, yc from 50 to 80 and extent 10 give corners (90, 40) and (310, 90). The
        /// first element seeds the extremes, so the array must hold at least one point.
        /// </summary>
        private void getObjectExtentCoord(OCADCoord[] ocadCoordArray, int symbolExtent, ref OCADCoord ocadLowerLeftCoord, ref OCADCoord ocadUpperRightCoord, double xOffset, double yOffset, double mapScale)
        {
            int maxEastingCoord = ocadCoordArray[0].xc;
            int minEastingCoord = ocadCoordArray[0].xc;
            int maxNorthingCoord = ocadCoordArray[0].yc;
            int minNorthingCoord = ocadCoordArray[0].yc;
            foreach (OCADCoord ocadCoord in ocadCoordArray)
            {
                if (ocadCoord.xc > maxEastingCoord) maxEastingCoord = ocadCoord.xc;
                if (ocadCoord.xc < minEastingCoord) minEastingCoord = ocadCoord.xc;
                if (ocadCoord.yc > maxNorthingCoord) maxNorthingCoord = ocadCoord.yc;
                if (ocadCoord.yc < minNorthingCoord) minNorthingCoord = ocadCoord.yc;
            }
            ocadLowerLeftCoord = new OCADCoord(minEastingCoord - symbolExtent, minNorthingCoord - symbolExtent, xOffset, yOffset, mapScale);
            ocadUpperRightCoord = new OCADCoord(maxEastingCoord + symbolExtent, maxNorthingCoord + symbolExtent, xOffset, yOffset, mapScale);
        }
        #endregion

        #region MemberFunctions
        private static byte ReadByte(Stream stream)
        {
            byte[] bytes = ReadBytes(stream, 1);
            return bytes[0];
        }
        /// <summary>
        /// Allocates a new array of numberOf bytes and fills it with a single Read call. Any bytes
        /// Read does not supply stay 0, and a count of 0 returns an empty array.
        /// </summary>
        private static byte[] ReadBytes(Stream stream, int numberOf)
        {
            byte[] bytes = new byte[numberOf];

            int countRead = stream.Read(bytes, 0, numberOf);
            if (countRead == -1)
                throw new EndOfStreamException();
            return bytes;
        }
        /// <summary>
        /// Maps each byte to the char with the same code, so 0xE6 becomes U+00E6. For codes below
        /// 256 this is the inverse of WriteChar.
        /// </summary>
        private static char[] ReadChar(Stream stream, int numberOf)
        {
            char[] chars = new char[numberOf];
            byte[] bytes = new byte[numberOf];
            int countRead = stream.Read(bytes, 0, numberOf);
            if (countRead == -1)
                throw new EndOfStreamException();
            for (int i = numberOf - 1; i >= 0; i--)
            {
                chars[i] = (char)bytes[i];
            }
            return chars;
        }

        /// <summary>
        /// Reads an array of integers in a Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <param name="numberOf">Number of items to read.</param>
        /// <returns>Read in array.</returns>
        private static int[] ReadIntArray(Stream stream, int numberOf)
        {
            int[] result = new int[numberOf];
            for (int i = 0; i < result.Length; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int tempByte = stream.ReadByte();

                    if (tempByte == -1)
                        throw new EndOfStreamException();

                    intBytes[j] = (byte)tempByte;
                }

                result[i] = BitConverter.ToInt32(intBytes, 0);
            }

            return result;
        }

        /// <summary>
        /// Reads an unsigned short in Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <returns>Read in value.</returns>
        private static ushort ReadUInt16_LE(Stream stream)
        {
            // Uses the shared ushortBytes buffer; an end of stream partway through throws
            // EndOfStreamException.
            for (int i = 0; i < 2; i++)
            {
                int result = stream.ReadByte();

                if (result == -1)
                    throw new EndOfStreamException();

                ushortBytes[i] = (byte)result;
            }

            return BitConverter.ToUInt16(ushortBytes, 0);
        }
        /// <summary>
        /// Reads an unsigned integer in Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <returns>Read in value.</returns>
        private static uint ReadUInt32_LE(Stream stream)
        {
            for (int i = 0; i < 4; i++)
            {
                int result = stream.ReadByte();

                if (result == -1)
                    throw new EndOfStreamException();

                uintBytes[i] = (byte)result;
            }

            return BitConverter.ToUInt32(uintBytes, 0);
        }
        /// <summary>
        /// Reads an array of unsigned integers in a Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <param name="numberOf">Number of items to read.</param>
        /// <returns>Read in array.</returns>
        private static uint[] ReadUInt32Array_LE(Stream stream, int numberOf)
        {
            uint[] result = new uint[numberOf];

            for (int i = 0; i < numberOf; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int tempByte = stream.ReadByte();

                    if (tempByte == -1)
                        throw new EndOfStreamException();

                    uintBytes[j] = (byte)tempByte;
                }

                result[i] = BitConverter.ToUInt32(uintBytes, 0);
            }

            return result;
        }

        /// <summary>
        /// Reads a signed short in Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <returns>Read in value.</returns>
        private static short ReadInt16_LE(Stream stream)
        {
            // Fills only the first two bytes of the shared intBytes buffer. ToInt16 reads only
            // those two, so leftovers from an earlier 4-byte read do not matter.
            for (int i = 0; i < 2; i++)
            {
                int result = stream.ReadByte();

                if (result == -1)
                    throw new EndOfStreamException();

                intBytes[i] = (byte)result;
            }

            return BitConverter.ToInt16(intBytes, 0);
        }
        /// <summary>
        /// Reads a signed integer in Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <returns>Read in value.</returns>
        private static int ReadInt32_LE(Stream stream)
        {
            // Reads byte by byte, so an end of stream inside the value throws EndOfStreamException
            // instead of returning a partial number.
            for (int i = 0; i < 4; i++)
            {
                int result = stream.ReadByte();

                if (result == -1)
                    throw new EndOfStreamException();

                intBytes[i] = (byte)result;
            }

            return BitConverter.ToInt32(intBytes, 0);
        }
        /// <summary>
        /// Reads a signed long in Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <returns>Read in value.</returns>
        private static long ReadInt64_LE(Stream stream)
        {
            for (int i = 0; i < 8; ++i)
            {
                int n = stream.ReadByte();

                if (n == -1)
                    throw new EndOfStreamException();

                int64Bytes[i] = (byte)n;
            }

            return BitConverter.ToInt64(int64Bytes, 0);
        }
        /// <summary>
        /// Reads a double in Little Endian format.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <returns>Read in value.</returns>
        private static double ReadDouble64_LE(Stream stream)
        {
            // Used for the setup doubles and for the object field Res2.
            for (int i = 0; i < 8; i++)
            {
                int n = stream.ReadByte();

                if (n == -1)
                    throw new EndOfStreamException();

                doubleBytes[i] = (byte)n;
            }

            return BitConverter.ToDouble(doubleBytes, 0);
        }
        /// <summary>
        /// Writes a double in Little Endian format.
        /// </summary>
        private static void WriteDouble64_LE(Stream stream, double value)
        {
            // BitConverter.GetBytes uses the machine's byte order, which is the little-endian
            // order the readers expect on little-endian hosts; the other integer writers below
            // work the same way.
            byte[] writeVals = null;
            writeVals = BitConverter.GetBytes(value);
            stream.Write(writeVals, 0, writeVals.Length);
        }
        /// <summary>
        /// Writes a signed long in Little Endian format.
        /// </summary>
        private static void WriteInt64_LE(Stream stream, long value)
        {
            byte[] writeVals = null;
            writeVals = BitConverter.GetBytes(value);
            stream.Write(writeVals, 0, writeVals.Length);
        }
        /// <summary>
        /// Writes a signed integer in Little Endian format.
        /// </summary>
        private static void WriteInt32_LE(Stream stream, int value)
        {
            byte[] writeVals = null;
            writeVals = BitConverter.GetBytes(value);
            stream.Write(writeVals, 0, writeVals.Length);
        }
        /// <summary>
        /// Writes a unsigned integer in Little Endian format.
        /// </summary>
        private static void WriteUInt32_LE(Stream stream, uint value)
        {
            byte[] writeVals = null;
            writeVals = BitConverter.GetBytes(value);
            stream.Write(writeVals, 0, writeVals.Length);
        }
        /// <summary>
        /// Writes an array of unsigned integers in a Little Endian format.
        /// </summary>
        private static void WriteUInt32Array_LE(Stream stream, uint[] value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                WriteUInt32_LE(stream, value[i]);
            }
        }
        /// <summary>
        /// Writes a signed short in Little Endian format.
        /// </summary>
        private static void WriteInt16_LE(Stream stream, short value)
        {
            byte[] writeVals = null;
            writeVals = BitConverter.GetBytes(value);
            stream.Write(writeVals, 0, writeVals.Length);
        }
        /// <summary>
        /// Writes a char array.
        /// </summary>
        private static void WriteChar(Stream stream, char[] value)
        {
            // Each char is cast to a byte, so only its low 8 bits are kept: U+0141 is written as
            // 0x41.
            byte[] writeVals = new byte[value.Length];
            for (int i = 0; i < value.Length; i++)
                writeVals[i] = (byte)value[i];
            stream.Write(writeVals, 0, writeVals.Length);
        }
        /// <summary>
        /// Writes an unsigned short in Little Endian format.
        /// </summary>
        private static void WriteUInt16_LE(Stream stream, ushort value)
        {
            byte[] writeVals = null;
            writeVals = BitConverter.GetBytes(value);
            stream.Write(writeVals, 0, writeVals.Length);
        }

        /// <summary>
        /// Writes a byte.
        /// </summary>
        private static void WriteByte(Stream stream, byte value)
        {
            stream.WriteByte(value);
        }

        /// <summary>
        /// Writes a byte array.
        /// </summary>
        private static void WriteBytes(Stream stream, byte[] value)
        {
            stream.Write(value, 0, value.Length);
        }

        /// <summary>
        /// Writes a signed byte array.
        /// </summary>
        private static void WriteSbyte(Stream stream, sbyte[] value)
        {
            byte[] writeVals = new byte[value.Length];
            // Buffer.BlockCopy copies the raw bytes, so -1 is written as 0xFF.
            Buffer.BlockCopy(value, 0, writeVals, 0, writeVals.Length);
            stream.Write(writeVals, 0, writeVals.Length);
        }
        #endregion

    }
}
