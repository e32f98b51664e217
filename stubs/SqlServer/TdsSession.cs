// Part of the SQL Server stand-in (see Program.cs): one client connection. It reads TDS messages
// (PRELOGIN, LOGIN7, SQLBatch, RPC, transaction manager requests, ATTENTION), runs the translated
// statements on the client's own MariaDB connection and answers with TDS tokens.
using System.Data;
using System.Data.SqlTypes;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn;

public class TdsSession
{
    // Chinese_PRC_CI_AS: what the server announces, and how single-byte text parameters arrive.
    private static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    private static readonly Encoding Ansi = Encoding.GetEncoding(936);

    private const byte TokenColMetadata = 0x81, TokenRow = 0xD1, TokenDone = 0xFD, TokenDoneProc = 0xFE,
        TokenDoneInProc = 0xFF, TokenReturnStatus = 0x79, TokenReturnValue = 0xAC, TokenError = 0xAA,
        TokenEnvChange = 0xE3, TokenLoginAck = 0xAD;
    private const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttention = 0x20;

    private readonly TcpClient client;
    private readonly Stream net;
    private readonly string mariadb;
    private readonly Translator translator = new Translator();
    private MySqlConnection db;
    private string database = "";
    private int packetSize = 4096;
    private long transaction;
    private static long lastTransaction;

    public TdsSession(TcpClient client, string mariadb)
    {
        this.client = client;
        this.net = client.GetStream();
        this.mariadb = mariadb;
    }

    public static string ConnectionOptions(string conn) =>
        conn + ";AllowUserVariables=true;ConvertZeroDateTime=true;GuidFormat=None;Pooling=false;CharacterSet=utf8mb4";

    public void Run()
    {
        try
        {
            while (true)
            {
                byte[] message = ReadMessage(out byte type, out byte status);
                if (message == null) break;
                if ((status & 0x08) != 0 && db != null) ResetConnection();
                var w = new TokenWriter();
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10:
                            if (!Login(message, w)) { Send(w); return; }
                            break;
                        case 0x01: Batch(message, w); break;
                        case 0x03: Rpc(message, w); break;
                        case 0x0E: TransactionRequest(message, w); break;
                        case 0x06: w.Done(TokenDone, DoneAttention, 0, 0); break;
                        default: continue;
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    Console.Error.WriteLine(e);
                    w = new TokenWriter();
                    w.Error(50000, 16, e.Message);
                    w.Done(TokenDone, DoneError, 0, 0);
                }
                Send(w);
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally
        {
            db?.Dispose();
            client.Close();
        }
    }

    // ---------------------------------------------------------------- packets

    private byte[] ReadMessage(out byte type, out byte status)
    {
        var body = new MemoryStream();
        type = 0;
        status = 0;
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return null;
            if (body.Length == 0) { type = header[0]; status = header[1]; }
            int length = (header[2] << 8) | header[3];
            var payload = new byte[length - 8];
            if (!ReadExactly(payload)) return null;
            body.Write(payload);
            if ((header[1] & 0x01) != 0) return body.ToArray();
        }
    }

    private bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = net.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    private void Send(TokenWriter w)
    {
        byte[] data = w.ToArray();
        int chunk = packetSize - 8;
        int offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(chunk, data.Length - offset);
            bool last = offset + n >= data.Length;
            var packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = id++;
            Array.Copy(data, offset, packet, 8, n);
            net.Write(packet);
            offset += n;
        } while (offset < data.Length);
        net.Flush();
    }

    // ---------------------------------------------------------------- login

    private void PreLogin(TokenWriter w)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator, then the data.
        byte[][] options =
        {
            new byte[] { 16, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 }
        };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Byte((byte)i);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte((byte)(options[i].Length >> 8)); w.Byte((byte)options[i].Length);
            offset += options[i].Length;
        }
        w.Byte(0xFF);
        foreach (byte[] o in options) w.Bytes(o);
    }

    private bool Login(byte[] m, TokenWriter w)
    {
        string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        int requested = BitConverter.ToInt32(m, 8);
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        string user = Field(40);
        // The login packet carries the password with its nibbles swapped and XORed with 0xA5.
        byte[] raw = new byte[BitConverter.ToUInt16(m, 46) * 2];
        Array.Copy(m, BitConverter.ToUInt16(m, 44), raw, 0, raw.Length);
        for (int i = 0; i < raw.Length; i++)
        {
            int b = raw[i] ^ 0xA5;
            raw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
        }
        string password = Encoding.Unicode.GetString(raw);
        string requestedDb = Field(68);
        var cs = new MySqlConnectionStringBuilder(ConnectionOptions(mariadb)) { UserID = user, Password = password, Database = requestedDb, NoBackslashEscapes = true };
        try
        {
            db = new MySqlConnection(cs.ConnectionString);
            db.Open();
            Execute("SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')");
        }
        catch (MySqlException e)
        {
            db?.Dispose();
            db = null;
            bool unknownDb = e.ErrorCode == MySqlErrorCode.UnknownDatabase;
            w.Error(unknownDb ? 4060 : 18456, 14, unknownDb
                ? "Cannot open database \"" + requestedDb + "\" requested by the login. The login failed."
                : "Login failed for user '" + user + "'.");
            w.Done(TokenDone, DoneError, 0, 0);
            return false;
        }
        database = db.Database;
        w.EnvChange(1, database, "master");
        w.EnvChangeBytes(7, Collation, new byte[0]);
        w.EnvChange(2, "us_english", "");
        var ack = new TokenWriter();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.BVarChar("Microsoft SQL Server");
        ack.Bytes(new byte[] { 16, 0, 0x0F, 0xA0 });
        w.Byte(TokenLoginAck);
        w.UShort((ushort)ack.Length);
        w.Bytes(ack.ToArray());
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(TokenDone, 0, 0, 0);
        return true;
    }

    private void ResetConnection()
    {
        if (transaction != 0) Execute("ROLLBACK");
        transaction = 0;
    }

    private void Execute(string sql)
    {
        using var cmd = new MySqlCommand(sql, db);
        cmd.ExecuteNonQuery();
    }

    // ---------------------------------------------------------------- requests

    private static int SkipAllHeaders(byte[] m) => BitConverter.ToInt32(m, 0);

    private void Batch(byte[] m, TokenWriter w)
    {
        int at = SkipAllHeaders(m);
        string sql = Encoding.Unicode.GetString(m, at, m.Length - at);
        RunStatements(sql, new List<Param>(), w, TokenDone);
    }

    private void TransactionRequest(byte[] m, TokenWriter w)
    {
        int at = SkipAllHeaders(m);
        ushort request = BitConverter.ToUInt16(m, at);
        try
        {
            if (request == 5)
            {
                string level = m[at + 2] switch
                {
                    1 => "READ UNCOMMITTED", 3 => "REPEATABLE READ", 4 => "SERIALIZABLE", _ => "READ COMMITTED"
                };
                Execute("SET TRANSACTION ISOLATION LEVEL " + level);
                Execute("START TRANSACTION");
                transaction = Interlocked.Increment(ref lastTransaction);
                w.EnvChangeBytes(8, BitConverter.GetBytes(transaction), new byte[0]);
            }
            else if (request == 7 || request == 8)
            {
                Execute(request == 7 ? "COMMIT" : "ROLLBACK");
                w.EnvChangeBytes((byte)(request == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(transaction));
                transaction = 0;
            }
            w.Done(TokenDone, 0, 0, 0);
        }
        catch (MySqlException e)
        {
            w.Error(e);
            w.Done(TokenDone, DoneError, 0, 0);
        }
    }

    private class Param
    {
        public string Name;
        public byte Status;
        public byte[] TypeInfo;
        public byte Type;
        public object Value;
        public bool IsOutput => (Status & 0x01) != 0;
    }

    private void Rpc(byte[] m, TokenWriter w)
    {
        int at = SkipAllHeaders(m);
        var r = new Reader(m, at);
        ushort nameLength = r.UShort();
        string proc = nameLength == 0xFFFF ? ProcId(r.UShort()) : r.Unicode(nameLength);
        r.UShort();
        var parameters = new List<Param>();
        while (r.Position < m.Length && m[r.Position] != 0xFF && m[r.Position] != 0x80)
            parameters.Add(r.Parameter());
        if (proc.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) proc = proc[4..];
        if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            string sql = Convert.ToString(parameters[0].Value);
            var given = parameters.Skip(2).ToList();
            var missing = given.FirstOrDefault(p => (p.Status & 0x02) != 0);
            bool ok = missing == null;
            if (!ok)
            {
                string declared = parameters.Count > 1 ? Convert.ToString(parameters[1].Value) : "";
                w.Error(8178, 16, "The parameterized query '(" + declared + ")" + sql + "' expects the parameter '" + missing.Name + "', which was not supplied.");
            }
            else ok = RunStatements(sql, given, w, TokenDoneInProc);
            w.ReturnStatus(ok ? 0 : -6);
            w.Done(TokenDoneProc, (ushort)(ok ? 0 : DoneError), 0xE0, 0);
        }
        else
        {
            bool ok = CallProcedure(proc, parameters, w);
            w.Done(TokenDoneProc, (ushort)(ok ? 0 : DoneError), 0xE0, 0);
        }
    }

    private static string ProcId(ushort id) => id switch
    {
        10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare",
        _ => "sp_" + id
    };

    /// <summary>Runs a batch; returns false after the first error, which ends the batch.</summary>
    private bool RunStatements(string sql, List<Param> parameters, TokenWriter w, byte doneToken)
    {
        var stringParams = new HashSet<string>(parameters.Where(p => p.Value is string).Select(p => p.Name), StringComparer.OrdinalIgnoreCase);
        List<Statement> statements = translator.Translate(sql, stringParams).Where(s => s.Kind != StatementKind.Skip).ToList();
        if (statements.Count == 0)
        {
            w.Done(doneToken, 0, 0, 0);
            return true;
        }
        for (int i = 0; i < statements.Count; i++)
        {
            Statement st = statements[i];
            ushort more = (ushort)(i < statements.Count - 1 ? DoneMore : 0);
            try
            {
                using var cmd = new MySqlCommand(st.Sql, db);
                foreach (Param p in parameters) cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
                int count = StreamResults(cmd, w, doneToken, more);
                if (st.Kind == StatementKind.Use)
                {
                    w.EnvChange(1, st.Database, database);
                    database = st.Database;
                }
                if (count >= 0)
                {
                    bool counted = st.Kind is StatementKind.Insert or StatementKind.Update or StatementKind.Delete;
                    w.Done(doneToken, (ushort)(more | (counted ? DoneCount : 0)), CurCmd(st.Kind), count);
                }
            }
            catch (MySqlException e)
            {
                w.Error(e);
                w.Done(doneToken, DoneError, CurCmd(st.Kind), 0);
                return false;
            }
        }
        return true;
    }

    private static ushort CurCmd(StatementKind kind) => kind switch
    {
        StatementKind.Select => 0xC1, StatementKind.Insert => 0xC3, StatementKind.Delete => 0xC4, StatementKind.Update => 0xC5,
        _ => 0
    };

    /// <summary>
    /// Sends the statement's result set with its DONE and gives -1, or gives the rows that a
    /// statement without one affected.
    /// </summary>
    private int StreamResults(MySqlCommand cmd, TokenWriter w, byte doneToken, ushort more)
    {
        using var reader = cmd.ExecuteReader();
        if (reader.FieldCount > 0)
        {
            int rows = WriteResultSet(reader, w);
            while (reader.NextResult()) { }
            w.Done(doneToken, (ushort)(more | DoneCount), 0xC1, rows);
            return -1;
        }
        while (reader.NextResult()) { }
        return reader.RecordsAffected;
    }

    // ---------------------------------------------------------------- procedures

    private bool CallProcedure(string proc, List<Param> parameters, TokenWriter w)
    {
        try
        {
            var order = new List<(string Name, bool Out)>();
            using (var q = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS " +
                "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @proc AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", db))
            {
                q.Parameters.AddWithValue("@proc", proc);
                using var r = q.ExecuteReader();
                while (r.Read()) order.Add((r.GetString(0), r.GetString(1) != "IN"));
            }
            var args = new List<string>();
            using var cmd = new MySqlCommand("", db);
            var setup = new StringBuilder();
            for (int i = 0; i < order.Count; i++)
            {
                Param p = parameters.FirstOrDefault(x => string.Equals(x.Name, order[i].Name, StringComparison.OrdinalIgnoreCase));
                string name = "@p" + i;
                cmd.Parameters.AddWithValue(name, p?.Value ?? DBNull.Value);
                if (order[i].Out)
                {
                    setup.Append("SET @__out" + i + " = " + name + "; ");
                    args.Add("@__out" + i);
                }
                else args.Add(name);
            }
            if (setup.Length > 0)
            {
                cmd.CommandText = setup.ToString();
                cmd.ExecuteNonQuery();
            }
            cmd.CommandText = "CALL `" + proc + "`(" + string.Join(", ", args) + ")";
            using (var reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount == 0) continue;
                    int rows = WriteResultSet(reader, w);
                    w.Done(TokenDoneInProc, DoneCount | DoneMore, 0xC1, rows);
                } while (reader.NextResult());
            }
            w.ReturnStatus(0);
            var outputs = parameters.Where(p => p.IsOutput).ToList();
            foreach (Param p in outputs)
            {
                int i = order.FindIndex(o => string.Equals(o.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                object value = null;
                if (i >= 0)
                {
                    using var get = new MySqlCommand("SELECT @__out" + i, db);
                    value = get.ExecuteScalar();
                }
                w.ReturnValue(Math.Max(i, 0), p.Name, p.TypeInfo, p.Type, value);
            }
            return true;
        }
        catch (MySqlException e)
        {
            w.Error(e);
            return false;
        }
    }

    // ---------------------------------------------------------------- results

    private static int WriteResultSet(MySqlDataReader reader, TokenWriter w)
    {
        var schema = reader.GetColumnSchema();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var values = new object[reader.FieldCount];
            reader.GetValues(values);
            rows.Add(values);
        }
        var types = new List<ColumnType>();
        for (int c = 0; c < schema.Count; c++)
        {
            Type t = schema[c].DataType ?? typeof(string);
            int col = c;
            bool fitsInt = (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) &&
                rows.All(r => r[col] is DBNull || (Convert.ToDecimal(r[col]) >= int.MinValue && Convert.ToDecimal(r[col]) <= int.MaxValue));
            types.Add(ColumnType.For(t, schema[c].ColumnSize ?? 0, schema[c].NumericPrecision ?? 0, schema[c].NumericScale ?? 0, fitsInt));
        }
        w.Byte(TokenColMetadata);
        w.UShort((ushort)schema.Count);
        for (int c = 0; c < schema.Count; c++)
        {
            w.Int(0);
            w.UShort(0x0009);
            w.Bytes(types[c].Info);
            w.BVarChar(schema[c].ColumnName);
        }
        foreach (object[] row in rows)
        {
            w.Byte(TokenRow);
            for (int c = 0; c < row.Length; c++) w.Value(types[c].Type, types[c].Info, row[c]);
        }
        return rows.Count;
    }

    private class ColumnType
    {
        public byte Type;
        public byte[] Info;

        public static ColumnType For(Type t, int size, int precision, int scale, bool fitsInt)
        {
            if (t == typeof(bool)) return new ColumnType { Type = 0x68, Info = new byte[] { 0x68, 1 } };
            if (t == typeof(int) || t == typeof(short) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(ushort))
                return new ColumnType { Type = 0x26, Info = new byte[] { 0x26, 4 } };
            if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong))
                return new ColumnType { Type = 0x26, Info = new byte[] { 0x26, (byte)(fitsInt ? 4 : 8) } };
            if (t == typeof(decimal))
            {
                byte p = (byte)Math.Clamp(precision == 0 ? 38 : precision, 1, 38);
                byte s = (byte)Math.Min(scale, p);
                return new ColumnType { Type = 0x6A, Info = new byte[] { 0x6A, 17, p, s } };
            }
            if (t == typeof(double)) return new ColumnType { Type = 0x6D, Info = new byte[] { 0x6D, 8 } };
            if (t == typeof(float)) return new ColumnType { Type = 0x6D, Info = new byte[] { 0x6D, 4 } };
            if (t == typeof(DateTime)) return new ColumnType { Type = 0x6F, Info = new byte[] { 0x6F, 8 } };
            if (t == typeof(byte[])) return new ColumnType { Type = 0xA5, Info = new byte[] { 0xA5, 0xFF, 0xFF } };
            var info = new List<byte> { 0xE7 };
            int bytes = size > 0 && size <= 4000 ? size * 2 : 0xFFFF;
            info.Add((byte)bytes);
            info.Add((byte)(bytes >> 8));
            info.AddRange(Collation);
            return new ColumnType { Type = 0xE7, Info = info.ToArray() };
        }
    }

    // ---------------------------------------------------------------- encoding

    private class TokenWriter
    {
        private readonly MemoryStream s = new MemoryStream();
        public long Length => s.Length;
        public byte[] ToArray() => s.ToArray();
        public void Byte(byte b) => s.WriteByte(b);
        public void Bytes(byte[] b) => s.Write(b);
        public void UShort(ushort v) => s.Write(BitConverter.GetBytes(v));
        public void Int(int v) => s.Write(BitConverter.GetBytes(v));
        public void Long(long v) => s.Write(BitConverter.GetBytes(v));

        public void BVarChar(string v)
        {
            Byte((byte)v.Length);
            Bytes(Encoding.Unicode.GetBytes(v));
        }

        public void USVarChar(string v)
        {
            UShort((ushort)v.Length);
            Bytes(Encoding.Unicode.GetBytes(v));
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            Byte(token);
            UShort(status);
            UShort(curCmd);
            Long(count);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var e = new TokenWriter();
            e.Byte(type);
            e.BVarChar(newValue);
            e.BVarChar(oldValue);
            Byte(TokenEnvChange);
            UShort((ushort)e.Length);
            Bytes(e.ToArray());
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(TokenEnvChange);
            UShort((ushort)(3 + newValue.Length + oldValue.Length));
            Byte(type);
            Byte((byte)newValue.Length);
            Bytes(newValue);
            Byte((byte)oldValue.Length);
            Bytes(oldValue);
        }

        public void Error(int number, byte severity, string message)
        {
            var e = new TokenWriter();
            e.Int(number);
            e.Byte(1);
            e.Byte(severity);
            e.USVarChar(message);
            e.BVarChar("WMS");
            e.BVarChar("");
            e.Int(1);
            Byte(TokenError);
            UShort((ushort)e.Length);
            Bytes(e.ToArray());
        }

        public void Error(MySqlException e) => Error(SqlServerNumber(e.ErrorCode), 16, e.Message);

        private static int SqlServerNumber(MySqlErrorCode code) => code switch
        {
            MySqlErrorCode.DuplicateKeyEntry => 2627,
            MySqlErrorCode.NoSuchTable => 208,
            MySqlErrorCode.BadFieldError => 207,
            MySqlErrorCode.ParseError => 102,
            MySqlErrorCode.ColumnCannotBeNull => 515,
            MySqlErrorCode.LockWaitTimeout => 1222,
            MySqlErrorCode.LockDeadlock => 1205,
            MySqlErrorCode.TruncatedWrongValueForField => 245,
            MySqlErrorCode.DataTooLong => 8152,
            MySqlErrorCode.StoredProcedureDoesNotExist => 2812,
            _ => 50000
        };

        public void ReturnStatus(int value)
        {
            Byte(TokenReturnStatus);
            Int(value);
        }

        public void ReturnValue(int ordinal, string name, byte[] typeInfo, byte type, object value)
        {
            Byte(TokenReturnValue);
            UShort((ushort)ordinal);
            BVarChar(name);
            Byte(0x01);
            Int(0);
            UShort(0x0009);
            Bytes(typeInfo);
            Value(type, typeInfo, value);
        }

        /// <summary>Writes one value in the form that TYPE_INFO info (of type) gives.</summary>
        public void Value(byte type, byte[] info, object value)
        {
            bool isNull = value == null || value is DBNull;
            switch (type)
            {
                case 0x26: // INTN
                    if (isNull) { Byte(0); return; }
                    Byte(info[1]);
                    long l = Convert.ToInt64(value);
                    if (info[1] == 8) Long(l);
                    else if (info[1] == 4) Int((int)l);
                    else if (info[1] == 2) UShort((ushort)(short)l);
                    else Byte((byte)l);
                    return;
                case 0x68: // BITN
                    if (isNull) { Byte(0); return; }
                    Byte(1);
                    Byte((byte)(Convert.ToBoolean(value) ? 1 : 0));
                    return;
                case 0x6D: // FLTN
                    if (isNull) { Byte(0); return; }
                    Byte(info[1]);
                    if (info[1] == 4) Bytes(BitConverter.GetBytes(Convert.ToSingle(value)));
                    else Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                    return;
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                    if (isNull) { Byte(0); return; }
                    var d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(value)), info[2], info[3]);
                    int words = info[2] <= 9 ? 1 : info[2] <= 19 ? 2 : info[2] <= 28 ? 3 : 4;
                    Byte((byte)(1 + words * 4));
                    Byte((byte)(d.IsPositive ? 1 : 0));
                    for (int i = 0; i < words; i++) Int(d.Data[i]);
                    return;
                case 0x6F: // DATETIMN
                    if (isNull) { Byte(0); return; }
                    DateTime dt = Convert.ToDateTime(value);
                    long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    Byte(8);
                    Int(days);
                    Int((int)ticks);
                    return;
                case 0xA5: case 0xAD: // BIGVARBINARY, BIGBINARY
                    byte[] bin = isNull ? null : (byte[])value;
                    if (info[1] == 0xFF && info[2] == 0xFF) { Plp(bin); return; }
                    if (bin == null) { UShort(0xFFFF); return; }
                    UShort((ushort)bin.Length);
                    Bytes(bin);
                    return;
                default: // NVARCHAR and the other text types, sent as UTF-16
                    byte[] text = isNull ? null : Encoding.Unicode.GetBytes(value is DateTime t ? t.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value));
                    if (info.Length > 2 && info[1] == 0xFF && info[2] == 0xFF) { Plp(text); return; }
                    if (text == null) { UShort(0xFFFF); return; }
                    UShort((ushort)text.Length);
                    Bytes(text);
                    return;
            }
        }

        private void Plp(byte[] data)
        {
            if (data == null) { Long(-1); return; }
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
        }
    }

    // ---------------------------------------------------------------- decoding

    private class Reader
    {
        private readonly byte[] m;
        public int Position;

        public Reader(byte[] m, int at) { this.m = m; Position = at; }

        public byte Byte() => m[Position++];
        public ushort UShort() { ushort v = BitConverter.ToUInt16(m, Position); Position += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(m, Position); Position += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(m, Position); Position += 8; return v; }
        public byte[] Take(int n) { var b = new byte[n]; Array.Copy(m, Position, b, 0, n); Position += n; return b; }
        public string Unicode(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

        public Param Parameter()
        {
            var p = new Param { Name = Unicode(Byte()), Status = Byte() };
            int infoStart = Position;
            byte type = Byte();
            p.Type = type;
            int fixedLength = type switch
            {
                0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3A or 0x3B or 0x7A => 4, 0x3C or 0x3D or 0x3E or 0x7F => 8, 0x1F => 0, _ => -1
            };
            byte precision = 0, scale = 0;
            int maxLength = 0;
            bool text = false;
            if (fixedLength < 0)
            {
                switch (type)
                {
                    case 0x6A: case 0x6C: case 0x37: case 0x3F:
                        maxLength = Byte(); precision = Byte(); scale = Byte(); break;
                    case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                        maxLength = Byte(); break;
                    case 0x28: break;
                    case 0x29: case 0x2A: case 0x2B: scale = Byte(); break;
                    case 0xA5: case 0xAD: maxLength = UShort(); break;
                    case 0xA7: case 0xAF: case 0xE7: case 0xEF: maxLength = UShort(); Take(5); text = true; break;
                    case 0x22: maxLength = Int(); break;
                    case 0x23: case 0x63: maxLength = Int(); Take(5); text = true; break;
                    default: throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
                }
            }
            p.TypeInfo = new byte[Position - infoStart];
            Array.Copy(m, infoStart, p.TypeInfo, 0, p.TypeInfo.Length);
            bool unicode = type == 0xE7 || type == 0xEF || type == 0x63;
            byte[] data;
            if (fixedLength >= 0) data = Take(fixedLength);
            else if (type == 0x22 || type == 0x23 || type == 0x63)
            {
                int len = Int();
                data = len == -1 ? null : Take(len);
            }
            else if (maxLength == 0xFFFF && (type == 0xA5 || type == 0xAD || text)) data = ReadPlp();
            else if (type == 0xA5 || type == 0xAD || text)
            {
                int len = UShort();
                data = len == 0xFFFF ? null : Take(len);
            }
            else
            {
                int len = Byte();
                data = len == 0 ? null : Take(len);
            }
            p.Value = data == null ? DBNull.Value : Decode(type, data, scale, text, unicode);
            return p;
        }

        private byte[] ReadPlp()
        {
            long total = Long();
            if (total == -1) return null;
            var buffer = new MemoryStream();
            while (true)
            {
                int chunk = Int();
                if (chunk == 0) break;
                buffer.Write(Take(chunk));
            }
            return buffer.ToArray();
        }

        private static object Decode(byte type, byte[] d, byte scale, bool text, bool unicode)
        {
            if (text) return unicode ? Encoding.Unicode.GetString(d) : Ansi.GetString(d);
            switch (type)
            {
                case 0x30: return (int)d[0];
                case 0x32: case 0x68: return d[0] != 0;
                case 0x34: return (int)BitConverter.ToInt16(d, 0);
                case 0x38: return BitConverter.ToInt32(d, 0);
                case 0x7F: return BitConverter.ToInt64(d, 0);
                case 0x26:
                    return d.Length switch { 1 => (int)d[0], 2 => (int)BitConverter.ToInt16(d, 0), 4 => BitConverter.ToInt32(d, 0), _ => BitConverter.ToInt64(d, 0) };
                case 0x3B: return BitConverter.ToSingle(d, 0);
                case 0x3E: return BitConverter.ToDouble(d, 0);
                case 0x6D: return d.Length == 4 ? BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
                case 0x3C: case 0x7A: case 0x6E:
                    long money = d.Length == 4 ? BitConverter.ToInt32(d, 0) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
                    return money / 10000m;
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    var magnitude = new BigInteger(d.AsSpan(1), isUnsigned: true);
                    decimal value = (decimal)magnitude / (decimal)BigInteger.Pow(10, scale);
                    return d[0] == 1 ? value : -value;
                case 0x3D: case 0x3A: case 0x6F:
                    if (d.Length == 4)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case 0x28:
                    return new DateTime(1, 1, 1).AddDays(d[0] | (d[1] << 8) | (d[2] << 16));
                case 0x29: case 0x2A: case 0x2B:
                    int timeLength = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = timeLength - 1; i >= 0; i--) units = (units << 8) | d[i];
                    TimeSpan time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    if (type == 0x29) return time;
                    int day = d[timeLength] | (d[timeLength + 1] << 8) | (d[timeLength + 2] << 16);
                    return new DateTime(1, 1, 1).AddDays(day).Add(time);
                case 0x24: return new Guid(d).ToString();
                default: return d;
            }
        }
    }
}
