// Stand-in for SQL Server, which can't be had here. It listens on 127.0.0.1 at the given port, answers
// Mono's System.Data.SqlClient over TDS and hands the statements to SQLite (Microsoft.Data.Sqlite), so the
// windows' own SqlConnection, SqlCommand and SqlDataAdapter code runs unchanged.
// Only what the windows send: PRELOGIN (no encryption), LOGIN7, SQL batches and sp_executesql with NVARCHAR
// parameters; every result column comes back as NVARCHAR; a failed statement comes back as an ERROR token.
// It bridges where SQLite reads T-SQL otherwise: getdate(), + between strings (SQLite's ||) and N'' literals.
// Usage: SqlServerStandIn <port> <database file> [.sql files to run at start ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

/// <summary>
/// Main opens the SQLite file, registers getdate, runs each start-up script through TSql.ToSqlite,
/// then accepts loopback connections without end and serves each on its own background thread.
/// Serve reads whole TDS messages with ReadMessage and answers prelogin and login with fixed
/// replies. It passes batches and sp_executesql calls to Execute, whose token stream Send splits
/// into packets of at most 8000 bytes. All connections share one SqliteConnection and run one
/// statement at a time under a lock on it. SQL Server instead gives each connection its own
/// session, so here a transaction begun on one connection also covers statements from the others.
/// </summary>
static class Program
{
    const int PacketSize = 8000;
    static SqliteConnection db;

    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: SqlServerStandIn <port> <database file> [file.sql ...]");
            return 2;
        }

        db = new SqliteConnection("Data Source=" + args[1]);
        db.Open();
        // SQL Server's GETDATE returns a datetime, but this one returns text in the form
        // yyyy-MM-dd HH:mm:ss.fff, which the reply then sends as NVARCHAR like any other column.
        db.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
        for (int i = 2; i < args.Length; i++)
        {
            using (SqliteCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = TSql.ToSqlite(File.ReadAllText(args[i]), new Dictionary<string, object>());
                cmd.ExecuteNonQuery();
            }
        }

        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SqlServerStandIn listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                byte[] message;
                int type;
                while ((message = ReadMessage(stream, out type)) != null)
                {
                    if (type == 0x12)
                    {
                        Send(stream, PreloginReply());
                    }
                    else if (type == 0x10)
                    {
                        Send(stream, LoginReply());
                    }
                    else if (type == 0x01)
                    {
                        int headers = BitConverter.ToInt32(message, 0);
                        Send(stream, Execute(Encoding.Unicode.GetString(message, headers, message.Length - headers), new Dictionary<string, object>()));
                    }
                    else if (type == 0x03)
                    {
                        Send(stream, Rpc(message));
                    }
                    else
                    {
                        // SQL Server answers other packet types, such as attention (cancel)
                        // requests, but here any of them ends the connection without a reply.
                        return;
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Reads one message: packets until the header status has 0x01 (last packet). Null when the connection closes.
    /// </summary>
    static byte[] ReadMessage(Stream stream, out int type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadFully(stream, header, 8))
            {
                return null;
            }
            type = header[0];
            byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFully(stream, body, body.Length))
            {
                return null;
            }
            message.Write(body, 0, body.Length);
            if ((header[1] & 0x01) != 0)
            {
                return message.ToArray();
            }
        }
    }

    static bool ReadFully(Stream stream, byte[] buffer, int count)
    {
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    static void Send(Stream stream, byte[] reply)
    {
        int offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(PacketSize - 8, reply.Length - offset);
            bool last = offset + length >= reply.Length;
            byte[] packet = new byte[length + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            packet[5] = 0x34;
            packet[6] = packetId++;
            Buffer.BlockCopy(reply, offset, packet, 8, length);
            stream.Write(packet, 0, packet.Length);
            offset += length;
        } while (offset < reply.Length);
    }

    static byte[] PreloginReply()
    {
        // VERSION at offset 11, length 6; ENCRYPTION at offset 17, length 1, value 2: not supported.
        return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 };
    }

    static byte[] LoginReply()
    {
        Tokens t = new Tokens();
        // ENVCHANGE 7, the SQL collation: Mono's client needs it for parameterised commands.
        t.Bytes(0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00);
        string name = "SqlServerStandIn";
        t.Byte(0xAD);
        t.UShort(1 + 4 + 1 + name.Length * 2 + 4);
        t.Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
        t.BVarChar(name);
        t.Bytes(15, 0, 0x07, 0xD0);
        t.Done(0, 0);
        return t.ToArray();
    }

    /// <summary>
    /// RPC: only sp_executesql (proc id 10). The first parameter is the statement, the second the definitions, then the values.
    /// </summary>
    static byte[] Rpc(byte[] message)
    {
        Reader r = new Reader(message, BitConverter.ToInt32(message, 0));
        int nameLength = r.UShort();
        string proc = nameLength == 0xFFFF ? "#" + r.UShort() : r.Chars(nameLength);
        r.UShort();
        if (proc != "#10" && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            return Error("Could not find stored procedure '" + proc + "'.");
        }

        string sql = null;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        for (int i = 0; !r.End; i++)
        {
            string name = r.Chars(r.Byte());
            r.Byte();
            object value = r.Value();
            if (i == 0)
            {
                sql = (string)value;
            }
            else if (i > 1)
            {
                parameters[name] = value;
            }
        }
        return Execute(sql, parameters);
    }

    static byte[] Execute(string sql, Dictionary<string, object> parameters)
    {
        Tokens t = new Tokens();
        try
        {
            lock (db)
            {
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = TSql.ToSqlite(sql, parameters);
                    foreach (KeyValuePair<string, object> p in parameters)
                    {
                        cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                    }

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        bool first = true;
                        do
                        {
                            if (reader.FieldCount == 0)
                            {
                                continue;
                            }
                            if (!first)
                            {
                                t.MoreResults();
                            }
                            first = false;
                            t.ColumnMetadata(reader);
                            long rows = 0;
                            while (reader.Read())
                            {
                                t.Row(reader);
                                rows++;
                            }
                            t.Done(0x10, rows);
                        } while (reader.NextResult());

                        if (first)
                        {
                            t.Done(0x10, reader.RecordsAffected);
                        }
                    }
                }
            }
            return t.ToArray();
        }
        catch (Exception ex) when (ex is SqliteException || ex is InvalidOperationException || ex is NotSupportedException)
        {
            return Error(ex.Message);
        }
    }

    /// <summary>
    /// SQL Server sends each failure's own error number, severity and state, but every failure here
    /// comes back as number 50000, severity 16, state 1, with the message text of the caught
    /// exception.
    /// </summary>
    static byte[] Error(string message)
    {
        Tokens t = new Tokens();
        string server = "SqlServerStandIn";
        t.Byte(0xAA);
        t.UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
        t.Int(50000);
        t.Bytes(1, 16);
        t.UShort(message.Length);
        t.Chars(message);
        t.BVarChar(server);
        t.BVarChar("");
        t.Int(1);
        t.Done(0x02, 0);
        return t.ToArray();
    }

    /// <summary>
    /// Builds a reply token stream.
    /// </summary>
    class Tokens
    {
        MemoryStream s = new MemoryStream();
        int doneAt = -1;

        public void Byte(int b) { s.WriteByte((byte)b); }
        public void Bytes(params byte[] b) { s.Write(b, 0, b.Length); }
        public void UShort(int v) { Bytes((byte)v, (byte)(v >> 8)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void Chars(string v) { Bytes(Encoding.Unicode.GetBytes(v)); }
        public void BVarChar(string v) { Byte(v.Length); Chars(v); }

        public void Done(int status, long rows)
        {
            doneAt = (int)s.Position;
            Byte(0xFD);
            UShort(status);
            UShort(0);
            Bytes(BitConverter.GetBytes(rows));
        }

        /// <summary>
        /// Another result follows: sets 0x01 (more) on the previous DONE.
        /// </summary>
        public void MoreResults()
        {
            s.GetBuffer()[doneAt + 1] |= 0x01;
        }

        public void ColumnMetadata(SqliteDataReader reader)
        {
            Byte(0x81);
            UShort(reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Bytes(0, 0, 0, 0, 0x09, 0x00, 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34);
                BVarChar(reader.GetName(i));
            }
        }

        public void Row(SqliteDataReader reader)
        {
            Byte(0xD1);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i))
                {
                    UShort(0xFFFF);
                }
                else
                {
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                    UShort(text.Length);
                    Bytes(text);
                }
            }
        }

        public byte[] ToArray() { return s.ToArray(); }
    }

    /// <summary>
    /// Reads the parameters of an RPC message.
    /// </summary>
    class Reader
    {
        byte[] b;
        int p;

        public Reader(byte[] message, int start) { b = message; p = start; }
        public bool End { get { return p >= b.Length; } }
        public int Byte() { return b[p++]; }
        public int UShort() { p += 2; return b[p - 2] | (b[p - 1] << 8); }
        public string Chars(int count) { p += count * 2; return Encoding.Unicode.GetString(b, p - count * 2, count * 2); }

        /// <summary>
        /// TYPE_INFO and value: NVARCHAR/NCHAR (nvarchar(max) included) and INTN.
        /// </summary>
        public object Value()
        {
            int type = Byte();
            if (type == 0xE7 || type == 0xEF)
            {
                int max = UShort();
                p += 5;
                if (max != 0xFFFF)
                {
                    int length = UShort();
                    return length == 0xFFFF ? null : Chars(length / 2);
                }
                long total = BitConverter.ToInt64(b, p);
                p += 8;
                if (total == -1)
                {
                    return null;
                }
                StringBuilder sb = new StringBuilder();
                int chunk;
                while ((chunk = BitConverter.ToInt32(b, p)) != 0)
                {
                    p += 4;
                    sb.Append(Chars(chunk / 2));
                }
                p += 4;
                return sb.ToString();
            }
            if (type == 0x26)
            {
                Byte();
                int length = Byte();
                p += length;
                return length == 0 ? (object)null : length == 8 ? BitConverter.ToInt64(b, p - 8) : length == 4 ? BitConverter.ToInt32(b, p - 4) : length == 2 ? BitConverter.ToInt16(b, p - 2) : (long)b[p - 1];
            }
            throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not supported by the stand-in");
        }
    }
}

/// <summary>
/// Rewrites what SQLite reads otherwise than T-SQL: N'' loses its N and + between strings becomes ||.
/// </summary>
static class TSql
{
    /// <summary>
    /// Only these two rewrites happen, and any other T-SQL syntax reaches SQLite as written. A +
    /// whose nearest non-blank neighbours are neither string literals nor string parameters stays
    /// SQLite's numeric addition, where SQL Server would join two strings. In name + '/' +
    /// department both pluses touch the literal, so both become ||.
    /// </summary>
    public static string ToSqlite(string sql, Dictionary<string, object> parameters)
    {
        List<string> tokens = new List<string>();
        int i = 0;
        while (i < sql.Length)
        {
            int start = i;
            char c = sql[i];
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !IsWord(sql[i - 1]))))
            {
                if (c != '\'')
                {
                    start = ++i;
                }
                i++;
                while (i < sql.Length && !(sql[i] == '\'' && (i + 1 >= sql.Length || sql[i + 1] != '\'')))
                {
                    i += sql[i] == '\'' ? 2 : 1;
                }
                i++;
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n')
                {
                    i++;
                }
            }
            else if (IsWord(c) || c == '@')
            {
                i++;
                while (i < sql.Length && IsWord(sql[i]))
                {
                    i++;
                }
            }
            else
            {
                i++;
            }
            tokens.Add(sql.Substring(start, Math.Min(i, sql.Length) - start));
        }

        StringBuilder result = new StringBuilder();
        for (int k = 0; k < tokens.Count; k++)
        {
            if (tokens[k] == "+" && (IsText(Neighbour(tokens, k, -1), parameters) || IsText(Neighbour(tokens, k, 1), parameters)))
            {
                result.Append("||");
            }
            else
            {
                result.Append(tokens[k]);
            }
        }
        return result.ToString();
    }

    static bool IsWord(char c)
    {
        return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
    }

    static string Neighbour(List<string> tokens, int k, int step)
    {
        for (k += step; k >= 0 && k < tokens.Count; k += step)
        {
            if (tokens[k].Trim() != "")
            {
                return tokens[k];
            }
        }
        return "";
    }

    static bool IsText(string token, Dictionary<string, object> parameters)
    {
        object value;
        return token.StartsWith("'") || (token.StartsWith("@") && parameters.TryGetValue(token, out value) && value is string);
    }
}
