/*
 * Converts laser points and a Delaunay triangulation into a binary TIN file and reads such files
 * back. Write turns the triangulation and points into TIN triangles and vertices, builds a header
 * from their counts, and streams header, vertices and triangles in that order. Read parses the
 * same layout and sends vertices either to a laser point collection or to TINVertices, depending
 * on a flag. Long loops poll the stop event after every record and post progress every 10000
 * records through the form's delegates. The collections, header and flags are instance state
 * shared by the build, write and read steps, while the read buffers are static.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.IO;
using System.Threading;
using System.Globalization;

namespace LaserScanning
{
    class TINfile
    {
        /// <summary>
        /// Count of chars in the coordinate system block. Each char takes two bytes in the file, so
        /// the block is 800 bytes. Reading always takes this many chars, whatever the header's
        /// CRSLength says.
        /// </summary>
        private const int CRS_LENGTH = 400;        
         
        private string m_Filepath;

        /// <summary>
        /// Polled with a zero timeout between records, so checking it never blocks. Once it is set,
        /// the build, write and read loops stop at the next record.
        /// </summary>
        private ManualResetEvent m_EventStop;
        /// <summary>
        /// Set by a loop when it has stopped on request, so a waiting thread can tell that the work
        /// has ended.
        /// </summary>
        private ManualResetEvent m_EventStopped;
        frmMain m_form;

        /// <summary>
        /// Five-char mark that starts every written file and is compared char by char on read.
        /// </summary>
        char[] EXSPECTED_FILE_MARK = new[] { 't', 'i', 'n', '0', '1' };
        TINFileHeader tinFileHeader = new TINFileHeader();
        Collection<TINVertice> tinVertices = new Collection<TINVertice>();
        Collection<TINTriangle> tinTriangles = new Collection<TINTriangle>();
        char[] CRS_description = new char[CRS_LENGTH];

        /// <summary>
        /// Receives read vertices when m_ReadDirectToLaserData is true. ReadInFileToLaserData
        /// points it at the caller's collection.
        /// </summary>
        Collection<LaserPoint> m_LaserPoints = new Collection<LaserPoint>();

        /// <summary>
        /// Both flags start true, so a plain Read also sends vertices to m_LaserPoints rather than
        /// TINVertices. ReadTINVertices is the only place that consults a flag.
        /// </summary>
        bool m_ReadDirectToLaserData = true;
        bool m_ReadDirectToDelaunay = true;

        /// <summary>
        /// Leaves the events and the form null. Write, Read, the record loops and the progress
        /// messages all use them, so those calls need the other constructor.
        /// </summary>
        public TINfile()
        { }
        public TINfile( ManualResetEvent eventStop,
                        ManualResetEvent eventStopped,
                        frmMain form )
        {
            this.m_EventStop = eventStop;
            this.m_EventStopped = eventStopped;
            this.m_form = form;
        }

        #region Properties
        public TINFileHeader TINFileHeader
        {
            get { return this.tinFileHeader; }
            set { this.tinFileHeader = value; }
        }
        public Collection<TINVertice> TINVertices
        {
            get { return this.tinVertices; }
            set { this.tinVertices = value; }
        }
        public Collection<TINTriangle> TINTriangles
        {
            get { return this.tinTriangles; }
            set { this.tinTriangles = value; }
        }
        public string FilePath
        {
            get { return this.m_Filepath; }
            set { this.m_Filepath = value; }
        }
        #endregion

        #region Write (public)

        /// <summary>
        /// Triangles are converted before vertices, and the stop check after both comes before
        /// anything is opened. A stop during building therefore creates no file. If triangle
        /// building was stopped, the vertex loop also sees the still-set event after its first
        /// point and returns empty.
        /// </summary>
        public void Write( string fileName, 
                           Collection<LaserPoint> laserPoints, 
                           Delaunay delaunay )
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");

            string text = GeneralClient.GetLedText( GeneralClient.Application,
                                                    "TINfile",
                                                    "Write_Write",
                                                    GeneralClient.UserLanguage );

            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
            // Gives up the rest of the time slice so other threads, such as the one handling the
            // message, get a chance to run.
            Thread.Sleep(1);

            tinTriangles.Clear();
            // If cancelled while building, this becomes an empty collection, and nothing is
            // written below.
            tinTriangles = createTINTriangles(delaunay.m_Triangles);        
            
            tinVertices.Clear();
            tinVertices = createTINVertices( laserPoints );
            if (m_EventStop.WaitOne(0, true))
                return;
            
            tinFileHeader = createTINFileHeader();
            
            // Even when this returns early on a stop, the ready message and the thread-finished
            // call below still run.
            WriteTIN(fileName, tinFileHeader, tinVertices, tinTriangles);

            // The number appended is the count of triangles built, not the count actually written.
            text = GeneralClient.GetLedText( GeneralClient.Application,
                                             "TINfile",
                                             "Write_Ready",
                                             GeneralClient.UserLanguage ) + this.TINTriangles.Count.ToString();
            

            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
            m_form.Invoke(m_form.m_DelegateThreadFinished);
        }
        public void WriteTIN( string fileName,
                              TINFileHeader fileHeader,
                              Collection<TINVertice> vertices, 
                              Collection<TINTriangle> triangles )
        {
            // Create empties an existing file, so no bytes of a longer old file remain.
            using ( System.IO.FileStream stream = 
                    new System.IO.FileStream( fileName, 
                                              System.IO.FileMode.Create, 
                                              System.IO.FileAccess.Write ) )
            {
                WriteTIN(stream, fileHeader, vertices, triangles);
            }
        }
        /// <summary>
        /// Writes the three sections in the fixed order header, vertices, triangles, and ReadTIN
        /// reads them back in that same order. An IOException in any section reaches the caller,
        /// so a broken file is not reported as saved. A stop during the vertices leaves the
        /// triangles out.
        /// </summary>
        public void WriteTIN( System.IO.Stream stream, 
                              TINFileHeader fileHeader,
                              Collection<TINVertice> vertices, 
                              Collection<TINTriangle> triangles )
        {
            try
            {
                WriteTINFileHeader(stream, fileHeader);
            }
            catch (System.IO.IOException) { throw; }

            try
            {
                WriteTINVertices(stream, vertices);
            }
            catch (System.IO.IOException) { throw; }
            // WriteTINVertices returns on a stop without telling its caller, so the event is
            // checked again here to skip the triangles.
            if (m_EventStop.WaitOne(0, true))
                return;

            try
            {
                WriteTINTriangles(stream, triangles);
            }
            catch (System.IO.IOException) { throw; }
        }
        /// <summary>
        /// The layout is 5 mark chars at two bytes each, four 32-bit ints, then the CRS chars at
        /// two bytes each. With 400 CRS chars the header takes 10 + 16 + 800 = 826 bytes. The CRS
        /// is written at whatever length its array has.
        /// </summary>
        public void WriteTINFileHeader( System.IO.Stream stream, TINFileHeader tinFileHeader)
        {
            WriteCharArray_LE(stream, tinFileHeader.FileMark);
            WriteInt32_LE(stream, tinFileHeader.NumVertices);
            WriteInt32_LE(stream, tinFileHeader.NumTriangles);
            WriteInt32_LE(stream, tinFileHeader.DataStart);
            WriteInt32_LE(stream, tinFileHeader.CRSLength);
            WriteCharArray_LE(stream, tinFileHeader.CRS);
        }
        /// <summary>
        /// Each vertex takes 20 bytes, so 30000 vertices give 600000 bytes, with progress messages
        /// after the 10000th, 20000th and 30000th record.
        /// </summary>
        public void WriteTINVertices( System.IO.Stream stream, Collection<TINVertice> tinVertices )
        {
            string text;
            int counter = 0;

            // many times
            foreach (TINVertice vertex in tinVertices)
            {
                // 8 + 8 + 4  byte
                WriteDouble64_LE(stream, vertex.X);
                WriteDouble64_LE(stream, vertex.Y);
                WriteFloat32_LE(stream, vertex.Z);

                if (++counter % 10000 == 0)
                {
                    text = GeneralClient.GetLedText( GeneralClient.Application,
                                                     "TINfile",
                                                     "Write_Vertex",
                                                     GeneralClient.UserLanguage ) + counter.ToString();

                    m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
                    Thread.Sleep(1);
                }

                // Cancel.
                if (m_EventStop.WaitOne(0, true))
                {
                    // Signals that the stop took effect. WriteTIN then sees the still-set stop
                    // event and skips the triangles.
                    m_EventStopped.Set();
                    return;
                }
            }
        }
        /// <summary>
        /// Each triangle takes 12 bytes: three int indices that refer to positions in the vertex
        /// section.
        /// </summary>
        public void WriteTINTriangles( System.IO.Stream stream, Collection<TINTriangle> tinTriangles )
        {
            string text;
            int counter = 0;

            // many times
            foreach ( TINTriangle triangle in tinTriangles )
            {
                // 3 * 4 byte
                WriteInt32_LE(stream, triangle.Vertex1);
                WriteInt32_LE(stream, triangle.Vertex2);
                WriteInt32_LE(stream, triangle.Vertex3);

                if (++counter % 10000 == 0)
                {
                    text = GeneralClient.GetLedText( GeneralClient.Application,
                                                     "TINfile",
                                                     "Write_Triangle",
                                                     GeneralClient.UserLanguage ) + counter.ToString();

                    m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
                    Thread.Sleep(1);
                }

                // Cancel.
                if (m_EventStop.WaitOne(0, true))
                {
                    m_EventStopped.Set();
                    return;
                }
            }
        }
        #endregion // Write (public)

        #region Read (public)

        /// <summary>
        /// m_LaserPoints becomes the caller's own collection, so read vertices are appended to
        /// whatever it already holds; it is not cleared first. Clearing m_ReadDirectToDelaunay has
        /// no effect on where vertices go.
        /// </summary>
        public void ReadInFileToLaserData(string filename, ref Collection<LaserPoint> laserpoints)
        {
            m_LaserPoints = laserpoints;
            m_ReadDirectToLaserData = true;
            m_ReadDirectToDelaunay = false;

            Read(filename);
        }
        /// <summary>
        /// The ready message counts triangles read, which is zero when the stop event ended reading
        /// before the triangle section.
        /// </summary>
        public void Read( string fileName )
        {
            if ( string.IsNullOrEmpty( fileName ) ) 
                throw new ArgumentNullException("fileName");

            string text = GeneralClient.GetLedText( GeneralClient.Application,
                                                    "TINfile",
                                                    "Read_Read",
                                                    GeneralClient.UserLanguage );

            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });            
            ReadTIN(fileName);

            text = GeneralClient.GetLedText( GeneralClient.Application,
                                             "TINfile",
                                             "Read_Ready",
                                             GeneralClient.UserLanguage ) + this.TINTriangles.Count.ToString();

            m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
            m_form.Invoke(m_form.m_DelegateThreadFinished);
        }
        /// <summary>
        /// FileMode.Open throws if the file does not exist, and that exception reaches the caller
        /// uncaught.
        /// </summary>
        public void ReadTIN( string fileName )
        {
            using ( System.IO.FileStream stream = 
                    new System.IO.FileStream(   fileName, 
                                                System.IO.FileMode.Open, 
                                                System.IO.FileAccess.Read ) )
            {
                ReadTIN(stream);
            }
        }
        /// <summary>
        /// Header errors, including a wrong mark, reach the caller. An IOException while reading a
        /// record, such as EndOfStreamException from a short file, instead ends that section's loop
        /// and keeps the records already read. Example: a header claiming 100 vertices over a file
        /// holding exactly 60 vertex records leaves 60 vertices, then the first triangle read also
        /// fails, leaving none.
        /// </summary>
        public void ReadTIN( System.IO.Stream stream )
        {
            ReadTINFileHeader(stream);
 
            // Cleared even when vertices go to m_LaserPoints, so TINVertices stays empty in that
            // mode.
            tinVertices.Clear();
            for ( int i = 0; i < tinFileHeader.NumVertices; i++ )
            {
                try
                {
                    ReadTINVertices(stream);

                    // Cancel.
                    if (m_EventStop.WaitOne(0, true))
                    {
                        m_EventStopped.Set();
                        return;
                    }
                }
                catch (System.IO.IOException)
                {
                    break;
                }
            }

            tinTriangles.Clear();
            for ( int i = 0; i < tinFileHeader.NumTriangles; i++ )
            {
                try
                {
                    ReadTINTriangles(stream);

                    // Cancel.
                    if (m_EventStop.WaitOne(0, true))
                    {
                        m_EventStopped.Set();
                        return;
                    }
                }
                catch (System.IO.IOException)
                {
                    break;
                }
            }
        }
        public void ReadTINFileHeader(System.IO.Stream stream)
        {
            // Reads 10 bytes, so the length check always matches and every char is compared.
            // FileLoadException derives from IOException, but this call sits outside ReadTIN's
            // catch blocks, so a wrong mark reaches the caller.
            tinFileHeader.FileMark = ReadCharArray_LE(stream, 5);
            
            if (tinFileHeader.FileMark.Length == EXSPECTED_FILE_MARK.Length)
            {
                for ( int i = 0; i < tinFileHeader.FileMark.Length; i++ )
                {
                    if ( !( tinFileHeader.FileMark[i] == EXSPECTED_FILE_MARK[i] ) )
                    {
                        string message = string.Format(
                            CultureInfo.InvariantCulture,
                            "Invalid FileCode encountered. Expecting {0}.",
                            new string(this.EXSPECTED_FILE_MARK) );

                        throw new System.IO.FileLoadException(message);
                    }
                }
            }

            tinFileHeader.NumVertices = ReadInt32_LE(stream);
            tinFileHeader.NumTriangles = ReadInt32_LE(stream);
            tinFileHeader.DataStart = ReadInt32_LE(stream);
            tinFileHeader.CRSLength = ReadInt32_LE(stream);
            // CRSLength is stored as read, but the CRS block is always read at CRS_LENGTH chars.
            tinFileHeader.CRS = ReadCharArray_LE(stream, CRS_LENGTH);
        }
        /// <summary>
        /// Reads one 20-byte record. If the stream ends partway through, the exception comes before
        /// the Add, so no partial vertex is stored.
        /// </summary>
        public void ReadTINVertices(System.IO.Stream stream)
        {
            var tinVertice = new TINVertice();

            tinVertice.X = ReadDouble64_LE(stream);
            tinVertice.Y = ReadDouble64_LE(stream);
            tinVertice.Z = ReadFloat32_LE(stream);
                                                          
            if (m_ReadDirectToLaserData)
                m_LaserPoints.Add(new LaserPoint(tinVertice.X, tinVertice.Y, tinVertice.Z));                
            else
                tinVertices.Add(tinVertice);
        }
        /// <summary>
        /// Reads one 12-byte record. If the stream ends partway through, the exception comes before
        /// the Add, so no partial triangle is stored.
        /// </summary>
        public void ReadTINTriangles(System.IO.Stream stream)
        {
            TINTriangle tinTriangle = new TINTriangle();

            tinTriangle.Vertex1 = ReadInt32_LE(stream);
            tinTriangle.Vertex2 = ReadInt32_LE(stream);
            tinTriangle.Vertex3 = ReadInt32_LE(stream);

            tinTriangles.Add(tinTriangle);
        }
        #endregion // Read (public)

        #region private methods

        /// <summary>
        /// Takes its counts from the current collections, so it must run after both have been
        /// built, as Write does.
        /// </summary>
        private TINFileHeader createTINFileHeader()
        {            
            TINFileHeader fileHeader = new TINFileHeader();
            fileHeader.FileMark = EXSPECTED_FILE_MARK;
            fileHeader.NumVertices = tinVertices.Count;
            fileHeader.NumTriangles = tinTriangles.Count;
            fileHeader.DataStart = this.EXSPECTED_FILE_MARK.Length +4 +4 +4 +4 +CRS_LENGTH; // = 421
            fileHeader.CRSLength = CRS_LENGTH;
            fileHeader.CRS = this.CRS_description;

            return fileHeader;
        }
        /// <summary>
        /// Copies the three vertex indices of each triangle unchanged. On a stop it returns an
        /// empty collection and sets m_EventStopped, leaving the stop event set for the later
        /// checks in Write. The local collection shadows the field of the same name.
        /// </summary>
        private Collection<TINTriangle> createTINTriangles( List<Triangle> triangles )
        {
            string text;
            Collection<TINTriangle> tinTriangles = new Collection<TINTriangle>();
            int counter = 0;

            foreach ( Triangle triangle in triangles )
            {
                TINTriangle tinTriangle = new TINTriangle();
                tinTriangle.Vertex1 = triangle.IndexV1;
                tinTriangle.Vertex2 = triangle.IndexV2;
                tinTriangle.Vertex3 = triangle.IndexV3;
                tinTriangles.Add(tinTriangle);

                if ((++counter) % 10000 == 0)
                {
                    text = GeneralClient.GetLedText( GeneralClient.Application,
                                                     "TINfile",
                                                     "Create_Trangle",
                                                     GeneralClient.UserLanguage ) + counter.ToString();

                    m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
                    Thread.Sleep(1);
                }

                // Cancel.
                if (m_EventStop.WaitOne(0, true))
                {
                    tinTriangles.Clear();
                    m_EventStopped.Set();
                    return tinTriangles;
                }
            }

            return tinTriangles;
        }
        /// <summary>
        /// Z is narrowed from double to float, so precision beyond float is lost. For example,
        /// 1234567.891 is stored as 1234567.875 because floats near that size are spaced 0.125
        /// apart.
        /// </summary>
        private Collection<TINVertice> createTINVertices( Collection<LaserPoint> laserPoints )
        {
            string text;
            Collection<TINVertice> tinVertices = new Collection<TINVertice>();            
            int counter = 0;

            foreach (LaserPoint laserPoint in laserPoints )
            {
                TINVertice vertex = new TINVertice( laserPoint.X,
                                                    laserPoint.Y,
                                                    (float)laserPoint.Z );
                tinVertices.Add(vertex);

                if ( ( ++counter ) % 10000 == 0)
                {
                    text = GeneralClient.GetLedText( GeneralClient.Application,
                                                     "TINfile",
                                                     "Create_Vertex",
                                                     GeneralClient.UserLanguage ) + counter.ToString();

                    m_form.Invoke(m_form.m_DelegateAddString, new object[] { text });
                    Thread.Sleep(1);
                }

                // Cancel.
                if (m_EventStop.WaitOne(0, true))
                {
                    tinVertices.Clear();
                    m_EventStopped.Set();
                    return tinVertices;
                }
            }

            return tinVertices;
        }

        #region Write methods            
        /// <summary>
        /// Used only by ReadCharArray_LE. Like the other read buffers, it is static, shared by all
        /// instances and overwritten on each call.
        /// </summary>
        private static byte[] charBytes = new byte[2];
        /// <summary>
        /// BitConverter produces bytes in the machine's byte order, which is little-endian on the
        /// usual .NET platforms. The readers rebuild values with BitConverter in the same order.
        /// </summary>
        private static void WriteInt32_LE(Stream stream, int value)
        {
            byte[] bytes = null;

            bytes = BitConverter.GetBytes(value);            
            stream.Write(bytes, 0, bytes.Length);
        }
        private static void WriteFloat32_LE(System.IO.Stream stream, float value)
        {
            byte[] bytes = null;

            bytes = BitConverter.GetBytes(value);
            stream.Write(bytes, 0, bytes.Length);
        }
        private static void WriteDouble64_LE(Stream stream, double value)
        {
            byte[] bytes = null;
                        
            bytes = BitConverter.GetBytes(value);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Each char goes out as its two-byte UTF-16 code unit, with no length prefix, so the
        /// reader must know the count in advance.
        /// </summary>
        private static void WriteCharArray_LE(Stream stream, char[] value)
        {   
            foreach (char ch in value)
            {
                byte[] bytes = null;
                bytes = BitConverter.GetBytes(ch);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
        #endregion // Write metods

        #region Read metods
        /// <summary>
        /// Also used by ReadFloat32_LE. The value is converted before the method returns, so the
        /// buffer's contents matter only during a single call.
        /// </summary>
        private static byte[] intBytes = new byte[4];
        /// <summary>
        /// An end of stream partway through a value throws EndOfStreamException. It is an
        /// IOException, so ReadTIN's record loops catch it and stop that section.
        /// </summary>
        private static int ReadInt32_LE(Stream stream)
        {            
            for (int i = 0; i < 4; i++)
            {
                int value = stream.ReadByte();
                if (value == -1) throw new System.IO.EndOfStreamException();

                intBytes[i] = (byte)value;                
            }

            return BitConverter.ToInt32(intBytes, 0);
        }
        private static float ReadFloat32_LE(System.IO.Stream stream)
        {
            for (int i = 0; i < 4; i++)
            {
                int value = stream.ReadByte();
                if (value == -1) throw new System.IO.EndOfStreamException();

                intBytes[i] = (byte)value;
            }
            return BitConverter.ToSingle(intBytes, 0);
        }
        private static byte[] doubleBytes = new byte[8];
        /// <summary>
        /// Reads exactly 8 bytes one at a time. An early end of stream throws rather than returning
        /// a partly filled value.
        /// </summary>
        private static double ReadDouble64_LE(System.IO.Stream stream)
        {
            for (int i = 0; i < 8; i++)
            {
                int value = stream.ReadByte();
                if (value == -1) throw new System.IO.EndOfStreamException();

                doubleBytes[i] = (byte)value;
            }
            return BitConverter.ToDouble(doubleBytes, 0);
        }
        /// <summary>
        /// Reads char_len * 2 bytes and rebuilds each char from its pair. For example, 400 chars
        /// consume 800 bytes.
        /// </summary>
        private static char[] ReadCharArray_LE(Stream stream, int char_len)
        {               
            char[] str = new char[char_len];
            for (int j = 0; j < char_len; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    int value = stream.ReadByte();
                    if (value == -1) throw new System.IO.EndOfStreamException();

                    charBytes[i] = (byte)value;
                }

                str[j] = BitConverter.ToChar(charBytes, 0);
            }
            
            return str;
        }
        #endregion
        #endregion privae methods
    }
}
