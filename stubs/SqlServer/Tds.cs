// Stand-in for SQL Server: the TDS 7.4 wire protocol (packets, TLS inside PRELOGIN, MARS/SMP sessions, tokens the client reads).
using System.Buffers.Binary;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SqlServerStandIn;

/// <summary>TDS packet types and token numbers used here.</summary>
static class TdsType
{
    public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
}

/// <summary>
/// During the TLS handshake the records travel inside PRELOGIN packets; afterwards the TLS stream carries
/// the TDS packets directly. This stream does the wrapping while <see cref="Wrapping"/> is on.
/// </summary>
sealed class HandshakeStream : Stream
{
    readonly Stream _inner;
    int _left;                     // payload bytes left in the current wrapped packet
    public bool Wrapping = true;
    public HandshakeStream(Stream inner) { _inner = inner; }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (!Wrapping) return _inner.Read(buffer, offset, count);
        if (count == 0) return 0;     // SslStream's zero-byte reads
        while (_left == 0)
        {
            var h = new byte[8];
            Tds.ReadExactly(_inner, h, 8);
            _left = BinaryPrimitives.ReadUInt16BigEndian(h.AsSpan(2)) - 8;
        }
        int n = _inner.Read(buffer, offset, Math.Min(count, _left));
        if (n <= 0) throw new EndOfStreamException();
        _left -= n;
        return n;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (!Wrapping) { _inner.Write(buffer, offset, count); return; }
        var p = new byte[count + 8];
        p[0] = TdsType.PreLogin; p[1] = 1;
        BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(count + 8));
        p[6] = 1;
        Buffer.BlockCopy(buffer, offset, p, 8, count);
        _inner.Write(p, 0, p.Length);
    }

    public override void Flush() => _inner.Flush();
    public override bool CanRead => true;
    public override bool CanWrite => true;
    public override bool CanSeek => false;
    public override long Length => throw new NotSupportedException();
    public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public override long Seek(long o, SeekOrigin s) => throw new NotSupportedException();
    public override void SetLength(long v) => throw new NotSupportedException();
}

/// <summary>One TDS connection's packet level: reads whole messages, writes replies split into packets.</summary>
sealed class Tds
{
    Stream _stream;
    readonly Stream _raw;
    public int PacketSize = 4096;
    public bool LoginOnlyTls;
    /// <summary>After LOGIN7 in login-only encryption the connection goes on without TLS.</summary>
    public void EndLoginTls() { if (LoginOnlyTls) _stream = _raw; }
    public bool ResetConnection;

    public Tds(Stream raw) { _raw = raw; _stream = raw; }

    public static void ReadExactly(Stream s, byte[] b, int n)
    {
        int got = 0;
        while (got < n)
        {
            int r = s.Read(b, got, n - got);
            if (r <= 0) throw new EndOfStreamException();
            got += r;
        }
    }

    /// <summary>Reads one message (all packets up to end-of-message). Returns null when the client closed.</summary>
    public (byte type, byte[] data)? ReadMessage()
    {
        try { return Mars ? ReadMarsMessage() : ReadPackets(_stream, out ResetConnection); }
        catch (EndOfStreamException) { return null; }
        catch (IOException) { return null; }
    }

    /// <summary>TDS packets from a stream up to the one marked end-of-message.</summary>
    static (byte type, byte[] data) ReadPackets(Stream s, out bool reset)
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        reset = false;
        while (true)
        {
            ReadExactly(s, h, 8);
            if ((h[1] & 0x08) != 0) reset = true;
            int len = BinaryPrimitives.ReadUInt16BigEndian(h.AsSpan(2)) - 8;
            var body = new byte[len];
            ReadExactly(s, body, len);
            ms.Write(body, 0, len);
            if ((h[1] & 0x01) != 0) return (h[0], ms.ToArray());
        }
    }

    /// <summary>The message split into TDS packets of the negotiated size.</summary>
    List<byte[]> Packets(byte type, byte[] data)
    {
        var list = new List<byte[]>();
        int max = PacketSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = type;
            p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
            // Only the type, status, length and packet id are set. Bytes 4 and 5, the SPID, stay
            // zero in every reply packet, whereas SQL Server writes the session's server process
            // id there.
            p[6] = id++;
            Buffer.BlockCopy(data, off, p, 8, n);
            list.Add(p);
            off += n;
        } while (off < data.Length);
        return list;
    }

    public void WriteMessage(byte type, byte[] data)
    {
        if (Mars)
        {
            var c = _chans[Channel];
            foreach (var p in Packets(type, data)) c.Pending.Enqueue(p);
            Flush(Channel, c);
            return;
        }
        foreach (var p in Packets(type, data)) _stream.Write(p, 0, p.Length);
        _stream.Flush();
    }

    // ---------------------------------------------------------------- MARS: the SMP layer (MS-TDS 2.2.1.x, [MC-SMP])
    // With MARS, every packet after PRELOGIN is an SMP packet: 16-byte header (0x53, flags, session id, length,
    // sequence number, window) and, for DATA, the TDS bytes of that session. Each session is a request stream of its
    // own; replies go back on the session the request came on, within the window the client grants.

    public bool Mars, MarsAgreed;              // the client starts SMP after the login reply
    public ushort Channel;
    const byte Syn = 0x01, Ack = 0x02, Fin = 0x04, Data = 0x08;

    sealed class Chan
    {
        public uint SendSeq, ClientWindow = 4, RecvSeq;
        public readonly Queue<byte[]> Pending = new();
        public readonly MemoryStream In = new();
    }
    readonly Dictionary<ushort, Chan> _chans = new();

    (byte type, byte[] data) ReadMarsMessage()
    {
        var h = new byte[16];
        while (true)
        {
            ReadExactly(_stream, h, 16);
            if (h[0] != 0x53) throw new IOException("not an SMP packet");
            byte flags = h[1];
            ushort sid = BinaryPrimitives.ReadUInt16LittleEndian(h.AsSpan(2));
            int len = BinaryPrimitives.ReadInt32LittleEndian(h.AsSpan(4));
            var body = new byte[len - 16];
            ReadExactly(_stream, body, body.Length);
            if (!_chans.TryGetValue(sid, out var c)) _chans[sid] = c = new Chan();
            c.ClientWindow = BinaryPrimitives.ReadUInt32LittleEndian(h.AsSpan(12));
            if ((flags & Fin) != 0) { SendSmp(sid, Fin, c.SendSeq, c.RecvSeq + 4, null); _stream.Flush(); _chans.Remove(sid); continue; }
            if ((flags & Data) == 0) { Flush(sid, c); continue; }          // SYN or ACK: the window may have grown
            c.RecvSeq = BinaryPrimitives.ReadUInt32LittleEndian(h.AsSpan(8));
            c.In.Write(body);
            SendSmp(sid, Ack, c.SendSeq, c.RecvSeq + 4, null);              // grant the client more window
            Flush(sid, c);
            // a whole message buffered on this session?
            var buf = c.In.ToArray();
            for (int at = 0; at + 8 <= buf.Length; )
            {
                int plen = BinaryPrimitives.ReadUInt16BigEndian(buf.AsSpan(at + 2));
                if (at + plen > buf.Length) break;
                if ((buf[at + 1] & 0x01) != 0)
                {
                    Channel = sid;
                    var msg = ReadPackets(new MemoryStream(buf, 0, at + plen), out ResetConnection);
                    c.In.SetLength(0);
                    c.In.Write(buf, at + plen, buf.Length - at - plen);
                    return msg;
                }
                at += plen;
            }
        }
    }

    void Flush(ushort sid, Chan c)
    {
        while (c.Pending.Count > 0 && c.SendSeq + 1 <= c.ClientWindow)
            SendSmp(sid, Data, ++c.SendSeq, c.RecvSeq + 4, c.Pending.Dequeue());
        _stream.Flush();
    }

    void SendSmp(ushort sid, byte flags, uint seq, uint window, byte[] payload)
    {
        var p = new byte[16 + (payload?.Length ?? 0)];
        p[0] = 0x53; p[1] = flags;
        BinaryPrimitives.WriteUInt16LittleEndian(p.AsSpan(2), sid);
        BinaryPrimitives.WriteInt32LittleEndian(p.AsSpan(4), p.Length);
        BinaryPrimitives.WriteUInt32LittleEndian(p.AsSpan(8), seq);
        BinaryPrimitives.WriteUInt32LittleEndian(p.AsSpan(12), window);
        payload?.CopyTo(p, 16);
        _stream.Write(p, 0, p.Length);
    }

    /// <summary>Answers PRELOGIN (encryption as asked, MARS as asked) and runs the TLS handshake if the client asks for it.</summary>
    public void PreLogin(byte[] request, X509Certificate2 cert)
    {
        // The client's ENCRYPT option: 0 off, 1 on, 2 not supported, 3 required; and whether it asks for MARS.
        byte clientEncrypt = 2;
        bool mars = false;
        for (int i = 0; i < request.Length && request[i] != 0xFF; i += 5)
        {
            int off = BinaryPrimitives.ReadUInt16BigEndian(request.AsSpan(i + 1));
            if (request[i] == 1) clientEncrypt = request[off];
            if (request[i] == 4) mars = request[off] != 0 && Environment.GetEnvironmentVariable("SQLSTANDIN_MARS") != "0";
        }
        bool tls = clientEncrypt != 2;
        LoginOnlyTls = clientEncrypt == 0;      // Encrypt=false: only LOGIN7 travels over TLS
        // The client's instance name is never looked at, and the INSTOPT answer is always 0, the
        // match value. SQL Server answers 1 when the instance the client asks for is not its own.
        var opts = new List<(byte token, byte[] value)>
        {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),   // version 15.0.2000
            (1, new byte[] { (byte)(tls ? (LoginOnlyTls ? 0 : 1) : 2) }),   // encryption off (login only) / on / not supported
            (2, new byte[] { 0 }),                        // instance ok
            (3, new byte[0]),                             // thread id
            (4, new byte[] { (byte)(mars ? 1 : 0) }),     // MARS as the client asks (SQLSTANDIN_MARS=0 turns it off)
        };
        int dataOff = opts.Count * 5 + 1;
        var head = new MemoryStream();
        var body = new MemoryStream();
        foreach (var (token, value) in opts)
        {
            head.WriteByte(token);
            head.WriteByte((byte)((dataOff + body.Length) >> 8)); head.WriteByte((byte)(dataOff + body.Length));
            head.WriteByte((byte)(value.Length >> 8)); head.WriteByte((byte)value.Length);
            body.Write(value);
        }
        head.WriteByte(0xFF);
        head.Write(body.ToArray());
        WriteMessage(TdsType.Reply, head.ToArray());
        MarsAgreed = mars;
        if (!tls) return;
        var wrap = new HandshakeStream(_raw);
        var ssl = new SslStream(wrap, false);
        // TLS 1.2: with 1.3 the server sends session tickets after the handshake, which the client would read unwrapped
        ssl.AuthenticateAsServer(cert, false, System.Security.Authentication.SslProtocols.Tls12, false);
        wrap.Wrapping = false;
        _stream = ssl;
    }
}

/// <summary>Reads the little-endian TDS data the client sends.</summary>
sealed class TdsReader
{
    public readonly byte[] Buf;
    public int Pos;
    public TdsReader(byte[] b, int pos = 0) { Buf = b; Pos = pos; }
    public bool Eof => Pos >= Buf.Length;
    public byte U8() => Buf[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(Buf.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(Buf.AsSpan(Pos)); Pos += 4; return v; }
    public uint U32() => (uint)I32();
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(Buf.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = Buf.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string UStr(int chars) { var s = Encoding.Unicode.GetString(Buf, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => UStr(U8());

    /// <summary>Skips ALL_HEADERS at the start of a batch or RPC message; returns the transaction descriptor.</summary>
    public void SkipAllHeaders()
    {
        int total = BinaryPrimitives.ReadInt32LittleEndian(Buf.AsSpan(Pos));
        // The headers, including the transaction descriptor, are passed over without being read. A
        // total below 4 or past the end of the buffer leaves Pos unchanged. SQL Server reads the
        // descriptor to place the request in its transaction.
        if (total >= 4 && total <= Buf.Length - Pos) Pos += total;
    }

    /// <summary>Reads a PLP value (8-byte total length, then chunks up to a zero-length terminator).</summary>
    public byte[] Plp()
    {
        ulong total = (ulong)I64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int n = I32();
            if (n == 0) break;
            ms.Write(Buf, Pos, n); Pos += n;
        }
        return ms.ToArray();
    }

    /// <summary>Reads a TYPE_INFO; then <see cref="Value"/> reads a value of that type.</summary>
    public SqlTypeInfo TypeInfo()
    {
        var t = new SqlTypeInfo { Tds = U8() };
        switch (t.Tds)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = U8(); break;  // INTN BITN FLTN MONEYN DATETIMN GUID
            case 0x30: t.Len = 1; break; case 0x34: t.Len = 2; break; case 0x38: t.Len = 4; break; case 0x7F: t.Len = 8; break;
            case 0x32: t.Len = 1; break; case 0x3B: t.Len = 4; break; case 0x3E: t.Len = 8; break; case 0x3D: t.Len = 8; break;
            case 0x3C: t.Len = 8; break; case 0x7A: t.Len = 4; break; case 0x3A: t.Len = 4; break;
            case 0x6A: case 0x6C: t.Len = U8(); t.Precision = U8(); t.Scale = U8(); break;          // DECIMALN NUMERICN
            case 0x28: break;                                                                     // DATEN
            case 0x29: case 0x2A: case 0x2B: t.Scale = U8(); break;                               // TIMEN DATETIME2N DATETIMEOFFSETN
            // Pos += 5 skips the client's collation without reading it. Value then decodes these
            // non-Unicode strings as Latin-1 whatever code page that collation names, while SQL
            // Server converts them by the collation.
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: t.Len = U16(); Pos += 5; break;           // (n)var/char + collation
            case 0xA5: case 0xAD: t.Len = U16(); break;                                           // var/binary
            case 0x23: case 0x63: case 0x22: t.Len = I32(); if (t.Tds != 0x22) Pos += 5; t.Text = true; break; // text ntext image
            case 0xF1: if (U8() != 0) { BVarChar(); BVarChar(); UStr(U16()); } t.Len = 0xFFFF; break; // XML
            // Other parameter types throw here, among them sql_variant (0x62), CLR UDT (0xF0) and
            // table-valued (0xF3). SQL Server accepts these as RPC parameters.
            default: throw new NotSupportedException($"TDS type 0x{t.Tds:X2} in a parameter");
        }
        return t;
    }

    public object Value(SqlTypeInfo t)
    {
        switch (t.Tds)
        {
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD: case 0xF1:
            {
                byte[] b;
                if (t.Len == 0xFFFF) b = Plp();
                else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
                if (b == null) return null;
                if (t.Tds == 0xA5 || t.Tds == 0xAD) return b;
                return t.Tds == 0xE7 || t.Tds == 0xEF || t.Tds == 0xF1 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0x23: case 0x63: case 0x22:
            {
                int tp = U8();
                if (tp == 0) return null;
                Pos += tp + 8;
                var b = Bytes(I32());
                return t.Tds == 0x22 ? b : t.Tds == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
        }
        int len = t.Tds is 0x30 or 0x34 or 0x38 or 0x7F or 0x32 or 0x3B or 0x3E or 0x3D or 0x3C or 0x7A or 0x3A ? t.Len : U8();
        if (len == 0) return null;
        switch (t.Tds)
        {
            case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                return len switch { 1 => (long)U8(), 2 => (long)(short)U16(), 4 => (long)I32(), _ => I64() };
            case 0x68: case 0x32: return U8() != 0;
            case 0x6D: case 0x3B: case 0x3E:
                return len == 4 ? (double)BitConverter.Int32BitsToSingle(I32()) : BitConverter.Int64BitsToDouble(I64());
            case 0x6E: case 0x3C: case 0x7A:
                if (len == 4) return I32() / 10000m;
                { long hi = I32(); long lo = U32(); return ((hi << 32) | lo) / 10000m; }
            case 0x6F: case 0x3D: case 0x3A:
                if (len == 4) { int d = U16(); int m = U16(); return new DateTime(1900, 1, 1).AddDays(d).AddMinutes(m); }
                { int d = I32(); uint ticks = U32(); return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0)); }
            case 0x24: return new Guid(Bytes(16));
            case 0x6A: case 0x6C:
            {
                bool pos = U8() == 1;
                var mag = Bytes(len - 1);
                var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                // The cast to decimal happens before the scale is applied. An unscaled magnitude
                // beyond the .NET decimal range (about 7.9e28) therefore throws OverflowException,
                // while SQL Server keeps numeric values of up to 38 digits.
                var v = (decimal)big;
                for (int i = 0; i < t.Scale; i++) v /= 10;
                return pos ? v : -v;
            }
            case 0x28: return ReadDate();
            case 0x29: return new DateTime(ReadTime(len, t.Scale)).TimeOfDay;
            case 0x2A: { long time = ReadTime(len - 3, t.Scale); return ReadDate().AddTicks(time); }
            case 0x2B:
            {
                long time = ReadTime(len - 5, t.Scale); var d = ReadDate().AddTicks(time); short offMin = (short)U16();
                // The offset is read but then dropped. The result is the local clock time as a
                // plain DateTime, while SQL Server keeps the offset as part of a datetimeoffset
                // value.
                return new DateTimeOffset(d.AddMinutes(offMin), TimeSpan.FromMinutes(offMin)).DateTime;
            }
        }
        throw new NotSupportedException($"TDS type 0x{t.Tds:X2}");
    }

    DateTime ReadDate() { int d = Buf[Pos] | Buf[Pos + 1] << 8 | Buf[Pos + 2] << 16; Pos += 3; return DateTime.MinValue.AddDays(d); }
    long ReadTime(int n, int scale)
    {
        long v = 0;
        for (int i = 0; i < n; i++) v |= (long)Buf[Pos + i] << (8 * i);
        Pos += n;
        for (int i = scale; i < 7; i++) v *= 10;
        return v;
    }
}

/// <summary>A parameter's TDS type as sent by the client.</summary>
sealed class SqlTypeInfo
{
    public byte Tds; public int Len; public byte Precision, Scale; public bool Text;
}

/// <summary>Builds the tokens of a reply message.</summary>
sealed class TokenWriter
{
    public readonly MemoryStream Ms = new();
    /// <summary>
    /// Every character column in COLMETADATA carries this one collation, and VarChar values are
    /// always encoded as Latin-1. SQL Server describes each column with its own collation.
    /// </summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

    public void U8(int v) => Ms.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); Ms.Write(b); }
    public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); Ms.Write(b); }
    public void Raw(byte[] b) => Ms.Write(b);
    public void BVarChar(string s) { s ??= ""; U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { s ??= ""; U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => Ms.ToArray();
    public long Length => Ms.Length;

    /// <summary>Writes a token whose body is preceded by its 2-byte length.</summary>
    void Sized(byte token, Action<TokenWriter> body)
    {
        var t = new TokenWriter();
        body(t);
        U8(token); U16((int)t.Length); Raw(t.ToArray());
    }

    public void EnvChange(int type, string newValue, string oldValue) =>
        Sized(0xE3, t => { t.U8(type); t.BVarChar(newValue); t.BVarChar(oldValue); });

    public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue) =>
        Sized(0xE3, t => { t.U8(type); t.U8(newValue.Length); t.Raw(newValue); t.U8(oldValue.Length); t.Raw(oldValue); });

    public void LoginAck() => Sized(0xAD, t =>
    {
        // TDS version 7.4 and server version 15.0.2000 are fixed, whatever TDS version the client
        // asked for. SQL Server answers with the TDS version it agrees to and its own build
        // number.
        t.U8(1); t.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        t.BVarChar("Microsoft SQL Server"); t.Raw(new byte[] { 15, 0, 0x07, 0xD0 });
    });

    public void Message(bool error, int number, byte state, byte cls, string text, string server, string proc, int line) =>
        Sized(error ? (byte)0xAA : (byte)0xAB, t =>
        {
            t.I32(number); t.U8(state); t.U8(cls); t.USVarChar(text); t.BVarChar(server); t.BVarChar(proc); t.I32(line);
        });

    public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
    public void Done(byte token, int status, int curCmd, long rows) { U8(token); U16(status); U16(curCmd); I64(rows); }

    public void ReturnStatus(int v) { U8(0x79); I32(v); }

    /// <summary>COLMETADATA for the given columns.</summary>
    public void ColMetadata(IList<Column> cols)
    {
        U8(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            I32(c.Kind == SqlKind.Timestamp ? 0x50 : 0);
            U16((c.Nullable ? 1 : 0) | (c.Updatable ? 0x08 : 0) | (c.Identity ? 0x10 : 0));
            TypeInfo(c);
            BVarChar(c.Name);
        }
    }

    /// <summary>NOT NULL columns of these types travel as the fixed-length TDS types (no length byte).</summary>
    static bool Fixed(Column c) => !c.Nullable && c.Kind is SqlKind.TinyInt or SqlKind.SmallInt or SqlKind.Int or SqlKind.BigInt
        or SqlKind.Bit or SqlKind.Float or SqlKind.Real or SqlKind.Money or SqlKind.DateTime;

    public void TypeInfo(Column c)
    {
        if (Fixed(c))
        {
            U8(c.Kind switch
            {
                SqlKind.TinyInt => 0x30, SqlKind.SmallInt => 0x34, SqlKind.Int => 0x38, SqlKind.BigInt => 0x7F, SqlKind.Bit => 0x32,
                SqlKind.Float => 0x3E, SqlKind.Real => 0x3B, SqlKind.Money => 0x3C, _ => 0x3D,
            });
            return;
        }
        switch (c.Kind)
        {
            case SqlKind.TinyInt: U8(0x26); U8(1); break;
            case SqlKind.SmallInt: U8(0x26); U8(2); break;
            case SqlKind.Int: U8(0x26); U8(4); break;
            case SqlKind.BigInt: U8(0x26); U8(8); break;
            case SqlKind.Bit: U8(0x68); U8(1); break;
            case SqlKind.Float: U8(0x6D); U8(8); break;
            case SqlKind.Real: U8(0x6D); U8(4); break;
            case SqlKind.Money: U8(0x6E); U8(8); break;
            case SqlKind.DateTime: U8(0x6F); U8(8); break;
            case SqlKind.Date: U8(0x28); break;
            // Every datetime2 column is described with scale 7, and Value writes 5 time bytes plus
            // 3 date bytes to match. SQL Server reports the scale declared for the column and
            // sizes the time part by it.
            case SqlKind.DateTime2: U8(0x2A); U8(7); break;
            case SqlKind.Guid: U8(0x24); U8(16); break;
            case SqlKind.Decimal: U8(0x6A); U8(DecimalLen(c.Precision)); U8(c.Precision); U8(c.Scale); break;
            case SqlKind.NVarChar: U8(0xE7); U16(c.MaxLen <= 0 || c.MaxLen > 4000 ? 0xFFFF : c.MaxLen * 2); Raw(Collation); break;
            case SqlKind.VarChar: U8(0xA7); U16(c.MaxLen <= 0 || c.MaxLen > 8000 ? 0xFFFF : c.MaxLen); Raw(Collation); break;
            case SqlKind.VarBinary: U8(0xA5); U16(c.MaxLen <= 0 || c.MaxLen > 8000 ? 0xFFFF : c.MaxLen); break;
            case SqlKind.Timestamp: U8(0xAD); U16(8); break;           // BIGBINARY(8), user type 80
            default: throw new NotSupportedException(c.Kind.ToString());
        }
    }

    static int DecimalLen(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;

    bool IsPlp(Column c) => (c.Kind == SqlKind.NVarChar && (c.MaxLen <= 0 || c.MaxLen > 4000))
        || ((c.Kind == SqlKind.VarChar || c.Kind == SqlKind.VarBinary) && (c.MaxLen <= 0 || c.MaxLen > 8000));

    /// <summary>Writes one value in the column's type (the value is already converted by <see cref="Column.Convert"/>).</summary>
    public void Value(Column c, object v)
    {
        if (v == null)
        {
            if (IsPlp(c)) I64(-1);
            else if (c.Kind is SqlKind.NVarChar or SqlKind.VarChar or SqlKind.VarBinary or SqlKind.Timestamp) U16(0xFFFF);
            else U8(0);
            return;
        }
        if (Fixed(c))
        {
            // same bytes as below without the leading length byte
            var t = new TokenWriter();
            t.Value(new Column { Kind = c.Kind, Nullable = true }, v);
            var b = t.ToArray();
            Ms.Write(b, 1, b.Length - 1);
            return;
        }
        switch (c.Kind)
        {
            case SqlKind.TinyInt: U8(1); U8((int)(long)v); break;
            case SqlKind.SmallInt: U8(2); U16((int)(long)v); break;
            case SqlKind.Int: U8(4); I32((int)(long)v); break;
            case SqlKind.BigInt: U8(8); I64((long)v); break;
            case SqlKind.Bit: U8(1); U8((bool)v ? 1 : 0); break;
            case SqlKind.Float: U8(8); I64(BitConverter.DoubleToInt64Bits((double)v)); break;
            case SqlKind.Real: U8(4); I32(BitConverter.SingleToInt32Bits((float)(double)v)); break;
            case SqlKind.Money:
            {
                long m = (long)Math.Round((decimal)v * 10000m);
                U8(8); I32((int)(m >> 32)); I32((int)(m & 0xFFFFFFFF)); break;
            }
            case SqlKind.DateTime:
            {
                var d = (DateTime)v;
                // A value before 1753-01-01, the lower end of the datetime type, is raised to that
                // day. SQL Server instead fails such a value as an out-of-range conversion.
                if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                var days = (d.Date - new DateTime(1900, 1, 1)).Days;
                var ticks = (int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                U8(8); I32(days); I32(ticks); break;
            }
            case SqlKind.Date: U8(3); Date((DateTime)v); break;
            case SqlKind.DateTime2:
            {
                var d = (DateTime)v; long t = d.TimeOfDay.Ticks;
                U8(8); for (int i = 0; i < 5; i++) U8((int)(t >> (8 * i))); Date(d); break;
            }
            case SqlKind.Guid: U8(16); Raw(((Guid)v).ToByteArray()); break;
            case SqlKind.Decimal:
            {
                var d = Math.Round((decimal)v, c.Scale);
                var big = new System.Numerics.BigInteger(Math.Abs(d) * Pow10(c.Scale));
                int len = DecimalLen(c.Precision);
                var mag = new byte[len - 1];
                var bb = big.ToByteArray(isUnsigned: true);
                Array.Copy(bb, mag, Math.Min(bb.Length, mag.Length));
                U8(len); U8(d >= 0 ? 1 : 0); Raw(mag); break;
            }
            case SqlKind.NVarChar: Bytes(c, Encoding.Unicode.GetBytes((string)v)); break;
            case SqlKind.VarChar: Bytes(c, Encoding.Latin1.GetBytes((string)v)); break;
            case SqlKind.VarBinary: case SqlKind.Timestamp: Bytes(c, (byte[])v); break;
        }
    }

    static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
    void Date(DateTime d) { int days = (d.Date - DateTime.MinValue).Days; U8(days); U8(days >> 8); U8(days >> 16); }

    void Bytes(Column c, byte[] b)
    {
        if (IsPlp(c))
        {
            I64(b.Length);
            if (b.Length > 0) { I32(b.Length); Raw(b); }
            I32(0);
        }
        else { U16(b.Length); Raw(b); }
    }

    public void Row(IList<Column> cols, object[] values)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], values[i]);
    }

    /// <summary>TABNAME and COLINFO tokens (browse mode) so the client knows base tables, keys and hidden columns.</summary>
    public void BrowseInfo(IList<Column> cols)
    {
        var tables = cols.Where(c => c.BaseTable != null).Select(c => c.BaseTable).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        Sized(0xA4, t => { foreach (var n in tables) { t.U8(1); t.USVarChar(n); } });
        Sized(0xA5, t =>
        {
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                int tab = c.BaseTable == null ? 0 : tables.FindIndex(x => x.Equals(c.BaseTable, StringComparison.OrdinalIgnoreCase)) + 1;
                bool diff = c.BaseColumn != null && c.BaseColumn != c.Name;
                t.U8(i + 1); t.U8(tab);
                t.U8((tab == 0 ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (c.Hidden ? 0x10 : 0) | (diff ? 0x20 : 0));
                if (diff) t.BVarChar(c.BaseColumn);
            }
        });
    }

    public void ReturnValue(int ordinal, string name, Column c, object v)
    {
        U8(0xAC); U16(ordinal); BVarChar(name); U8(1);
        I32(c.Kind == SqlKind.Timestamp ? 0x50 : 0); U16(1);
        TypeInfo(c); Value(c, v);
    }
}
