// Stand-in for the Windows-only Jet dBASE driver (Microsoft.Jet.OLEDB.4.0, "Extended
// Properties=dBASE 5.0"); Mono's System.Data.OleDb throws NotImplementedException. These types
// take the place of Mono's and hold only what ShapeFile uses. They run the three statements
// ShapeFile sends on real dBASE III files in the connection string's Data Source folder:
//   Create Table NAME ( recNumber integer, zValue double )
//   Insert Into NAME Values ( ? , ? ) ;      (values from the parameters, as strings)
//   SELECT * FROM [NAME#DBF];                 (numeric fields as double, others as string)
// Table names are matched as Windows does: case-insensitive, NAME~1 = short name of a longer
// file name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbException : System.Data.Common.DbException
    {
        /// <summary>
        /// OleDbException in System.Data.OleDb has no public constructor and carries an Errors
        /// collection; this stub is built straight from a message and has no Errors.
        /// </summary>
        public OleDbException(string message) : base(message) { }
    }

    public class OleDbConnection : IDisposable
    {
        internal string Folder;

        /// <summary>
        /// Only the Data Source part of the connection string is kept; Provider and Extended
        /// Properties are ignored, unlike OleDbConnection, which chooses its provider from them.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    Folder = part.Substring(eq + 1).Trim();
            }
        }

        /// <summary>
        /// Open only checks that the Data Source folder exists and opens nothing, whereas
        /// OleDbConnection.Open loads the provider and makes a live connection.
        /// </summary>
        public void Open()
        {
            if (!Directory.Exists(Folder))
                throw new OleDbException("'" + Folder + "' is not a valid path.");
        }

        /// <summary>
        /// Close and Dispose do nothing here, since no handle is held; each file is opened and
        /// closed inside a single Fill call.
        /// </summary>
        public void Close() { }

        public void Dispose() { }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        public void Clear() { Values.Clear(); }

        /// <summary>
        /// The parameter name is ignored and the value itself is returned instead of an
        /// OleDbParameter; values are kept only in the order they were added, which matches the
        /// positional ? placeholders.
        /// </summary>
        public object AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
            return value;
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbCommand() { Parameters = new OleDbParameterCollection(); }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection) { SelectCommand = new OleDbCommand(selectCommandText, connection); }

        public void Dispose() { }

        /// <summary>
        /// Unlike OleDbDataAdapter.Fill, which passes SelectCommand to the provider, this matches
        /// the text against three patterns only: Create Table returns 0, Insert Into returns 1, and
        /// a select adds a table of all records; any other statement throws OleDbException.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            string sql = SelectCommand.CommandText;
            string folder = SelectCommand.Connection.Folder;
            Match m;
            if ((m = Regex.Match(sql, @"^\s*create\s+table\s+(\S+)\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase)).Success)
            {
                DbaseFile.Create(folder, m.Groups[1].Value, m.Groups[2].Value);
                return 0;
            }
            if ((m = Regex.Match(sql, @"^\s*insert\s+into\s+(\S+)\s+values\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase)).Success)
            {
                DbaseFile.Insert(DbaseFile.Find(folder, m.Groups[1].Value), SelectCommand.Parameters.Values);
                return 1;
            }
            if ((m = Regex.Match(sql, @"^\s*select\s+\*\s+from\s+\[?([^\]]+?)\]?\s*;?\s*$", RegexOptions.IgnoreCase)).Success)
            {
                DataTable table = DbaseFile.Read(DbaseFile.Find(folder, m.Groups[1].Value.Replace('#', '.')));
                dataSet.Tables.Add(table);
                return table.Rows.Count;
            }
            throw new OleDbException("Syntax error in SQL statement: " + sql);
        }
    }

    /// <summary>dBASE III file: 32-byte header, 32-byte field descriptors, 0x0D, records, 0x1A.</summary>
    internal static class DbaseFile
    {
        private class Field { public string Name; public char Type; public int Length; public int Decimals; }

        /// <summary>The .dbf file of a table name: NAME, NAME.DBF or a short name NAME~n.</summary>
        internal static string Find(string folder, string table)
        {
            if (table.EndsWith(".DBF", StringComparison.OrdinalIgnoreCase))
                table = table.Substring(0, table.Length - 4);
            string[] files = Directory.GetFiles(folder).Where(f => Path.GetExtension(f).Equals(".dbf", StringComparison.OrdinalIgnoreCase)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            string file = files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(table, StringComparison.OrdinalIgnoreCase));
            Match m = Regex.Match(table, @"^(.{1,6})~(\d)$");
            if (file == null && m.Success)
            {
                // Windows gives a long name the first six characters without spaces, "~" and a
                // running number among the names that share those six characters.
                string[] same = files.Where(f =>
                {
                    string name = Path.GetFileNameWithoutExtension(f).Replace(" ", "").ToUpperInvariant();
                    return (name.Length > 8 || name != Path.GetFileNameWithoutExtension(f).ToUpperInvariant()) && name.StartsWith(m.Groups[1].Value.ToUpperInvariant());
                }).ToArray();
                int n = int.Parse(m.Groups[2].Value);
                if (n <= same.Length) file = same[n - 1];
            }
            if (file == null)
                throw new OleDbException("The Microsoft Jet database engine could not find the object '" + table + "'. Make sure the object exists and that you spell its name and the path name correctly.");
            return file;
        }

        internal static void Create(string folder, string table, string columns)
        {
            if (Directory.GetFiles(folder).Any(f => Path.GetFileName(f).Equals(table + ".dbf", StringComparison.OrdinalIgnoreCase)))
                throw new OleDbException("Table '" + table + "' already exists.");
            // The name is matched without case, so the file takes the case of the Shapefile's
            // other files (NAME.shp, NAME.shx) when they are there.
            string file = Path.Combine(folder, (Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).FirstOrDefault(n => n.Equals(table, StringComparison.OrdinalIgnoreCase)) ?? table) + ".dbf");
            List<Field> fields = new List<Field>();
            foreach (string column in columns.Split(','))
            {
                string[] parts = column.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string name = parts[0].Length > 10 ? parts[0].Substring(0, 10) : parts[0];
                if (parts[1].Equals("integer", StringComparison.OrdinalIgnoreCase))
                    fields.Add(new Field { Name = name, Type = 'N', Length = 11, Decimals = 0 });
                else if (parts[1].Equals("double", StringComparison.OrdinalIgnoreCase))
                    fields.Add(new Field { Name = name, Type = 'N', Length = 20, Decimals = 5 });
                else
                    throw new OleDbException("Syntax error in field definition.");
            }
            using (FileStream stream = new FileStream(file, FileMode.CreateNew))
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write((byte)0x03);
                writeDate(writer);
                writer.Write(0);
                writer.Write((short)(32 + 32 * fields.Count + 1));
                writer.Write((short)(1 + fields.Sum(f => f.Length)));
                writer.Write(new byte[20]);
                foreach (Field field in fields)
                {
                    byte[] name = new byte[11];
                    Encoding.ASCII.GetBytes(field.Name).CopyTo(name, 0);
                    writer.Write(name);
                    writer.Write((byte)field.Type);
                    writer.Write(new byte[4]);
                    writer.Write((byte)field.Length);
                    writer.Write((byte)field.Decimals);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);
                writer.Write((byte)0x1A);
            }
        }

        internal static void Insert(string file, List<object> values)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.ReadWrite))
            {
                int count, headerLength, recordLength;
                List<Field> fields = readHeader(stream, out count, out headerLength, out recordLength);
                if (values.Count != fields.Count)
                    throw new OleDbException("Number of query values and destination fields are not the same.");
                StringBuilder record = new StringBuilder(" ");
                for (int i = 0; i < fields.Count; i++)
                {
                    Field field = fields[i];
                    string text = values[i] == null || values[i] == DBNull.Value ? "" : values[i].ToString();
                    if ((field.Type == 'N' || field.Type == 'F') && text.Trim() != "")
                    {
                        text = Convert.ToDouble(text, CultureInfo.CurrentCulture).ToString("F" + field.Decimals, CultureInfo.InvariantCulture);
                        if (text.Length > field.Length)
                            throw new OleDbException("Numeric field overflow.");
                        text = text.PadLeft(field.Length);
                    }
                    else
                        text = text.Length > field.Length ? text.Substring(0, field.Length) : text.PadRight(field.Length);
                    record.Append(text);
                }
                stream.Seek(headerLength + (long)count * recordLength, SeekOrigin.Begin);
                byte[] bytes = record.ToString().Select(c => (byte)c).ToArray();
                stream.Write(bytes, 0, bytes.Length);
                stream.WriteByte(0x1A);
                BinaryWriter writer = new BinaryWriter(stream);
                stream.Seek(1, SeekOrigin.Begin);
                writeDate(writer);
                writer.Write(count + 1);
                writer.Flush();
            }
        }

        internal static DataTable Read(string file)
        {
            DataTable table = new DataTable("Table");
            table.Locale = CultureInfo.InvariantCulture;
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                int count, headerLength, recordLength;
                List<Field> fields = readHeader(stream, out count, out headerLength, out recordLength);
                foreach (Field field in fields)
                    table.Columns.Add(field.Name, field.Type == 'N' || field.Type == 'F' ? typeof(double) : typeof(string));
                stream.Seek(headerLength, SeekOrigin.Begin);
                byte[] record = new byte[recordLength];
                for (int r = 0; r < count && stream.Read(record, 0, recordLength) == recordLength; r++)
                {
                    if (record[0] == '*')
                        continue;
                    DataRow row = table.NewRow();
                    int offset = 1;
                    for (int i = 0; i < fields.Count; i++)
                    {
                        string text = new string(record.Skip(offset).Take(fields[i].Length).Select(b => (char)b).ToArray()).Trim();
                        offset += fields[i].Length;
                        if (table.Columns[i].DataType == typeof(double))
                            row[i] = text == "" ? (object)DBNull.Value : double.Parse(text, CultureInfo.InvariantCulture);
                        else
                            row[i] = text;
                    }
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private static List<Field> readHeader(Stream stream, out int count, out int headerLength, out int recordLength)
        {
            BinaryReader reader = new BinaryReader(stream);
            stream.Seek(4, SeekOrigin.Begin);
            count = reader.ReadInt32();
            headerLength = reader.ReadInt16();
            recordLength = reader.ReadInt16();
            List<Field> fields = new List<Field>();
            for (int pos = 32; pos + 32 < headerLength; pos += 32)
            {
                stream.Seek(pos, SeekOrigin.Begin);
                byte[] descriptor = reader.ReadBytes(32);
                if (descriptor[0] == 0x0D)
                    break;
                string name = Encoding.ASCII.GetString(descriptor, 0, 11);
                fields.Add(new Field { Name = name.Substring(0, (name + "\0").IndexOf('\0')), Type = (char)descriptor[11], Length = descriptor[16], Decimals = descriptor[17] });
            }
            return fields;
        }

        private static void writeDate(BinaryWriter writer)
        {
            writer.Write((byte)(DateTime.Today.Year - 1900));
            writer.Write((byte)DateTime.Today.Month);
            writer.Write((byte)DateTime.Today.Day);
        }
    }
}
