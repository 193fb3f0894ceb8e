/*
 * Reads LAS point files whose points use record format 1, and writes point collections back out in
 * that format. On the read path, Read opens the file and ReadLASPoints first fills the header
 * through ReadLASFileHeader, which checks the signature and version, then seeks to the point data
 * and decodes one record at a time with ReadLASFileRecord. Each record either becomes a LaserPoint
 * with running class and return counts, or is kept in PointDataRecords. On the write path, records
 * and header are rebuilt from the LaserPoints and converted to scaled integers, then WriteLAS
 * writes the header and records in the order they are read. Both record loops post progress to the
 * form every 10000 records and check a stop event after each record, so they need the
 * three-argument constructor.
 */
using System.IO;
using System.Collections.ObjectModel;
using System.Threading;
using System;
using System.Globalization;

namespace LaserScanning
{
    /// <summary>
    /// Specifications for LAS file format.
    /// 
    /// Just at the end of writing a LAS file, the X, Y and Z coordinates are updated with the offset values.
    /// By that time, the calculated record values aren't used anymore. Only for reading purpose.
    /// </summary>
    public class LASFile
    {
        #region Member variables

        /// <summary>
        /// Set only by ReadInFileToLaserData and never cleared here, so every later Read on the
        /// same instance also converts records straight into LaserPoints.
        /// </summary>
        private bool m_ReadDirectToLaserData;
        private string m_Filepath = null;

        /// <summary>
        /// Filled by ReadLASFileHeader while reading; Write(fileName, laserPoints) resets it and
        /// refills it from the new records before anything is written.
        /// </summary>
        private LASFileHeader m_FileHeader = new LASFileHeader();
        /// <summary>
        /// Holds raw records on a non-direct read, or the records built for writing;
        /// WriteLASFileRecord always writes from this collection.
        /// </summary>
        private Collection<LASPointDataRecordFormat1> m_PointDataRecords = new Collection<LASPointDataRecordFormat1>();
        private LaserPoint.PointClass m_PointClass = LaserPoint.PointClass.NeverClassified;

        // Thread related stuff
        private ManualResetEvent m_EventStop = null;
        /// <summary>
        /// Set by the read or write loop when it stops on a cancel request, so the thread that set
        /// m_EventStop can wait for the stop to complete.
        /// </summary>
        private ManualResetEvent m_EventStopped = null;
        /// <summary>
        /// Every progress and finish message is posted through Invoke on this form's
        /// m_DelegateAddString and m_DelegateThreadFinished delegates.
        /// </summary>
        private frmMain m_form;

        #endregion Member variables

        #region Constructor

        /// <summary>
        /// Leaves the events and form null; ReadLASFileHeader and ReadLASFileRecord still work, but
        /// the record loops dereference m_EventStop after each record.
        /// </summary>
        public LASFile()
        {
        }

        /// <summary>
        /// The caller keeps eventStop to request a cancel and waits on eventStopped to learn that
        /// the worker has stopped.
        /// </summary>
        public LASFile(ManualResetEvent eventStop, ManualResetEvent eventStopped, frmMain form)
        {
            this.m_EventStop = eventStop;
            this.m_EventStopped = eventStopped;
            this.m_form = form;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Assigning a collection here replaces what Write(fileName) will write; the records' X, Y
        /// and Z integers must already be set.
        /// </summary>
        public Collection<LASPointDataRecordFormat1> PointDataRecords
        {
            get { return this.m_PointDataRecords; }
            set { this.m_PointDataRecords = value; }
        }

        public LASFileHeader FileHeader
        {
            get { return this.m_FileHeader; }
            set { this.m_FileHeader = value; }
        }

       /// <summary>
       /// Only stored; none of the read or write methods here consult it, since they take the file
       /// name as a parameter.
       /// </summary>
       public string FilePath
        {
            get { return this.m_Filepath; }
            set { this.m_Filepath = value; }
        }

        #endregion Properties

        #region Read Methods

        /// <summary>
        /// Read the LAS file directly in to LaserData
        /// </summary>
        /// <param name="filename">Filename of LAS file</param>
        /// <param name="laserPoints">Where to put all the LAS file records</param>
        /// <param name="numberOfClassifications">A list of classifications the amount of every class</param>
        public void ReadInFileToLaserData(string filename, ref Collection<LaserPoint> laserPoints, ref int[] numberOfClassifications, ref int numberOfFirstReturns, ref int numberOfLastReturns)
        {
            // The flag has to be set before Read, because ReadLASPoints chooses between
            // LaserPoints and raw records for each record it decodes.
            this.m_ReadDirectToLaserData = true;
            this.Read(filename, ref laserPoints, ref numberOfClassifications, ref numberOfFirstReturns, ref numberOfLastReturns);
        }

        /// <exception cref="System.ArgumentNullException">Path is null.</exception>
        public void Read(string fileName, ref Collection<LaserPoint> laserPoints, ref int[] numberOfClassifications, ref int numberOfFirstReturns, ref int numberOfLastReturns)
        {
            // An empty name is rejected with the same ArgumentNullException as a null one.
            if (String.IsNullOrEmpty(fileName))
                throw new System.ArgumentNullException("fileName");

            // FileMode.Open requires the file to exist; the using block closes it even when
            // reading throws or is cancelled.
            using (System.IO.FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                this.ReadLASPoints(fs, ref laserPoints, ref numberOfClassifications, ref numberOfFirstReturns, ref numberOfLastReturns);
            }
        }

        public void ReadLASPoints(Stream stream, ref Collection<LaserPoint> laserPoints, ref int[] numberOfClassifications, ref int numberOfFirstReturns, ref int numberOfLastReturns)
        {
            // Go to stream start position and read the file header.
            ReadLASFileHeader(stream);

            // Only point format 1 is decoded; any other format ID stops the read before any point
            // is read.
            if (this.m_FileHeader.PointDataFormatID != 1)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "PointDataRecordFormat {0} is not supported.", this.m_FileHeader.PointDataFormatID);
                throw new System.IO.FileLoadException(message);
            }

            // Go to stream offset position and create LASPointData.
            stream.Seek(this.m_FileHeader.OffsetToPointData, SeekOrigin.Begin);

            // Local variables...
            int currentPointRecordIdx = 0;
            // The ready message reports currentPointRecordIdx, which equals TotalRec after a
            // complete read.
            int percent = 0;
            // The header count is unsigned; counts above int.MaxValue wrap to a negative total,
            // and then no record is read.
            int TotalRec = (int) this.m_FileHeader.NumberOfPointRecords;
            // The record length comes from the header; a length of 28 or less skips nothing, so
            // each record is consumed as exactly 28 bytes.
            int RecLength = this.m_FileHeader.PointDataRecordLength;
            string msg;
            // Old raw records are dropped, but the caller's laserPoints collection is not cleared,
            // so a direct read appends to whatever it already holds.
            this.PointDataRecords.Clear();

            // Read LAS file records
            while (currentPointRecordIdx < TotalRec)
            {
                // The header's count bounds the loop, so trailing bytes past the last record are
                // not read as points.
                try
                {
                    // Read LAS file records
                    LASPointDataRecordFormat1 record = ReadLASFileRecord(stream);
                    // A record longer than the 28 bytes read carries extra bytes: skip them.
                    if (RecLength > LASPointDataRecordFormat1.POINT_DATA_RECORD_LENGTH)
                        stream.Seek(RecLength - LASPointDataRecordFormat1.POINT_DATA_RECORD_LENGTH, SeekOrigin.Current);

                    // Shall we load directly to LaserData
                    if (m_ReadDirectToLaserData)
                    {
                        // The LaserPoint is built from the real coordinates, not from the stored
                        // integers, so scale and offset are already applied.
                        laserPoints.Add(new LaserPoint(record.Xcoord, record.Ycoord, record.Zcoord, record.Intensity,
                            record.ReturnNumber, record.NumberOfReturns, record.Classification));
                        // A classification outside the array's length is not counted; with a
                        // 32-element array every five-bit classification value has a slot.
                        if (record.Classification >= 0 && record.Classification < numberOfClassifications.Length)
                            numberOfClassifications[record.Classification]++;
                        // A single-return point, with ReturnNumber 1 and NumberOfReturns 1, is
                        // counted both as a first and as a last return.
                        if (record.ReturnNumber == 1)
                            numberOfFirstReturns++;
                        if (record.ReturnNumber == record.NumberOfReturns)
                            numberOfLastReturns++;
                    }
                    else
                    {
                        this.PointDataRecords.Add(record);
                    }
                    currentPointRecordIdx++;

                    // Send progress information to screen LED
                    if ((currentPointRecordIdx % 10000) == 0)
                    {
                        // The multiply is done in long; for example 50000 of 200000 records gives
                        // 100 × 50000 / 200000 = 25 percent.
                        percent = TotalRec > 0 ? (int)((100L * currentPointRecordIdx) / TotalRec) : 0;
                        msg = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Read_Read", GeneralClient.UserLanguage) + percent.ToString() + "%";
                        // Invoke runs the delegate on the form's thread and blocks this reader
                        // until it has run.
                        m_form.Invoke(m_form.m_DelegateAddString, msg);
                        Thread.Sleep(1);    // Give other threads a chance to run
                    }

                    // Check if read should be canceled 
                    if (m_EventStop.WaitOne(0, true))
                    {
                        // On cancel only the raw records are discarded; points already added to
                        // laserPoints and the counts already incremented stay as they are.
                        this.PointDataRecords.Clear();
                        // The finished delegate is not invoked on this path; the caller learns of
                        // the stop only through m_EventStopped.
                        this.m_EventStopped.Set();
                        return;
                    }
                }
                catch (System.IO.IOException)
                {
                    // A read failure before the header's count is reached (a truncated file or a
                    // disk error) ends reading with the error, which the caller shows; the ready
                    // message below is then not posted.
                    throw;
                }
            }

            // CleanUp and exit
            msg = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Read_Ready", GeneralClient.UserLanguage) + currentPointRecordIdx;
            // The ready message is posted before the finished delegate, so the form shows the
            // final count before it handles the thread's end.
            m_form.Invoke(m_form.m_DelegateAddString, msg);
            m_form.Invoke(m_form.m_DelegateThreadFinished, null);
        }

        /// <summary>
        /// Reads from the stream's current position and does not seek, so the caller must hand over
        /// a stream positioned at the file start, as Read does with a freshly opened file.
        /// </summary>
        public void ReadLASFileHeader(Stream stream)
        {
            // File Signature
            m_FileHeader.FileSignature = ReadSBytes(stream, m_FileHeader.FileSignature.Length);
            // The number of signature bytes read is the length of the header's existing
            // FileSignature array, so that array must already have its size.
            string signature = LASFile.SByte2String(m_FileHeader.FileSignature);
            if (signature != "LASF")
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Invalid FileCode encountered. Expecting {0}.", "LASF");
                throw new System.IO.FileLoadException(message);
            }

            // Skip 4 item 16 bytes
            ushort fileSourceId = ReadUInt16_LE(stream);
            ushort globalEncoding = ReadUInt16_LE(stream);
            uint projectId = ReadUInt32_LE(stream);
            ushort projectId2 = ReadUInt16_LE(stream);
            ushort projectId3 = ReadUInt16_LE(stream);
            byte[] projectId4 = new byte[8];
            projectId4 = ReadBytes(stream, 8);

            // Version Major
            m_FileHeader.VersionMajor = ReadByte(stream);
            // Only major version 1 is accepted; anything else ends the read with an IOException
            // before the minor version is read.
            if (m_FileHeader.VersionMajor != 1)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Invalid major fileversion encountered. Expecting {0}.", 1);
                throw new System.IO.IOException(message);

            }

            // Version minor
            m_FileHeader.VersionMinior = ReadByte(stream);
            // Minor versions 0 and 1 are still read after a warning box, which must be dismissed
            // before reading continues; 1.2 passes silently.
            if (m_FileHeader.VersionMinior < 2)
            {
                CommonFunctions.ShowMessageBox_Warning("Warning! LAS file version " + m_FileHeader.VersionMajor + "." + m_FileHeader.VersionMinior +
                    " is not fully tested", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            // Together with the checks above, only versions 1.0, 1.1 and 1.2 get past this point.
            if (m_FileHeader.VersionMinior > 2)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Invalid minior fileversion encountered. Expecting not bigger than {0}.", 2);
                throw new System.IO.IOException(message);
            }

            // Skip SystemIdentifier and GeneratingSoftware
            sbyte[] systemIdentifier = new sbyte[32];
            // SystemIdentifier and GeneratingSoftware are 32 bytes each and are read only to
            // advance the stream; neither is stored in the header.
            systemIdentifier = ReadSBytes(stream, 32);
            sbyte[] generatingSoftware = new sbyte[32];
            generatingSoftware = ReadSBytes(stream, 32);
            string sw = SByte2String(generatingSoftware);

            m_FileHeader.FileCreationDayOfYear = ReadUInt16_LE(stream);
            m_FileHeader.FileCreationYear = ReadUInt16_LE(stream);
            m_FileHeader.HeaderSize = ReadUInt16_LE(stream);
            // ReadLASPoints seeks to this offset, so the point data position comes from the header
            // and not from how many header bytes were read here.
            m_FileHeader.OffsetToPointData = ReadUInt32_LE(stream);
            m_FileHeader.NumberOfVariableLengthRecords = ReadUInt32_LE(stream);
            m_FileHeader.PointDataFormatID = ReadByte(stream);
            // Records are read in the 28-byte format 1 layout; ReadLASPoints skips any bytes a
            // longer record length adds.
            m_FileHeader.PointDataRecordLength = ReadUInt16_LE(stream);
            // Read as an unsigned 32-bit count; ReadLASPoints casts it to int to bound its loop.
            m_FileHeader.NumberOfPointRecords = ReadUInt32_LE(stream);
            // Five counts, one for each return number from 1 to 5.
            m_FileHeader.NumberOfPointsByReturn = ReadUInt32Array_LE(stream, 5);
            // The scale factors and offsets are needed by ReadLASFileRecord for every record, so
            // the header must be read before any point.
            m_FileHeader.XScaleFactor = ReadDouble64_LE(stream);
            m_FileHeader.YScaleFactor = ReadDouble64_LE(stream);
            m_FileHeader.ZScaleFactor = ReadDouble64_LE(stream);
            m_FileHeader.XOffset = ReadDouble64_LE(stream);
            m_FileHeader.YOffset = ReadDouble64_LE(stream);
            m_FileHeader.ZOffset = ReadDouble64_LE(stream);
            // Each axis stores its maximum before its minimum, and WriteLASFileHeader keeps the
            // same order.
            m_FileHeader.MaxX = ReadDouble64_LE(stream);
            m_FileHeader.MinX = ReadDouble64_LE(stream);
            m_FileHeader.MaxY = ReadDouble64_LE(stream);
            m_FileHeader.MinY = ReadDouble64_LE(stream);
            m_FileHeader.MaxZ = ReadDouble64_LE(stream);
            m_FileHeader.MinZ = ReadDouble64_LE(stream);

            //Last 2 bytes reserved
            this.m_FileHeader.Rest = ReadBytes(stream, 2);
        }

        // Read up more memory during file read so the GC will be called less often
        private static byte[] ushortBytes = new byte[2];
        /// <summary>
        /// The scratch buffers are static, so one set is shared by every LASFile instance and
        /// thread; each reader fills one completely before converting it.
        /// </summary>
        private static byte[] uintBytes = new byte[4];
        private static byte[] intBytes = new byte[4];
        private static byte[] int64Bytes = new byte[8];
        private static byte[] doubleBytes = new byte[8];

        /// <summary>
        /// Consumes exactly 28 bytes from the current position: three 4-byte coordinates, 2 bytes
        /// intensity, two bit-field bytes, scan angle, user data, 2 bytes source ID and an 8-byte
        /// GPS time.
        /// </summary>
        public LASPointDataRecordFormat1 ReadLASFileRecord(Stream stream)
        {
            LASPointDataRecordFormat1 point = new LASPointDataRecordFormat1();

            #region Read from stream

            //Coordinates
            int xAsInt = ReadInt32_LE(stream);
            // X keeps the stored integer for writing back unchanged, while Xcoord holds the real
            // coordinate computed from the header's X scale and offset.
            point.X = xAsInt;
            point.Xcoord = point.GetRealCoordinate(xAsInt, this.m_FileHeader.XScaleFactor, this.m_FileHeader.XOffset);

            int yAsInt = ReadInt32_LE(stream);
            point.Y = yAsInt;
            point.Ycoord = point.GetRealCoordinate(yAsInt, this.m_FileHeader.YScaleFactor, this.m_FileHeader.YOffset);

            int zAsInt = ReadInt32_LE(stream);
            point.Z = zAsInt;
            point.Zcoord = point.GetRealCoordinate(zAsInt, this.m_FileHeader.ZScaleFactor, this.m_FileHeader.ZOffset);

            //Intesity
            point.Intensity = ReadUInt16_LE(stream);

            //ReturnNumber
            byte byteUsingReturnNumber = ReadByte(stream);
            // The first bit-field byte is split into three, three, one and one bits by these index
            // ranges; WriteLASFileRecord packs the same ranges, so a read record is written back
            // with the same fields.
            int[] bitsInformationByte1 = point.Byte2BitArray(byteUsingReturnNumber);
            point.ReturnNumber = point.BitArray2Number(bitsInformationByte1, 0, 2);
            point.NumberOfReturns = point.BitArray2Number(bitsInformationByte1, 3, 5);
            point.ScanDirectionFlag = point.BitArray2Number(bitsInformationByte1, 6, 6);
            point.EdgeOfFlightLine = point.BitArray2Number(bitsInformationByte1, 7, 7);

            //Classification
            byte byteUsingClassification = ReadByte(stream);
            // The classification takes five bits, indices 0 to 4, leaving one bit each for the
            // synthetic, key-point and withheld flags.
            int[] bitsInformationByte2 = point.Byte2BitArray(byteUsingClassification);
            point.Classification = point.BitArray2Number(bitsInformationByte2, 0, 4);
            point.Synthetic = point.BitArray2Number(bitsInformationByte2, 5, 5);
            point.KeyPoint = point.BitArray2Number(bitsInformationByte2, 6, 6);
            point.Witheld = point.BitArray2Number(bitsInformationByte2, 7, 7);

            //ScanAngleRank
            point.ScanAngleRank = ReadSByte(stream);

            //User data
            point.UserData = ReadByte(stream);

            //PointSourceID
            point.PointSourceID = ReadUInt16_LE(stream);

            //GPSTime
            point.GPSTime = ReadDouble64_LE(stream);

            return point;

            #endregion Read from stream
        }

        #endregion Read Methods

        #region Write

        /// <exception cref="System.ArgumentNullException">Path is null.</exception>
        public void Write(string fileName, Collection<LaserPoint> laserPoints)
        {
            if (String.IsNullOrEmpty(fileName))
                throw new System.ArgumentNullException("fileName");

 	        // Show progress information
            string prefix = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Write_Write", GeneralClient.UserLanguage);
            // The write prefix is posted before any work so the form shows activity during record
            // building.
            m_form.Invoke(m_form.m_DelegateAddString, prefix);

            // Clearing empties the old collection object itself, so anyone still holding it from
            // PointDataRecords sees it empty before the new one is assigned.
            this.m_PointDataRecords.Clear();
            
            
            // Create a collection of point records based on LaserData
            this.m_PointDataRecords = createLASFileRecords(laserPoints);
            // The header is reset and then filled from the new records before
            // updateRecordsCoordinate runs, because that step reads the header's scale factors and
            // offsets.
            this.m_FileHeader.Initialize();
            // Create header info
            this.m_FileHeader.SetHeaderInfo(this.m_PointDataRecords);
            // Two zero bytes fill Rest, which WriteLASFileHeader writes after MinZ.
            this.m_FileHeader.Rest = new byte[2];
            // Only after this call do the records carry the scaled integers that
            // WriteLASFileRecord writes.
            updateRecordsCoordinate();
            
            // Write LASFile to disc
            WriteLAS(fileName, m_FileHeader, PointDataRecords);

            // Show progress information
            prefix = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Write_Ready", GeneralClient.UserLanguage) + laserPoints.Count;
            m_form.Invoke(m_form.m_DelegateAddString, prefix);
            m_form.Invoke(m_form.m_DelegateThreadFinished, null);
        }

        /// <exception cref="System.ArgumentNullException">Path is null.</exception>
        public void Write(string fileName)
        {
            // Writes the current header and records unchanged, for example after a non-direct read
            // that filled both.
            if (String.IsNullOrEmpty(fileName))
                throw new System.ArgumentNullException("fileName");

            // The header is null only if the FileHeader setter was given null, and the records
            // only if PointDataRecords was set to null.
            if (m_FileHeader != null && this.PointDataRecords != null)
            {
                // Show progress information
                string prefix = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Write_Write", GeneralClient.UserLanguage);
                m_form.Invoke(m_form.m_DelegateAddString, prefix);

                // Write LAS file to disc
                WriteLAS(fileName, m_FileHeader, PointDataRecords);

                // Show progress information
                prefix = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Write_Ready", GeneralClient.UserLanguage) + PointDataRecords.Count;
                m_form.Invoke(m_form.m_DelegateAddString, prefix);
                m_form.Invoke(m_form.m_DelegateThreadFinished, null);
            }
            else
            {
                CommonFunctions.ShowMessageBox_Error("Missing LAS file", GeneralClient.Application + "-" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The fileHeader parameter is not used further; the writers below always use the
        /// instance header and records.
        /// </summary>
        public void WriteLAS(string fileName, LASFileHeader fileHeader, Collection<LASPointDataRecordFormat1> records)
        {
            // FileMode.Create replaces an existing file, so a failed or cancelled write leaves a
            // partial file at that path.
            using (System.IO.FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                this.WriteLAS(fs, fileHeader, records);
            }
        }

        /// <summary>
        /// IOExceptions from header or record writing reach the caller, so a failed disk write
        /// is not reported as saved.
        /// </summary>
        public void WriteLAS(Stream stream, LASFileHeader fileHeader, Collection<LASPointDataRecordFormat1> records)
        {
            // Write LAS data
            try
            {
                // The header is written first so the records follow it in the stream.
                WriteLASFileHeader(stream);
            }
            catch (System.IO.IOException)
            {
                throw;
            }

            try
            {
                WriteLASFileRecord(stream);
            }
            catch (System.IO.IOException)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the header fields in the same order ReadLASFileHeader reads them, including the
        /// project and identifier fields that reading skips and the two Rest bytes at the end.
        /// </summary>
        public void WriteLASFileHeader(Stream stream)
        {
            //File signature
            WriteSbyte(stream, m_FileHeader.FileSignature); // 4 bytes (char)

            WriteUInt16_LE(stream, m_FileHeader.FileSourceID);

            WriteUInt16_LE(stream, m_FileHeader.GlobalEncoding);

            WriteUInt32_LE(stream, m_FileHeader.ProjectID1);

            WriteUInt16_LE(stream, m_FileHeader.ProjectID2);

            WriteUInt16_LE(stream, m_FileHeader.ProjectID3);

            WriteBytes(stream, m_FileHeader.ProjectID4);

            WriteByte(stream, m_FileHeader.VersionMajor);

            WriteByte(stream, m_FileHeader.VersionMinior);

            WriteSbyte(stream, m_FileHeader.SystemIdentifier);

            WriteSbyte(stream, m_FileHeader.GeneratingSoftware);

            WriteUInt16_LE(stream, m_FileHeader.FileCreationDayOfYear);

            WriteUInt16_LE(stream, m_FileHeader.FileCreationYear);

            WriteUInt16_LE(stream, m_FileHeader.HeaderSize);

            WriteUInt32_LE(stream, m_FileHeader.OffsetToPointData);

            WriteUInt32_LE(stream, m_FileHeader.NumberOfVariableLengthRecords);

            WriteByte(stream, m_FileHeader.PointDataFormatID);

            WriteUInt16_LE(stream, m_FileHeader.PointDataRecordLength);

            WriteUInt32_LE(stream, m_FileHeader.NumberOfPointRecords);

            // Writes as many counts as the array holds; after a read it holds five.
            WriteUInt32Array_LE(stream, m_FileHeader.NumberOfPointsByReturn);

            WriteDouble64_LE(stream, m_FileHeader.XScaleFactor);

            WriteDouble64_LE(stream, m_FileHeader.YScaleFactor);

            WriteDouble64_LE(stream, m_FileHeader.ZScaleFactor);

            WriteDouble64_LE(stream, m_FileHeader.XOffset);

            WriteDouble64_LE(stream, m_FileHeader.YOffset);

            WriteDouble64_LE(stream, m_FileHeader.ZOffset);

            WriteDouble64_LE(stream, m_FileHeader.MaxX);

            WriteDouble64_LE(stream, m_FileHeader.MinX);

            WriteDouble64_LE(stream, m_FileHeader.MaxY);

            WriteDouble64_LE(stream, m_FileHeader.MinY);

            WriteDouble64_LE(stream, m_FileHeader.MaxZ);

            WriteDouble64_LE(stream, m_FileHeader.MinZ);

            // Rest must not be null here; both reading and Write(fileName, laserPoints) assign it
            // two bytes.
            WriteBytes(stream, m_FileHeader.Rest);
        }

        /// <summary>
        /// Writes the instance's PointDataRecords, not the records passed to WriteLAS, at 28 bytes
        /// per record and in collection order.
        /// </summary>
        public void WriteLASFileRecord(Stream stream)
        {
            // Local variables...
            int TotalRecords = this.PointDataRecords.Count;
            int currentPointRecordIdx = 0;
            int percent = 0;
            string msg;
            int[] bits;
            int[] bits2;
            sbyte[] bits3;

            // The collection must not change while this loop runs, since a foreach over it throws
            // on modification.
            foreach (LASPointDataRecordFormat1 record in this.PointDataRecords)
            {
                // Send progress information to screen LED
                currentPointRecordIdx++;
                if ((currentPointRecordIdx % 10000) == 0)
                {
                    // Runs only once 10000 records are written, so TotalRecords is never zero
                    // here. The multiply is done in long so it cannot overflow int.
                    percent = (int)((100L * currentPointRecordIdx) / TotalRecords);
                    msg = GeneralClient.GetLedText(GeneralClient.Application, "LASFile", "Write_Point", GeneralClient.UserLanguage) + percent.ToString() + "%";
                    this.m_form.Invoke(this.m_form.m_DelegateAddString, msg);
                    Thread.Sleep(1);    // Give other threads a chance to run
                }

                // X, Y and Z are the scaled integers, either as read from a file or as set by
                // updateRecordsCoordinate.
                WriteInt32_LE(stream, record.X);

                WriteInt32_LE(stream, record.Y);

                WriteInt32_LE(stream, record.Z);

                WriteUInt16_LE(stream, record.Intensity);

                // Create byte using return number
                bits = new int[8];
                // A fresh array for each record keeps bits from the previous record from leaking
                // into this byte.
                record.Number2BitArray(ref bits, record.ReturnNumber, 0, 2);
                record.Number2BitArray(ref bits, record.NumberOfReturns, 3, 5);
                record.Number2BitArray(ref bits, record.ScanDirectionFlag, 6, 6);
                record.Number2BitArray(ref bits, record.EdgeOfFlightLine, 7, 7);
                WriteByte(stream, record.BitArray2Byte(bits));

                // Create byte using classification
                bits2 = new int[8];
                // The classification goes into bits 0 to 4, matching the range ReadLASFileRecord
                // decodes.
                record.Number2BitArray(ref bits2, record.Classification, 0, 4);
                record.Number2BitArray(ref bits2, record.Synthetic, 5, 5);
                record.Number2BitArray(ref bits2, record.KeyPoint, 6, 6);
                record.Number2BitArray(ref bits2, record.Witheld, 7, 7);
                WriteByte(stream, record.BitArray2Byte(bits2));

                // Write ScanAngleRank to binarystream
                sbyte[] scanAngleRank = new sbyte[1];
                // The scan angle is wrapped in a one-element array because WriteSbyte takes
                // arrays.
                scanAngleRank[0] = record.ScanAngleRank;
                WriteSbyte(stream, scanAngleRank);

                WriteByte(stream, record.UserData);

                WriteUInt16_LE(stream, record.PointSourceID);

                WriteDouble64_LE(stream, record.GPSTime);

                // Check if write should be canceled 
                if (m_EventStop.WaitOne(0, true))
                {
                    // Cancel takes effect after the current record is complete; WriteLAS then
                    // returns normally, and Write goes on to post its ready message and finished
                    // delegate.
                    this.m_EventStopped.Set();
                    return;
                }
            }
        }


        /// <summary>
        /// Create a collection of point records based on LaserData
        /// </summary>
        private Collection<LASPointDataRecordFormat1> createLASFileRecords(Collection<LaserPoint> laserPoints)
        {
            // A new collection is built and returned, keeping the order of the input points.
            Collection<LASPointDataRecordFormat1> tmpPointdata = new Collection<LASPointDataRecordFormat1>();
            LASPointDataRecordFormat1 LPdr;

            foreach (LaserPoint lPoint in laserPoints)
            {
                LPdr = new LASPointDataRecordFormat1();

                // Only the real coordinates are set here; the integer X, Y and Z are computed
                // later by updateRecordsCoordinate.
                LPdr.Xcoord = lPoint.X;

                LPdr.Ycoord = lPoint.Y;

                LPdr.Zcoord = lPoint.Z;

                // The cast narrows the intensity to the record's 16-bit field.
                LPdr.Intensity = (ushort)lPoint.Intensity;

                LPdr.ReturnNumber = lPoint.ReturnNumber;

                LPdr.NumberOfReturns = lPoint.NumberOfReturns;

                // Fields that LaserPoint does not carry, here the scan direction and edge flags,
                // are written as zero.
                LPdr.ScanDirectionFlag = 0;

                LPdr.EdgeOfFlightLine = 0;

                // The record takes its classification from the point's ClassificationPointClass.
                LPdr.Classification = lPoint.ClassificationPointClass;

                // The synthetic, key-point and withheld flags, scan angle, user data, source ID
                // and GPS time all become zero, since LaserPoint has none of them.
                LPdr.Synthetic = 0;

                LPdr.KeyPoint = 0;

                LPdr.Witheld = 0;

                LPdr.ScanAngleRank = 0;

                LPdr.UserData = 0;

                LPdr.PointSourceID = 0;

                LPdr.GPSTime = 0;

                tmpPointdata.Add(LPdr);
            }
            return tmpPointdata;
        }

        #endregion Write

        #region Read/Write Functions

        /// <summary>
        /// Each char is cast to sbyte, keeping its low 8 bits, so ASCII text maps one byte per
        /// character.
        /// </summary>
        private static sbyte[] String2SByte(string value)
        {
            sbyte[] v = new sbyte[value.Length];
            char[] carr = value.ToCharArray();
            for (int i = 0; i < carr.Length; i++)
            {
                v[i] = (sbyte)carr[i];
            }
            return v;
        }

        /// <summary>
        /// Builds the string one char per signed byte, so "LASF" bytes compare equal to the literal
        /// in ReadLASFileHeader.
        /// </summary>
        private static string SByte2String(sbyte[] sb)
        {
            string s = "";
            for (int i = 0; i <= sb.Length - 1; i++)
            {
                s = s + (char)sb[i];
            }
            return s;
        }


        /// <summary>
        /// Reinterprets the single unsigned byte as signed, turning 255 into -1.
        /// </summary>
        private static sbyte ReadSByte(Stream stream)
        {
            sbyte[] sbytes = new sbyte[1];
            byte[] bytes = new byte[1];
            int value = stream.Read(bytes, 0, 1);
            if (value == -1)
                throw new System.IO.EndOfStreamException();

            for (int i = 0; i >= 0; i--)
            {
                sbytes[i] = (sbyte)(bytes[i]);
            }

            return sbytes[0];
        }

        /// <summary>
        /// Copies the bytes read into a signed array of the same length.
        /// </summary>
        private static sbyte[] ReadSBytes(Stream stream, int numberOf)
        {
            sbyte[] sbytes = new sbyte[numberOf];
            byte[] bytes = new byte[numberOf];
            int value = stream.Read(bytes, 0, numberOf);
            if (value == -1)
                throw new System.IO.EndOfStreamException();

            for (int i = numberOf - 1; i >= 0; i--)
            {
                sbytes[i] = (sbyte)(bytes[i]);
            }

            return sbytes;
        }

        /// <summary>
        /// Returns the first element of a one-byte read.
        /// </summary>
        private static byte ReadByte(Stream stream)
        {
            byte[] byteArr = ReadBytes(stream, 1);
            return byteArr[0];
        }

        private static byte[] ReadBytes(Stream stream, int numberOf)
        {
            byte[] bytes = new byte[numberOf];
            int value = stream.Read(bytes, 0, numberOf);
            if (value == -1)
                throw new System.IO.EndOfStreamException();

            return bytes;
        }

        /// <summary>
        /// Reads into the shared four-byte intBytes buffer, so numberOf may not exceed 4.
        /// </summary>
        private static char[] ReadChar(Stream stream, int numberOf)
        {
            char[] chars = new char[numberOf];
            int value = stream.Read(intBytes, 0, numberOf);
            if (value == -1)
                throw new System.IO.EndOfStreamException();

            for (int i = numberOf - 1; i >= 0; i--)
            {
                chars[i] = (char)(intBytes[i]);
            }

            return chars;
        }

        /// <summary>
        /// ReadByte returns -1 at the end of the stream, which becomes an EndOfStreamException;
        /// that type derives from IOException, so it passes through the catch in ReadLASPoints.
        /// </summary>
        private static ushort ReadUInt16_LE(Stream stream)
        {
            for (int i = 0; i < 2; i++)
            {
                int value = stream.ReadByte();
                if (value == -1)
                    throw new System.IO.EndOfStreamException();
                ushortBytes[i] = (byte)value;
            }

            // BitConverter follows the machine's byte order; on a little-endian host the bytes
            // 0x34, 0x12 give 0x1234, that is 4660.
            return BitConverter.ToUInt16(ushortBytes, 0);
        }

        /// <summary>
        /// Reads four bytes one at a time into uintBytes, then converts them with the host's byte
        /// order.
        /// </summary>
        private static uint ReadUInt32_LE(Stream stream)
        {
            for (int i = 0; i < 4; i++)
            {
                int value = stream.ReadByte();
                if (value == -1)
                    throw new System.IO.EndOfStreamException();
                uintBytes[i] = (byte)value;
            }

            return BitConverter.ToUInt32(uintBytes, 0);
        }

        /// <summary>
        /// uintBytes is refilled for each element, and each value is converted before the next four
        /// bytes overwrite it.
        /// </summary>
        private static uint[] ReadUInt32Array_LE(Stream stream, int numberOf)
        {
            uint[] retArr = new uint[numberOf];

            for (int k = 0; k < numberOf; k++)
            {
                for (int i = 0; i < 4; i++)
                {
                    int value = stream.ReadByte();
                    if (value == -1)
                        throw new System.IO.EndOfStreamException();
                    uintBytes[i] = (byte)value;
                }

                retArr[k] = BitConverter.ToUInt32(uintBytes, 0);
            }

            return retArr;
        }

        /// <summary>
        /// The signed 4-byte read used for record coordinates; a stored value of 0xFFFFFFFF gives
        /// -1.
        /// </summary>
        private static int ReadInt32_LE(Stream stream)
        {
            for (int i = 0; i < 4; i++)
            {
                int value = stream.ReadByte();
                if (value == -1)
                    throw new System.IO.EndOfStreamException();
                intBytes[i] = (byte)value;
            }

            return BitConverter.ToInt32(intBytes, 0);
        }

        private static long ReadInt64_LE(Stream stream)
        {
            for (int i = 0; i < 8; i++)
            {
                int value = stream.ReadByte();
                if (value == -1)
                    throw new System.IO.EndOfStreamException();
                int64Bytes[i] = (byte)value;
            }

            return BitConverter.ToInt64(int64Bytes, 0);
        }

        /// <summary>
        /// Reads the eight bytes of an IEEE 754 double, as used for scales, offsets, extents and
        /// GPS time.
        /// </summary>
        private static double ReadDouble64_LE(Stream stream)
        {
            for (int i = 0; i < 8; i++)
            {
                int value = stream.ReadByte();
                if (value == -1)
                    throw new System.IO.EndOfStreamException();
                doubleBytes[i] = (byte)value;
            }

            return BitConverter.ToDouble(doubleBytes, 0);
        }
    
        /// <summary>
        /// GetBytes yields 8 bytes in the host's order, matching what ReadDouble64_LE expects on
        /// the same host.
        /// </summary>
        private static void WriteDouble64_LE(Stream stream, double value)
        {
            byte[] byteArray = null;

            byteArray = BitConverter.GetBytes(value);

            stream.Write(byteArray, 0, byteArray.Length);
        }

        private static void WriteInt64_LE(Stream stream, long value)
        {
            byte[] byteArray = null;

            byteArray = BitConverter.GetBytes(value);

            stream.Write(byteArray, 0, byteArray.Length);
        }

        private static void WriteInt32_LE(Stream stream, int value)
        {
            byte[] byteArray = null;

            byteArray = BitConverter.GetBytes(value);

            stream.Write(byteArray, 0, byteArray.Length);
        }

        private static void WriteChar(Stream stream, char[] value)
        {

            byte[] buffer = null;

            foreach (char c in value)
            {
                buffer = BitConverter.GetBytes(c);
            }
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Writes 2 bytes; 4660 becomes 0x34, 0x12 on a little-endian host.
        /// </summary>
        private static void WriteUInt16_LE(Stream stream, ushort value)
        {
            byte[] byteArray = null;

            byteArray = BitConverter.GetBytes(value);

            stream.Write(byteArray, 0, byteArray.Length);
        }

        private static void WriteUInt32_LE(Stream stream, uint value)
        {
            byte[] byteArray = null;

            byteArray = BitConverter.GetBytes(value);

            stream.Write(byteArray, 0, byteArray.Length);
        }


        /// <summary>
        /// Writes each element in turn, so a five-element array yields 20 bytes.
        /// </summary>
        private static void WriteUInt32Array_LE(Stream stream, uint[] value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                LASFile.WriteUInt32_LE(stream, value[i]);
            }
        }

        private static void WriteByte(Stream stream, byte value)
        {
            stream.WriteByte(value);
        }

        /// <summary>
        /// Writes the whole array; a null array throws.
        /// </summary>
        private static void WriteBytes(Stream stream, byte[] value)
        {
            stream.Write(value, 0, value.Length);
        }

        /// <summary>
        /// BlockCopy copies the raw bytes, so an sbyte of -1 is written as 255, the inverse of
        /// ReadSByte.
        /// </summary>
        private static void WriteSbyte(Stream stream, sbyte[] value)
        {
            byte[] bytevalue = new byte[value.Length];

            System.Buffer.BlockCopy(value, 0, bytevalue, 0, bytevalue.Length);

            // Write temp byte array to stream
            stream.Write(bytevalue, 0, bytevalue.Length);
        }
        #endregion Functions

        #region OwnFunctions

        /// <summary>
        /// After saving process update records coordinate values of lasfile
        /// </summary>
        private void updateRecordsCoordinate()
        {
            // Turns each real coordinate back into a stored integer using the header's scale and
            // offset, so the header must be filled before this runs.
            foreach (LASPointDataRecordFormat1 p in this.PointDataRecords)
            { 
                p.X = p.GetRecordCoordinate(p.Xcoord, this.m_FileHeader.XScaleFactor, this.m_FileHeader.XOffset);

                p.Y = p.GetRecordCoordinate(p.Ycoord, this.m_FileHeader.YScaleFactor, this.m_FileHeader.YOffset);

                p.Z = p.GetRecordCoordinate(p.Zcoord, this.m_FileHeader.ZScaleFactor, this.m_FileHeader.ZOffset);
            }
        }

        #endregion
    }
}
