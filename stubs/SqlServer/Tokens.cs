// Part of the SQL Server stand-in (see Program.cs): the TDS tokens of its replies.
using System.Buffers.Binary;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// Builds the body of a reply message, little-endian unless named otherwise.
    /// </summary>
    sealed class Tokens
    {
        public const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;

        /// <summary>
        /// Latin1_General_CI_AS; SqlClient needs a collation to send string parameters.
        /// </summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        enum Kind { Int, BigInt, Bit, DateTime, Float, String, Binary }

        readonly MemoryStream buffer = new MemoryStream();

        public int LastRowCount { get; private set; }

        public byte[] ToArray() => buffer.ToArray();

        public Tokens Byte(byte value)
        {
            buffer.WriteByte(value);
            return this;
        }

        public Tokens Bytes(ReadOnlySpan<byte> value)
        {
            buffer.Write(value);
            return this;
        }

        Tokens Number(int size, Action<byte[]> write)
        {
            var bytes = new byte[size];
            write(bytes);
            return Bytes(bytes);
        }

        public Tokens UInt16(int value) => Number(2, b => BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)value));

        public Tokens UInt16BigEndian(int value) => Number(2, b => BinaryPrimitives.WriteUInt16BigEndian(b, (ushort)value));

        Tokens Int32(int value) => Number(4, b => BinaryPrimitives.WriteInt32LittleEndian(b, value));

        Tokens Int64(long value) => Number(8, b => BinaryPrimitives.WriteInt64LittleEndian(b, value));

        Tokens UInt64(ulong value) => Number(8, b => BinaryPrimitives.WriteUInt64LittleEndian(b, value));

        public static byte[] BVarChar(string value) => new[] { (byte)value.Length }.Concat(Encoding.Unicode.GetBytes(value)).ToArray();

        public Tokens EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
            Byte(0xE3).UInt16(1 + newValue.Length + oldValue.Length).Byte(type).Bytes(newValue).Bytes(oldValue);

        /// <summary>
        /// Interface 1 (SQL), TDS 7.4, a program name and a version.
        /// </summary>
        public Tokens LoginAck()
        {
            var program = BVarChar("SqlServerStandIn");
            // The program name and the four version bytes are fixed here, whereas SQL Server
            // reports its own name and build in LOGINACK.
            return Byte(0xAD).UInt16(1 + 4 + program.Length + 4).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 4 }).Bytes(program).Bytes(new byte[] { 16, 0, 0, 0 });
        }

        /// <summary>
        /// Status 0x01 more follows, 0x02 error, 0x10 the count is valid.
        /// </summary>
        public Tokens Done(ushort status, ulong count, byte token) => Byte(token).UInt16(status).UInt16(0).UInt64(count);

        /// <summary>
        /// The status is always 0 here, whereas SQL Server sends the value the procedure actually
        /// returned.
        /// </summary>
        public Tokens ReturnStatus() => Byte(0x79).Int32(0);

        /// <summary>
        /// Class 16, so SqlClient throws a SqlException with the message.
        /// </summary>
        public Tokens Error(string message, int number = 50000)
        {
            var body = new Tokens().Int32(number).Byte(1).Byte(16).UInt16(message.Length).Bytes(Encoding.Unicode.GetBytes(message))
                .Bytes(BVarChar("SqlServerStandIn")).Bytes(BVarChar("")).Int32(1).ToArray();
            return Byte(0xAA).UInt16(body.Length).Bytes(body);
        }

        /// <summary>
        /// COLMETADATA and one ROW a row, typed from MariaDB's metadata; the columns named in
        /// bitColumns are sent as bit.
        /// </summary>
        public Tokens ResultSet(MySqlDataReader reader, ISet<string> bitColumns)
        {
            var kinds = new Kind[reader.FieldCount];
            Byte(0x81).UInt16(kinds.Length);
            for (var i = 0; i < kinds.Length; i++)
            {
                kinds[i] = bitColumns.Contains(reader.GetName(i)) ? Kind.Bit : KindOf(reader.GetFieldType(i));
                Int32(0).UInt16(0x01);
                switch (kinds[i])
                {
                    case Kind.Int: Byte(0x26).Byte(4); break;
                    case Kind.BigInt: Byte(0x26).Byte(8); break;
                    case Kind.Bit: Byte(0x68).Byte(1); break;
                    case Kind.DateTime: Byte(0x6F).Byte(8); break;
                    case Kind.Float: Byte(0x6D).Byte(8); break;
                    // Every string column is described as nvarchar(max) and every byte array as
                    // varbinary(max), so values always go out as PLP whatever their declared
                    // length; SQL Server describes each column with its own type and length.
                    case Kind.String: Byte(0xE7).UInt16(0xFFFF).Bytes(Collation); break;
                    case Kind.Binary: Byte(0xA5).UInt16(0xFFFF); break;
                }
                Bytes(BVarChar(reader.GetName(i)));
            }

            LastRowCount = 0;
            while (reader.Read())
            {
                Byte(0xD1);
                for (var i = 0; i < kinds.Length; i++)
                    Value(kinds[i], reader.GetValue(i));
                LastRowCount++;
            }
            return this;
        }

        static Kind KindOf(Type type)
        {
            if (type == typeof(bool)) return Kind.Bit;
            if (type == typeof(sbyte) || type == typeof(byte) || type == typeof(short) || type == typeof(ushort) || type == typeof(int)) return Kind.Int;
            if (type == typeof(uint) || type == typeof(long) || type == typeof(ulong)) return Kind.BigInt;
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal)) return Kind.Float;
            if (type == typeof(DateTime)) return Kind.DateTime;
            if (type == typeof(string)) return Kind.String;
            if (type == typeof(byte[])) return Kind.Binary;
            throw new NotSupportedException($"The stand-in does not serve columns of type {type.Name}.");
        }

        void Value(Kind kind, object value)
        {
            var isNull = value == null || value == DBNull.Value;
            switch (kind)
            {
                case Kind.String:
                    Plp(isNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value)));
                    return;
                case Kind.Binary:
                    Plp(isNull ? null : (byte[])value);
                    return;
            }
            if (isNull)
            {
                Byte(0);
                return;
            }
            switch (kind)
            {
                case Kind.Int: Byte(4).Int32(Convert.ToInt32(value)); break;
                case Kind.BigInt: Byte(8).Int64(Convert.ToInt64(value)); break;
                case Kind.Bit: Byte(1).Byte((byte)(Convert.ToBoolean(value) ? 1 : 0)); break;
                case Kind.Float: Byte(8).Number(8, b => BinaryPrimitives.WriteDoubleLittleEndian(b, Convert.ToDouble(value))); break;
                case Kind.DateTime:
                    // Days since 1900-01-01, then 1/300 s since midnight.
                    var date = (DateTime)value;
                    Byte(8).Int32((date.Date - new DateTime(1900, 1, 1)).Days)
                        .Number(4, b => BinaryPrimitives.WriteUInt32LittleEndian(b, (uint)(date.TimeOfDay.Ticks * 300 / TimeSpan.TicksPerSecond)));
                    break;
            }
        }

        /// <summary>
        /// Partially length-prefixed bytes: the total length, one chunk, then a zero chunk; NULL is
        /// eight 0xFF.
        /// </summary>
        void Plp(byte[] value)
        {
            if (value == null)
            {
                UInt64(ulong.MaxValue);
                return;
            }
            UInt64((ulong)value.Length);
            if (value.Length > 0)
                Int32(value.Length).Bytes(value);
            Int32(0);
        }
    }
}
