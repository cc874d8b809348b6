// Stand-in for Microsoft SQL Server: the TDS 7.x wire protocol of one client connection (PRELOGIN without
// encryption, LOGIN7 with SQL logins, SQL batches, RPC sp_executesql, transaction manager requests, attention).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one TCP client connection. Run reads whole TDS messages, joining packets that each
    /// carry an 8-byte header, and dispatches each message on its type. Each handler writes
    /// response tokens into the shared _out buffer, and Flush splits that buffer into packets of
    /// the negotiated size. Batch, RPC and transaction messages need the Session that a successful
    /// login creates, and an unrecognised message type that arrives before login ends the
    /// connection. SQL text and decoded RPC parameters go to _session.Execute, and Send turns the
    /// Result list it returns into metadata, row, message, environment-change and done tokens.
    /// </summary>
    internal sealed class TdsConnection
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly Encoding Latin = Encoding.GetEncoding(1252);
        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly Server _server;
        private readonly MemoryStream _out = new MemoryStream();
        private int _packetSize = 4096;
        private Session _session;
        private long _tranId;

        public TdsConnection(TcpClient client, Server server)
        {
            _client = client;
            _stream = client.GetStream();
            _server = server;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = ReadMessage(out type, out status);
                    if (msg == null)
                    {
                        break;
                    }
                    if (type == 0x12)
                    {
                        // The client's PRELOGIN payload is never read, so no option is negotiated;
                        // SQL Server reads the client's options, such as its encryption request,
                        // before it answers.
                        Prelogin();
                    }
                    else if (type == 0x10)
                    {
                        if (!Login(msg))
                        {
                            break;
                        }
                    }
                    else if (type == 0x06)
                    {
                        // The attention gets an immediate DONE with the attention flag. Each
                        // request here runs to completion before the next message is read, so
                        // nothing in flight is cancelled, whereas SQL Server stops the request
                        // that is running.
                        Done(0xFD, 0x20, 0, 0);
                        Flush();
                    }
                    else if (_session == null)
                    {
                        break;
                    }
                    else
                    {
                        if ((status & 0x18) != 0)
                        {
                            _session.Reset((status & 0x10) == 0);
                        }
                        if (type == 0x01)
                        {
                            Batch(msg);
                        }
                        else if (type == 0x03)
                        {
                            Rpc(msg);
                        }
                        else if (type == 0x0E)
                        {
                            TransactionRequest(msg);
                        }
                        else
                        {
                            Error(new TSqlException(50000, "Unsupported TDS message type " + type + "."), 0);
                            Done(0xFD, 0x02, 0, 0);
                        }
                        Flush();
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                if (_session != null)
                {
                    _session.Dispose();
                }
                _client.Close();
            }
        }

        // ---- packets ----

        private byte[] ReadMessage(out byte type, out byte status)
        {
            type = 0;
            status = 0;
            var body = new MemoryStream();
            bool first = true;
            while (true)
            {
                byte[] header = ReadExact(8);
                if (header == null)
                {
                    return null;
                }
                if (first)
                {
                    type = header[0];
                    status = header[1];
                    first = false;
                }
                int length = (header[2] << 8) | header[3];
                byte[] payload = ReadExact(length - 8);
                if (payload == null)
                {
                    return null;
                }
                body.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return body.ToArray();
                }
            }
        }

        private byte[] ReadExact(int n)
        {
            var buffer = new byte[n];
            int read = 0;
            while (read < n)
            {
                int r = _stream.Read(buffer, read, n - read);
                if (r <= 0)
                {
                    return null;
                }
                read += r;
            }
            return buffer;
        }

        private void Flush()
        {
            byte[] data = _out.ToArray();
            _out.SetLength(0);
            int max = _packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < data.Length);
            _stream.Flush();
        }

        // ---- login ----

        private void Prelogin()
        {
            // VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, THREADID, MARS off
            var options = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }),
                new KeyValuePair<byte, byte[]>(1, new byte[] { 2 }),
                new KeyValuePair<byte, byte[]>(2, new byte[] { 0 }),
                new KeyValuePair<byte, byte[]>(3, new byte[0]),
                new KeyValuePair<byte, byte[]>(4, new byte[] { 0 }),
            };
            int offset = options.Count * 5 + 1;
            foreach (var o in options)
            {
                _out.WriteByte(o.Key);
                U16BE(offset);
                U16BE(o.Value.Length);
                offset += o.Value.Length;
            }
            _out.WriteByte(0xFF);
            foreach (var o in options)
            {
                _out.Write(o.Value, 0, o.Value.Length);
            }
            Flush();
        }

        private bool Login(byte[] m)
        {
            uint tdsVersion = BitConverter.ToUInt32(m, 4);
            int packetSize = BitConverter.ToInt32(m, 8);
            bool integrated = (m[25] & 0x80) != 0;
            // No password is read or checked, so any non-empty SQL login name is accepted; SQL
            // Server verifies the password and refuses a wrong one with error 18456. Windows
            // authentication, which SQL Server supports, is always refused here.
            string user = LoginString(m, 40);
            string database = LoginString(m, 68);
            if (integrated || string.IsNullOrEmpty(user))
            {
                Error(new TSqlException(18452, "Login failed. Integrated security (Windows authentication) is not supported by this server; use a SQL login (user id and password).", 14), 1);
                Done(0xFD, 0x02, 0, 0);
                Flush();
                return false;
            }
            if (string.IsNullOrEmpty(database))
            {
                database = "master";
            }
            try
            {
                // As SQL Server, a login names a database that exists; CREATE DATABASE makes one.
                if (!string.Equals(database, "master", StringComparison.OrdinalIgnoreCase) && !File.Exists(_server.PathOf(database)))
                {
                    throw new TSqlException(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11);
                }
                _session = new Session(_server, database);
            }
            catch (TSqlException e)
            {
                Error(e, 1);
                Done(0xFD, 0x02, 0, 0);
                Flush();
                return false;
            }
            _packetSize = packetSize >= 512 && packetSize <= 32767 ? packetSize : 4096;
            EnvChange(1, _session.Database, "master");
            Info(5701, "Changed database context to '" + _session.Database + "'.", 2);
            EnvChangeBytes(7, Collation, new byte[0]);
            EnvChange(2, "us_english", "");
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.WriteByte((byte)(tdsVersion >> 24));
            ack.WriteByte((byte)(tdsVersion >> 16));
            ack.WriteByte((byte)(tdsVersion >> 8));
            ack.WriteByte((byte)tdsVersion);
            byte[] prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            ack.WriteByte((byte)(prog.Length / 2));
            ack.Write(prog, 0, prog.Length);
            ack.Write(new byte[] { 16, 0, 0x03, 0xE8 }, 0, 4);
            _out.WriteByte(0xAD);
            U16((int)ack.Length);
            ack.WriteTo(_out);
            EnvChange(4, _packetSize.ToString(), "4096");
            Done(0xFD, 0, 0, 0);
            Flush();
            return true;
        }

        private static string LoginString(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at);
            int length = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, offset, length * 2);
        }

        // ---- requests ----

        private static int SkipHeaders(byte[] m)
        {
            return m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;
        }

        private void Batch(byte[] m)
        {
            int start = SkipHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            Send(_session.Execute(sql, null), false);
        }

        private void Rpc(byte[] m)
        {
            var r = new Reader(m, SkipHeaders(m));
            int nameLength = r.U16();
            string proc;
            if (nameLength == 0xFFFF)
            {
                int id = r.U16();
                proc = id == 10 ? "sp_executesql" : "#" + id;
            }
            else
            {
                proc = r.Unicode(nameLength);
            }
            r.U16();
            var values = new List<Param>();
            while (r.Pos < m.Length && m[r.Pos] != 0xFF && m[r.Pos] != 0x80)
            {
                string name = r.Unicode(r.U8());
                // Each parameter's status byte is discarded, so output parameters are treated as
                // input and no RETURNVALUE tokens are sent back, unlike SQL Server, which returns
                // output parameter values.
                r.U8();
                values.Add(ReadParam(r, name));
            }
            // Any procedure other than sp_executesql, sent by name or as id 10, gets error 2812;
            // SQL Server runs other procedures and the other well-known ids, such as the prepare
            // and execute procedures.
            if (!string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                Error(new TSqlException(2812, "Could not find stored procedure '" + proc + "'."), 1);
                Done(0xFE, 0x02, 0, 0);
                return;
            }
            string sql = Convert.ToString(values[0].Value);
            var parameters = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
            // The second value, the parameter declaration string, is skipped, so each parameter
            // keeps the type it was sent with; SQL Server converts the values to the declared
            // types.
            for (int i = 2; i < values.Count; i++)
            {
                parameters[values[i].Name.TrimStart('@')] = values[i];
            }
            Send(_session.Execute(sql, parameters), true);
        }

        private void TransactionRequest(byte[] m)
        {
            var r = new Reader(m, SkipHeaders(m));
            int request = r.U16();
            var results = new List<Result>();
            try
            {
                // Only begin, commit and rollback act. A save request (9) is accepted with no
                // effect, whereas SQL Server sets a savepoint, and the isolation level and
                // transaction name that follow the request code are not read.
                if (request == 5)
                {
                    _session.BeginTransaction(results);
                }
                else if (request == 7)
                {
                    _session.CommitTransaction(results);
                }
                else if (request == 8)
                {
                    _session.RollbackTransaction(results);
                }
                else if (request == 9)
                {
                }
                else
                {
                    throw new TSqlException(50000, "Distributed transactions are not supported.");
                }
            }
            catch (TSqlException e)
            {
                results.Add(Result.Fail(e));
            }
            Send(results, false);
        }

        // ---- parameters (TYPE_INFO + value) ----

        private static Param ReadParam(Reader r, string name)
        {
            byte t = r.U8();
            var p = new Param { Name = name };
            switch (t)
            {
                case 0x26:
                case 0x38:
                case 0x34:
                case 0x30:
                case 0x7F:
                    {
                        int len = t == 0x26 ? r.U8() : t == 0x38 ? 4 : t == 0x34 ? 2 : t == 0x30 ? 1 : 8;
                        p.Type = SqlType.Of(len == 8 ? "bigint" : len == 2 ? "smallint" : len == 1 ? "tinyint" : "int");
                        int n = t == 0x26 ? r.U8() : len;
                        p.Value = n == 0 ? null : n == 1 ? (object)(int)r.U8() : n == 2 ? (object)(int)r.I16() : n == 4 ? (object)r.I32() : (object)r.I64();
                        break;
                    }
                case 0x68:
                case 0x32:
                    {
                        if (t == 0x68)
                        {
                            r.U8();
                        }
                        p.Type = SqlType.Of("bit");
                        int n = t == 0x68 ? r.U8() : 1;
                        p.Value = n == 0 ? null : (object)(r.U8() != 0);
                        break;
                    }
                case 0x6D:
                case 0x3E:
                case 0x3B:
                    {
                        int len = t == 0x6D ? r.U8() : t == 0x3E ? 8 : 4;
                        p.Type = SqlType.Of(len == 4 ? "real" : "float");
                        int n = t == 0x6D ? r.U8() : len;
                        p.Value = n == 0 ? null : n == 4 ? (object)(double)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                        break;
                    }
                case 0x6A:
                case 0x6C:
                    {
                        r.U8();
                        int precision = r.U8();
                        int scale = r.U8();
                        p.Type = new SqlType("decimal", 0, precision, scale);
                        int n = r.U8();
                        if (n > 0)
                        {
                            bool positive = r.U8() == 1;
                            byte[] mag = r.Bytes(n - 1);
                            var big = new System.Numerics.BigInteger(Concat(mag, new byte[] { 0 }));
                            decimal d = (decimal)big;
                            for (int i = 0; i < scale; i++)
                            {
                                d /= 10;
                            }
                            p.Value = positive ? d : -d;
                        }
                        break;
                    }
                case 0x6E:
                case 0x3C:
                case 0x7A:
                    {
                        int len = t == 0x6E ? r.U8() : t == 0x3C ? 8 : 4;
                        p.Type = SqlType.Of("money");
                        int n = t == 0x6E ? r.U8() : len;
                        if (n == 8)
                        {
                            long hi = r.I32();
                            long lo = (uint)r.I32();
                            p.Value = ((hi << 32) | lo) / 10000m;
                        }
                        else if (n == 4)
                        {
                            p.Value = r.I32() / 10000m;
                        }
                        break;
                    }
                case 0x6F:
                case 0x3D:
                case 0x3A:
                    {
                        int len = t == 0x6F ? r.U8() : t == 0x3D ? 8 : 4;
                        p.Type = SqlType.Of("datetime");
                        int n = t == 0x6F ? r.U8() : len;
                        if (n == 8)
                        {
                            int days = r.I32();
                            uint ticks = (uint)r.I32();
                            p.Value = new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
                        }
                        else if (n == 4)
                        {
                            int days = r.U16();
                            int minutes = r.U16();
                            p.Value = new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes);
                        }
                        break;
                    }
                case 0x28:
                    {
                        p.Type = SqlType.Of("date");
                        int n = r.U8();
                        if (n == 3)
                        {
                            p.Value = new DateTime(1, 1, 1).AddDays(r.U24());
                        }
                        break;
                    }
                case 0x29:
                case 0x2A:
                case 0x2B:
                    {
                        int scale = r.U8();
                        p.Type = new SqlType(t == 0x29 ? "time" : t == 0x2A ? "datetime2" : "datetimeoffset", 0, 0, scale);
                        int n = r.U8();
                        if (n > 0)
                        {
                            int timeLength = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                            byte[] tb = r.Bytes(timeLength);
                            long units = 0;
                            for (int i = timeLength - 1; i >= 0; i--)
                            {
                                units = (units << 8) | tb[i];
                            }
                            for (int i = scale; i < 7; i++)
                            {
                                units *= 10;
                            }
                            if (t == 0x29)
                            {
                                p.Value = new DateTime(1900, 1, 1).AddTicks(units);
                            }
                            else
                            {
                                DateTime value = new DateTime(1, 1, 1).AddDays(r.U24()).AddTicks(units);
                                if (t == 0x2B)
                                {
                                    value = value.AddMinutes(r.I16());
                                }
                                p.Value = value;
                            }
                        }
                        break;
                    }
                case 0x24:
                    {
                        r.U8();
                        p.Type = SqlType.Of("uniqueidentifier");
                        int n = r.U8();
                        if (n == 16)
                        {
                            p.Value = new Guid(r.Bytes(16));
                        }
                        break;
                    }
                case 0xE7:
                case 0xEF:
                case 0xA7:
                case 0xAF:
                    {
                        int max = r.U16();
                        r.Bytes(5);
                        bool unicode = t == 0xE7 || t == 0xEF;
                        string typeName = t == 0xE7 ? "nvarchar" : t == 0xEF ? "nchar" : t == 0xA7 ? "varchar" : "char";
                        p.Type = new SqlType(typeName, max == 0xFFFF ? -1 : unicode ? max / 2 : max, 0, 0);
                        byte[] data = max == 0xFFFF ? r.Plp() : r.ShortBytes();
                        p.Value = data == null ? null : unicode ? Encoding.Unicode.GetString(data) : Latin.GetString(data);
                        break;
                    }
                case 0x63:
                case 0x23:
                case 0x22:
                    {
                        r.I32();
                        if (t != 0x22)
                        {
                            r.Bytes(5);
                        }
                        p.Type = new SqlType(t == 0x63 ? "ntext" : t == 0x23 ? "text" : "image", -1, 0, 0);
                        int n = r.I32();
                        byte[] data = n < 0 ? null : r.Bytes(n);
                        p.Value = data == null ? null : t == 0x63 ? Encoding.Unicode.GetString(data) : t == 0x23 ? (object)Latin.GetString(data) : data;
                        break;
                    }
                case 0xA5:
                case 0xAD:
                    {
                        int max = r.U16();
                        p.Type = new SqlType(t == 0xA5 ? "varbinary" : "binary", max == 0xFFFF ? -1 : max, 0, 0);
                        p.Value = max == 0xFFFF ? r.Plp() : r.ShortBytes();
                        break;
                    }
                case 0x1F:
                    p.Type = null;
                    break;
                default:
                    throw new TSqlException(8016, "The incoming RPC parameter '" + name + "' has a data type (0x" + t.ToString("X2") + ") that this server does not support.");
            }
            return p;
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            var r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }

        // ---- responses ----

        private void Send(List<Result> results, bool rpc)
        {
            byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
            bool failed = false;
            foreach (Result r in results)
            {
                switch (r.Kind)
                {
                    case ResultKind.Rows:
                        ColMetadata(r);
                        foreach (object[] row in r.Rows)
                        {
                            Row(r, row);
                        }
                        Done(doneToken, 0x11, 0xC1, r.Rows.Count);
                        break;
                    case ResultKind.Count:
                        Done(doneToken, (ushort)(r.Count >= 0 ? 0x11 : 0x01), 0xC3, Math.Max(0, r.Count));
                        break;
                    case ResultKind.Info:
                        Info(r.Number, r.Message, 0);
                        break;
                    case ResultKind.Error:
                        Error(r.Error, r.Error.Line);
                        Done(doneToken, 0x03, 0, 0);
                        failed = true;
                        break;
                    case ResultKind.Database:
                        EnvChange(1, r.Message, r.OldMessage);
                        break;
                    case ResultKind.TranBegin:
                        _tranId++;
                        EnvChangeBytes(8, BitConverter.GetBytes(_tranId), new byte[0]);
                        break;
                    case ResultKind.TranCommit:
                        EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(_tranId));
                        break;
                    case ResultKind.TranRollback:
                        EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(_tranId));
                        break;
                }
            }
            if (rpc)
            {
                _out.WriteByte(0x79);
                I32(0);
                Done(0xFE, (ushort)(failed ? 0x02 : 0), 0xE0, 0);
            }
            else
            {
                Done(0xFD, (ushort)(failed ? 0x02 : 0), 0, 0);
            }
        }

        private void ColMetadata(Result r)
        {
            _out.WriteByte(0x81);
            U16(r.Columns.Count);
            for (int i = 0; i < r.Columns.Count; i++)
            {
                SqlType t = r.Columns[i].Type;
                I32(0);
                // User type is always 0 and every column is flagged nullable, whatever its
                // definition; SQL Server reports each column's actual nullability.
                U16(0x0001 | (r.Columns[i].Identity ? 0x0010 : 0));
                switch (t.Wire)
                {
                    case 0x26:
                    case 0x68:
                    case 0x6D:
                    case 0x6E:
                    case 0x6F:
                    case 0x24:
                        _out.WriteByte(t.Wire);
                        _out.WriteByte((byte)t.WireLength);
                        break;
                    case 0x6A:
                        _out.WriteByte(0x6A);
                        _out.WriteByte(17);
                        _out.WriteByte((byte)t.Precision);
                        _out.WriteByte((byte)t.Scale);
                        break;
                    case 0x28:
                        _out.WriteByte(0x28);
                        break;
                    case 0x2A:
                        _out.WriteByte(0x2A);
                        // The scale is fixed at 7, whereas SQL Server sends the column's declared
                        // scale.
                        _out.WriteByte(7);
                        break;
                    case 0xE7:
                        _out.WriteByte(0xE7);
                        // A non-PLP column is always described as 8000 bytes rather than its
                        // declared maximum length, which SQL Server sends.
                        U16(r.Plp[i] ? 0xFFFF : 8000);
                        _out.Write(Collation, 0, 5);
                        break;
                    case 0xA5:
                        _out.WriteByte(0xA5);
                        U16(r.Plp[i] ? 0xFFFF : 8000);
                        break;
                }
                BVarChar(r.Columns[i].Name);
            }
        }

        private void Row(Result r, object[] row)
        {
            _out.WriteByte(0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                SqlType t = r.Columns[i].Type;
                switch (t.Wire)
                {
                    case 0x26:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            _out.WriteByte((byte)t.WireLength);
                            long x = Convert.ToInt64(v);
                            for (int b = 0; b < t.WireLength; b++)
                            {
                                _out.WriteByte((byte)(x >> (8 * b)));
                            }
                        }
                        break;
                    case 0x68:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            _out.WriteByte(1);
                            _out.WriteByte((byte)((bool)v ? 1 : 0));
                        }
                        break;
                    case 0x6D:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else if (t.WireLength == 4)
                        {
                            _out.WriteByte(4);
                            _out.Write(BitConverter.GetBytes(Convert.ToSingle(v)), 0, 4);
                        }
                        else
                        {
                            _out.WriteByte(8);
                            _out.Write(BitConverter.GetBytes(Convert.ToDouble(v)), 0, 8);
                        }
                        break;
                    case 0x6E:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            long money = (long)Math.Round((decimal)v * 10000m);
                            _out.WriteByte(8);
                            I32((int)(money >> 32));
                            I32((int)money);
                        }
                        break;
                    case 0x6A:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            decimal d = Math.Round((decimal)v, t.Scale);
                            var big = new System.Numerics.BigInteger(Math.Abs(d) * Pow10(t.Scale));
                            byte[] mag = big.ToByteArray();
                            var fixedMag = new byte[16];
                            Buffer.BlockCopy(mag, 0, fixedMag, 0, Math.Min(16, mag.Length));
                            _out.WriteByte(17);
                            _out.WriteByte((byte)(d < 0 ? 0 : 1));
                            _out.Write(fixedMag, 0, 16);
                        }
                        break;
                    case 0x6F:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            DateTime dt = (DateTime)v;
                            var epoch = new DateTime(1900, 1, 1);
                            int days = (int)Math.Floor((dt - epoch).TotalDays);
                            long ticks = (long)Math.Round((dt - epoch.AddDays(days)).TotalMilliseconds * 0.3);
                            _out.WriteByte(8);
                            I32(days);
                            I32((int)ticks);
                        }
                        break;
                    case 0x28:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            _out.WriteByte(3);
                            U24((int)(((DateTime)v).Date - DateTime.MinValue).TotalDays);
                        }
                        break;
                    case 0x2A:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            DateTime dt = (DateTime)v;
                            long units = dt.TimeOfDay.Ticks;
                            _out.WriteByte(8);
                            for (int b = 0; b < 5; b++)
                            {
                                _out.WriteByte((byte)(units >> (8 * b)));
                            }
                            U24((int)(dt.Date - DateTime.MinValue).TotalDays);
                        }
                        break;
                    case 0x24:
                        if (v == null)
                        {
                            _out.WriteByte(0);
                        }
                        else
                        {
                            _out.WriteByte(16);
                            _out.Write(((Guid)v).ToByteArray(), 0, 16);
                        }
                        break;
                    case 0xE7:
                    case 0xA5:
                        {
                            byte[] data = v == null ? null : v is byte[] ? (byte[])v : Encoding.Unicode.GetBytes((string)v);
                            if (r.Plp[i])
                            {
                                if (data == null)
                                {
                                    I64(-1);
                                }
                                else
                                {
                                    I64(data.Length);
                                    if (data.Length > 0)
                                    {
                                        I32(data.Length);
                                        _out.Write(data, 0, data.Length);
                                    }
                                    I32(0);
                                }
                            }
                            else if (data == null)
                            {
                                U16(0xFFFF);
                            }
                            else
                            {
                                U16(data.Length);
                                _out.Write(data, 0, data.Length);
                            }
                            break;
                        }
                }
            }
        }

        private static decimal Pow10(int n)
        {
            decimal r = 1;
            for (int i = 0; i < n; i++)
            {
                r *= 10;
            }
            return r;
        }

        private void Done(byte token, ushort status, ushort command, long count)
        {
            _out.WriteByte(token);
            U16(status);
            U16(command);
            I64(count);
        }

        private void Error(TSqlException e, int line)
        {
            Message(0xAA, e.Number, e.Message, e.Severity, line);
        }

        private void Info(int number, string text, int line)
        {
            Message(0xAB, number, text, 0, line);
        }

        private void Message(byte token, int number, string text, int severity, int line)
        {
            byte[] msg = Encoding.Unicode.GetBytes(text ?? "");
            byte[] server = Encoding.Unicode.GetBytes("SqlServer");
            _out.WriteByte(token);
            U16(4 + 1 + 1 + 2 + msg.Length + 1 + server.Length + 1 + 4);
            I32(number);
            _out.WriteByte(1);
            _out.WriteByte((byte)severity);
            U16(msg.Length / 2);
            _out.Write(msg, 0, msg.Length);
            _out.WriteByte((byte)(server.Length / 2));
            _out.Write(server, 0, server.Length);
            _out.WriteByte(0);
            I32(line);
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue);
            byte[] o = Encoding.Unicode.GetBytes(oldValue);
            _out.WriteByte(0xE3);
            U16(1 + 1 + n.Length + 1 + o.Length);
            _out.WriteByte(type);
            _out.WriteByte((byte)(n.Length / 2));
            _out.Write(n, 0, n.Length);
            _out.WriteByte((byte)(o.Length / 2));
            _out.Write(o, 0, o.Length);
        }

        private void EnvChangeBytes(byte type, byte[] n, byte[] o)
        {
            _out.WriteByte(0xE3);
            U16(1 + 1 + n.Length + 1 + o.Length);
            _out.WriteByte(type);
            _out.WriteByte((byte)n.Length);
            _out.Write(n, 0, n.Length);
            _out.WriteByte((byte)o.Length);
            _out.Write(o, 0, o.Length);
        }

        private void BVarChar(string s)
        {
            byte[] b = Encoding.Unicode.GetBytes(s ?? "");
            _out.WriteByte((byte)(b.Length / 2));
            _out.Write(b, 0, b.Length);
        }

        private void U16(int v)
        {
            _out.WriteByte((byte)v);
            _out.WriteByte((byte)(v >> 8));
        }

        private void U16BE(int v)
        {
            _out.WriteByte((byte)(v >> 8));
            _out.WriteByte((byte)v);
        }

        private void U24(int v)
        {
            _out.WriteByte((byte)v);
            _out.WriteByte((byte)(v >> 8));
            _out.WriteByte((byte)(v >> 16));
        }

        private void I32(int v)
        {
            _out.Write(BitConverter.GetBytes(v), 0, 4);
        }

        private void I64(long v)
        {
            _out.Write(BitConverter.GetBytes(v), 0, 8);
        }

        private sealed class Reader
        {
            private readonly byte[] _m;
            public int Pos;

            public Reader(byte[] m, int pos)
            {
                _m = m;
                Pos = pos;
            }

            public byte U8()
            {
                return _m[Pos++];
            }

            public int U16()
            {
                int v = BitConverter.ToUInt16(_m, Pos);
                Pos += 2;
                return v;
            }

            public short I16()
            {
                short v = BitConverter.ToInt16(_m, Pos);
                Pos += 2;
                return v;
            }

            public int U24()
            {
                int v = _m[Pos] | (_m[Pos + 1] << 8) | (_m[Pos + 2] << 16);
                Pos += 3;
                return v;
            }

            public int I32()
            {
                int v = BitConverter.ToInt32(_m, Pos);
                Pos += 4;
                return v;
            }

            public long I64()
            {
                long v = BitConverter.ToInt64(_m, Pos);
                Pos += 8;
                return v;
            }

            public byte[] Bytes(int n)
            {
                var b = new byte[n];
                Buffer.BlockCopy(_m, Pos, b, 0, n);
                Pos += n;
                return b;
            }

            public string Unicode(int chars)
            {
                return Encoding.Unicode.GetString(Bytes(chars * 2));
            }

            public byte[] ShortBytes()
            {
                int n = U16();
                return n == 0xFFFF ? null : Bytes(n);
            }

            public byte[] Plp()
            {
                long total = I64();
                if (total == -1)
                {
                    return null;
                }
                var data = new MemoryStream();
                while (true)
                {
                    int n = I32();
                    if (n == 0)
                    {
                        return data.ToArray();
                    }
                    data.Write(_m, Pos, n);
                    Pos += n;
                }
            }
        }
    }
}
