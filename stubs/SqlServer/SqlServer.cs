// Stand-in for SQL Server: a small TDS server on 127.0.0.1 that runs the SQL it is sent on a
// SQLite database. It speaks what the program's SqlClient sends: PRELOGIN (no encryption),
// LOGIN7, SQL batches and sp_executesql RPCs (nvarchar, int and varbinary parameters), and
// answers with result sets, DONE tokens, and ERROR tokens for statements SQLite refuses.
// It translates only what T-SQL and SQLite spell differently.
// Usage: mono SqlServer.exe PORT DATABASE-FILE SCHEMA-FILE
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

public static class SqlServer
{
    private static SqliteConnection database;

    public static void Main(string[] args)
    {
        bool create = !File.Exists(args[1]);
        database = new SqliteConnection("Data Source=" + args[1]);
        database.Open();
        if (create)
        {
            foreach (string statement in Translate(File.ReadAllText(args[2])))
            {
                new SqliteCommand(statement, database).ExecuteNonQuery();
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    private static void Serve(TcpClient client)
    {
        using (client)
        {
            Session session = new Session(client.GetStream());
            try
            {
                byte type;
                byte[] message;
                while ((message = session.Receive(out type)) != null)
                {
                    switch (type)
                    {
                        case 0x12:
                            session.Send(0x04, PreloginAnswer());
                            break;
                        case 0x10:
                            session.Send(0x04, LoginAnswer());
                            break;
                        case 0x01:
                            session.Send(0x04, Run(Ucs2(message, HeadersLength(message), message.Length - HeadersLength(message)), new Dictionary<string, object>(), false));
                            break;
                        case 0x03:
                            session.Send(0x04, RunRpc(message));
                            break;
                        case 0x06:
                            session.Send(0x04, Done(0xFD, 0x20, 0));
                            break;
                    }
                }
            }
            catch (Exception error)
            {
                Console.Error.WriteLine(error.Message);
            }
        }
    }

    private sealed class Session
    {
        private readonly Stream stream;

        public Session(Stream stream)
        {
            this.stream = stream;
        }

        // A whole message: its packets' bodies, up to the one marked last.
        public byte[] Receive(out byte type)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(header, 8))
                {
                    return null;
                }
                type = header[0];
                byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(data, data.Length))
                {
                    return null;
                }
                body.Write(data, 0, data.Length);
            }
            while ((header[1] & 0x01) == 0);
            return body.ToArray();
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                {
                    return false;
                }
                done += read;
            }
            return true;
        }

        public void Send(byte type, byte[] message)
        {
            const int Room = 4096 - 8;
            byte packet = 1;
            for (int offset = 0; offset < message.Length || offset == 0; offset += Room)
            {
                int length = Math.Min(Room, message.Length - offset);
                bool last = offset + length >= message.Length;
                byte[] header = { type, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packet++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(message, offset, length);
                if (last)
                {
                    break;
                }
            }
            stream.Flush();
        }
    }

    private static byte[] PreloginAnswer()
    {
        // VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID, MARS, terminator.
        byte[][] values = { new byte[] { 15, 0, 7, 208, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        MemoryStream answer = new MemoryStream();
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            answer.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length }, 0, 5);
            offset += values[i].Length;
        }
        answer.WriteByte(0xFF);
        foreach (byte[] value in values)
        {
            answer.Write(value, 0, value.Length);
        }
        return answer.ToArray();
    }

    private static byte[] LoginAnswer()
    {
        Writer answer = new Writer();
        answer.EnvChange(1, BVarChar("master"), BVarChar("master"));
        answer.EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
        Writer ack = new Writer();
        ack.Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
        ack.Bytes(BVarChar("SqlServer stand-in"));
        ack.Bytes(15, 0, 7, 208);
        answer.Token(0xAD, ack.ToArray());
        answer.EnvChange(4, BVarChar("4096"), BVarChar("4096"));
        answer.Bytes(Done(0xFD, 0, 0));
        return answer.ToArray();
    }

    private static int HeadersLength(byte[] message)
    {
        return BitConverter.ToInt32(message, 0);
    }

    private static string Ucs2(byte[] data, int offset, int length)
    {
        return Encoding.Unicode.GetString(data, offset, length);
    }

    // sp_executesql: the statement, the parameters' declaration, then the parameters' values.
    private static byte[] RunRpc(byte[] message)
    {
        int position = HeadersLength(message);
        int nameLength = BitConverter.ToUInt16(message, position);
        position += 2;
        position += nameLength == 0xFFFF ? 2 : nameLength * 2;
        position += 2;
        List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
        while (position < message.Length && message[position] != 0x80 && message[position] != 0xFF)
        {
            int length = message[position++];
            string name = Ucs2(message, position, length * 2);
            position += length * 2 + 1;
            values.Add(new KeyValuePair<string, object>(name, ReadValue(message, ref position)));
        }
        Dictionary<string, object> parameters = values.Skip(2).ToDictionary(pair => pair.Key, pair => pair.Value);
        return Run((string)values[0].Value, parameters, true);
    }

    private static object ReadValue(byte[] data, ref int position)
    {
        byte type = data[position++];
        switch (type)
        {
            case 0x26: // INTN
            case 0x6D: // FLTN
            case 0x68: // BITN
                {
                    position++;
                    int length = data[position++];
                    object value = length == 0 ? null : length == 8 && type == 0x6D ? (object)BitConverter.ToDouble(data, position)
                        : length == 8 ? BitConverter.ToInt64(data, position) : length == 4 ? BitConverter.ToInt32(data, position)
                        : length == 2 ? BitConverter.ToInt16(data, position) : (object)(long)data[position];
                    position += length;
                    return value;
                }
            case 0x38:
                position += 4;
                return BitConverter.ToInt32(data, position - 4);
            case 0x7F:
                position += 8;
                return BitConverter.ToInt64(data, position - 8);
            case 0xE7: // NVARCHAR
            case 0xA7: // VARCHAR
            case 0xA5: // VARBINARY
                {
                    int maximum = BitConverter.ToUInt16(data, position);
                    position += type == 0xA5 ? 2 : 7;
                    byte[] bytes = maximum == 0xFFFF ? ReadPlp(data, ref position) : ReadShort(data, ref position);
                    return bytes == null ? null : type == 0xA5 ? bytes : type == 0xE7 ? (object)Encoding.Unicode.GetString(bytes) : Encoding.Default.GetString(bytes);
                }
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("x2"));
        }
    }

    private static byte[] ReadShort(byte[] data, ref int position)
    {
        int length = BitConverter.ToUInt16(data, position);
        position += 2;
        if (length == 0xFFFF)
        {
            return null;
        }
        position += length;
        return data.Skip(position - length).Take(length).ToArray();
    }

    private static byte[] ReadPlp(byte[] data, ref int position)
    {
        ulong total = BitConverter.ToUInt64(data, position);
        position += 8;
        if (total == ulong.MaxValue)
        {
            return null;
        }
        MemoryStream bytes = new MemoryStream();
        int chunk;
        while ((chunk = BitConverter.ToInt32(data, position)) != 0)
        {
            bytes.Write(data, position + 4, chunk);
            position += 4 + chunk;
        }
        position += 4;
        return bytes.ToArray();
    }

    // T-SQL that SQLite spells otherwise: statements not ended by ';', @@RowCount,
    // SCOPE_IDENTITY(), (MAX), IDENTITY columns.
    private static List<string> Translate(string sql)
    {
        sql = Regex.Replace(sql, @"@@RowCount", "changes()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"SCOPE_IDENTITY\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\(MAX\)", string.Empty, RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        List<string> statements = new List<string>();
        StringBuilder current = new StringBuilder();
        int depth = 0;
        char quote = '\0';
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (quote != '\0')
            {
                quote = c == quote ? '\0' : quote;
            }
            else if (c == '\'' || c == '"' || c == '[')
            {
                quote = c == '[' ? ']' : c;
            }
            else if (c == '(' || c == ')')
            {
                depth += c == '(' ? 1 : -1;
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n')
                {
                    i++;
                }
                continue;
            }
            bool startsStatement = quote == '\0' && depth == 0 && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_')
                && Regex.IsMatch(sql.Substring(i), @"^(SELECT|INSERT|UPDATE|DELETE|CREATE)\b", RegexOptions.IgnoreCase);
            if (c == ';' && quote == '\0' || startsStatement)
            {
                if (current.ToString().Trim().Length > 0)
                {
                    statements.Add(current.ToString());
                }
                current.Clear();
                if (c == ';')
                {
                    continue;
                }
            }
            current.Append(c);
        }
        if (current.ToString().Trim().Length > 0)
        {
            statements.Add(current.ToString());
        }
        return statements;
    }

    private static byte[] Run(string sql, Dictionary<string, object> parameters, bool inProcedure)
    {
        Writer answer = new Writer();
        List<string> statements = Translate(sql);
        lock (database)
        {
            foreach (string statement in statements)
            {
                try
                {
                    using (SqliteCommand command = new SqliteCommand(statement, database))
                    {
                        foreach (Match name in Regex.Matches(statement, @"@\w+"))
                        {
                            if (parameters.ContainsKey(name.Value) && !command.Parameters.Contains(name.Value))
                            {
                                command.Parameters.AddWithValue(name.Value, parameters[name.Value] ?? DBNull.Value);
                            }
                        }
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            if (reader.FieldCount > 0)
                            {
                                WriteResults(answer, reader);
                            }
                            else
                            {
                                answer.Bytes(Done(inProcedure ? (byte)0xFF : (byte)0xFD, 0x11, reader.RecordsAffected));
                            }
                        }
                    }
                }
                catch (Exception error) when (error is SqliteException || error is NotSupportedException)
                {
                    answer.Error(error.Message);
                    answer.Bytes(Done(inProcedure ? (byte)0xFF : (byte)0xFD, 0x03, 0));
                    break;
                }
            }
        }
        if (inProcedure)
        {
            answer.Bytes(0x79, 0, 0, 0, 0);
            answer.Bytes(Done(0xFE, 0, 0));
        }
        else
        {
            answer.Bytes(Done(0xFD, 0, 0));
        }
        return answer.ToArray();
    }

    private enum Kind
    {
        Int,
        Float,
        Text,
        Binary
    }

    private static void WriteResults(Writer answer, SqliteDataReader reader)
    {
        List<object[]> rows = new List<object[]>();
        while (reader.Read())
        {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        Kind[] kinds = new Kind[reader.FieldCount];
        Writer metadata = new Writer();
        metadata.Bytes(0x81, (byte)kinds.Length, (byte)(kinds.Length >> 8));
        for (int i = 0; i < kinds.Length; i++)
        {
            string declared = (reader.GetDataTypeName(i) ?? string.Empty).ToUpperInvariant();
            object sample = rows.Select(row => row[i]).FirstOrDefault(value => !(value is DBNull));
            kinds[i] = declared.Contains("INT") || sample is long || sample is int ? Kind.Int
                : declared.Contains("BINARY") || declared.Contains("BLOB") || sample is byte[] ? Kind.Binary
                : sample is double ? Kind.Float : Kind.Text;
            metadata.Bytes(0, 0, 0, 0, 0x01, 0x00);
            switch (kinds[i])
            {
                case Kind.Int: metadata.Bytes(0x26, 4); break;
                case Kind.Float: metadata.Bytes(0x6D, 8); break;
                case Kind.Binary: metadata.Bytes(0xA5, 0xFF, 0xFF); break;
                default: metadata.Bytes(0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34); break;
            }
            metadata.Bytes(BVarChar(reader.GetName(i)));
        }
        answer.Bytes(metadata.ToArray());
        foreach (object[] row in rows)
        {
            answer.Bytes(0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object value = row[i];
                switch (kinds[i])
                {
                    case Kind.Int:
                        answer.Bytes(value is DBNull ? new byte[] { 0 } : new byte[] { 4 }.Concat(BitConverter.GetBytes(Convert.ToInt32(value))).ToArray());
                        break;
                    case Kind.Float:
                        answer.Bytes(value is DBNull ? new byte[] { 0 } : new byte[] { 8 }.Concat(BitConverter.GetBytes(Convert.ToDouble(value))).ToArray());
                        break;
                    default:
                        answer.Plp(value is DBNull ? null : value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value)));
                        break;
                }
            }
        }
        answer.Bytes(Done(0xFD, 0x11, rows.Count));
    }

    private static byte[] Done(byte token, ushort status, long count)
    {
        return new[] { token, (byte)status, (byte)(status >> 8), (byte)0xC1, (byte)0 }.Concat(BitConverter.GetBytes(count)).ToArray();
    }

    private static byte[] BVarChar(string text)
    {
        return new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();
    }

    private sealed class Writer
    {
        private readonly MemoryStream stream = new MemoryStream();

        public void Bytes(params byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Token(byte token, byte[] body)
        {
            Bytes(token, (byte)body.Length, (byte)(body.Length >> 8));
            Bytes(body);
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Token(0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToArray());
        }

        public void Error(string message)
        {
            Writer body = new Writer();
            body.Bytes(BitConverter.GetBytes(50000));
            body.Bytes(1, 16, (byte)message.Length, (byte)(message.Length >> 8));
            body.Bytes(Encoding.Unicode.GetBytes(message));
            body.Bytes(BVarChar("stand-in"));
            body.Bytes(0);
            body.Bytes(1, 0, 0, 0);
            Token(0xAA, body.ToArray());
        }

        public void Plp(byte[] value)
        {
            if (value == null)
            {
                Bytes(BitConverter.GetBytes(ulong.MaxValue));
                return;
            }
            Bytes(BitConverter.GetBytes((ulong)value.Length));
            if (value.Length > 0)
            {
                Bytes(BitConverter.GetBytes(value.Length));
                Bytes(value);
            }
            Bytes(0, 0, 0, 0);
        }

        public byte[] ToArray()
        {
            return stream.ToArray();
        }
    }
}
