// Part of the SQL Server stand-in (see Program.cs): one client connection, speaking TDS 7.4 to
// System.Data.SqlClient without encryption.
using System.Buffers.Binary;
using System.Data;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// Answers PRELOGIN and LOGIN7, then runs SQL batches and sp_executesql RPCs on its own
    /// MariaDB connection, in the database named at login.
    /// </summary>
    sealed class TdsSession
    {
        const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04;
        const int PacketSize = 4096;

        readonly TcpClient client;
        readonly NetworkStream net;
        readonly MariaDb mariaDb;
        MySqlConnection db;
        string database = "";

        public TdsSession(TcpClient client, MariaDb mariaDb)
        {
            this.client = client;
            this.mariaDb = mariaDb;
            net = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (ReadMessage(out var type, out var message))
                {
                    switch (type)
                    {
                        case PreLogin: Send(PreLoginReply()); break;
                        case Login7: Send(LoginReply(message)); break;
                        case SqlBatch: Send(Execute(BatchText(message), new List<MySqlParameter>(), false)); break;
                        case Rpc: Send(ExecuteRpc(message)); break;
                        // Attention, bulk load and transaction manager requests, which SQL Server
                        // serves, get an error here. So a cancel or a SqlClient transaction does
                        // not work against this stub.
                        default: Send(new Tokens().Error($"The stand-in does not serve TDS message type 0x{type:X2}.").Done(0x02, 0, Tokens.DoneToken)); break;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                db?.Dispose();
                client.Dispose();
            }
        }

        /// <summary>
        /// A message is one or more packets; status bit 0x01 marks its last packet.
        /// </summary>
        bool ReadMessage(out byte type, out byte[] message)
        {
            var body = new MemoryStream();
            var header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadExactly(header))
                {
                    message = null;
                    return false;
                }
                type = header[0];
                var data = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
                if (!ReadExactly(data))
                {
                    message = null;
                    return false;
                }
                body.Write(data);
                if ((header[1] & 0x01) != 0)
                    break;
            }
            message = body.ToArray();
            return true;
        }

        bool ReadExactly(byte[] buffer) => net.ReadAtLeast(buffer, buffer.Length, throwOnEndOfStream: false) == buffer.Length;

        void Send(Tokens tokens)
        {
            var data = tokens.ToArray();
            byte packetId = 1;
            var offset = 0;
            do
            {
                var length = Math.Min(PacketSize - 8, data.Length - offset);
                var last = offset + length == data.Length;
                var packet = new byte[8 + length];
                packet[0] = Reply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, length);
                net.Write(packet);
                offset += length;
            } while (offset < data.Length);
        }

        /// <summary>
        /// VERSION, ENCRYPTION (0x02: not supported, so no TLS at all), INSTOPT, THREADID, MARS.
        /// </summary>
        static Tokens PreLoginReply()
        {
            var options = new (byte token, byte[] data)[]
            {
                (0x00, new byte[] { 16, 0, 0, 0, 0, 0 }),
                (0x01, new byte[] { 0x02 }),
                (0x02, new byte[] { 0 }),
                (0x03, new byte[4]),
                (0x04, new byte[] { 0 })
            };
            var reply = new Tokens();
            var offset = options.Length * 5 + 1;
            foreach (var (token, data) in options)
            {
                reply.Byte(token).UInt16BigEndian(offset).UInt16BigEndian(data.Length);
                offset += data.Length;
            }
            reply.Byte(0xFF);
            foreach (var (_, data) in options)
                reply.Bytes(data);
            return reply;
        }

        /// <summary>
        /// Any credentials are taken; the database named in the login is the current one.
        /// </summary>
        Tokens LoginReply(byte[] message)
        {
            database = Ucs2(message, BinaryPrimitives.ReadUInt16LittleEndian(message.AsSpan(68)), BinaryPrimitives.ReadUInt16LittleEndian(message.AsSpan(70)) * 2);
            db = mariaDb.Open();
            return new Tokens()
                .EnvChange(1, Tokens.BVarChar(database), Tokens.BVarChar(database))
                .EnvChange(7, new byte[] { 5 }.Concat(Tokens.Collation).ToArray(), new byte[] { 0 })
                .EnvChange(4, Tokens.BVarChar(PacketSize.ToString()), Tokens.BVarChar(PacketSize.ToString()))
                .LoginAck()
                .Done(0, 0, Tokens.DoneToken);
        }

        /// <summary>
        /// sp_executesql: the statement, the declarations (not needed), then one value a parameter.
        /// </summary>
        Tokens ExecuteRpc(byte[] message)
        {
            var reader = new ParamReader(message, AllHeadersLength(message));
            // Only the procedure given by id 10 (sp_executesql) is served. SQL Server also runs
            // stored procedures named in the request, which get an error here.
            if (reader.UInt16() != 0xFFFF || reader.UInt16() != 10)
                return new Tokens().Error("The stand-in serves sp_executesql only.").Done(0x02, 0, Tokens.DoneProcToken);
            reader.UInt16();

            string sql = null;
            var parameters = new List<MySqlParameter>();
            try
            {
                for (var i = 0; reader.More; i++)
                {
                    var (name, value) = reader.Parameter();
                    // The declaration string is skipped, so each value keeps the type it came with
                    // on the wire. SQL Server converts it to the declared type instead.
                    if (i == 0)
                        sql = (string)value;
                    else if (i > 1)
                        parameters.Add(new MySqlParameter(name, value));
                }
            }
            catch (NotSupportedException ex)
            {
                return new Tokens().Error(ex.Message).Done(0x02, 0, Tokens.DoneProcToken);
            }
            return Execute(sql, parameters, true);
        }

        /// <summary>
        /// Runs the T-SQL on MariaDB and answers with its result sets, or with its error.
        /// </summary>
        Tokens Execute(string tsql, List<MySqlParameter> parameters, bool rpc)
        {
            var done = rpc ? Tokens.DoneInProcToken : Tokens.DoneToken;
            var tokens = new Tokens();
            try
            {
                // Databases may have been dropped and created again since the last statement.
                db.ChangeDatabase(database);
                // Each statement runs in the database named at login, so a USE sent earlier does
                // not carry over. In SQL Server a USE changes the session's database until the
                // next one.
                var (sql, bitColumns) = TSql.Rewrite(tsql, db);
                using var cmd = new MySqlCommand(sql, db);
                cmd.Parameters.AddRange(parameters.ToArray());
                using var reader = cmd.ExecuteReader();
                do
                {
                    if (reader.FieldCount > 0)
                        tokens.ResultSet(reader, bitColumns).Done(0x11, (ulong)tokens.LastRowCount, done);
                } while (reader.NextResult());

                if (reader.RecordsAffected >= 0)
                    tokens.Done((ushort)(0x10 | (rpc ? 0x01 : 0)), (ulong)reader.RecordsAffected, done);
                else if (!rpc)
                    tokens.Done(0, 0, done);
            }
            catch (Exception ex) when (ex is MySqlException || ex is NotSupportedException)
            {
                tokens = new Tokens().Error(ex.Message, ex is MySqlException my ? my.Number : 50000).Done((ushort)(rpc ? 0x03 : 0x02), 0, done);
            }
            return rpc ? tokens.ReturnStatus().Done(0, 0, Tokens.DoneProcToken) : tokens;
        }

        static int AllHeadersLength(byte[] message) => BinaryPrimitives.ReadInt32LittleEndian(message);

        /// <summary>
        /// A SQL batch: ALL_HEADERS, then the text in UCS-2.
        /// </summary>
        static string BatchText(byte[] message) => Ucs2(message, AllHeadersLength(message), message.Length - AllHeadersLength(message));

        static string Ucs2(byte[] data, int offset, int length) => Encoding.Unicode.GetString(data, offset, length);
    }

    /// <summary>
    /// Reads the parameters of an RPC: name, status, TYPE_INFO and value, for the types that
    /// SqlClient sends for the values the jobs pass.
    /// </summary>
    sealed class ParamReader
    {
        readonly byte[] data;
        int pos;

        public ParamReader(byte[] data, int pos)
        {
            this.data = data;
            this.pos = pos;
        }

        public bool More => pos < data.Length;

        public ushort UInt16()
        {
            var value = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(pos));
            pos += 2;
            return value;
        }

        byte Byte() => data[pos++];

        ReadOnlySpan<byte> Take(int length)
        {
            var span = data.AsSpan(pos, length);
            pos += length;
            return span;
        }

        public (string name, object value) Parameter()
        {
            var name = Encoding.Unicode.GetString(Take(Byte() * 2));
            // The status byte is dropped, so an output parameter never gets a value back here,
            // whereas SQL Server returns one.
            Byte(); // status
            var type = Byte();
            switch (type)
            {
                case 0x26: // INTN
                {
                    Byte();
                    var v = Take(Byte());
                    return (name, v.Length switch
                    {
                        0 => DBNull.Value,
                        1 => v[0],
                        2 => BinaryPrimitives.ReadInt16LittleEndian(v),
                        4 => BinaryPrimitives.ReadInt32LittleEndian(v),
                        _ => (object)BinaryPrimitives.ReadInt64LittleEndian(v)
                    });
                }
                case 0x68: // BITN
                {
                    Byte();
                    var v = Take(Byte());
                    return (name, v.Length == 0 ? DBNull.Value : v[0] != 0);
                }
                case 0x6D: // FLTN
                {
                    Byte();
                    var v = Take(Byte());
                    return (name, v.Length switch
                    {
                        0 => DBNull.Value,
                        4 => BinaryPrimitives.ReadSingleLittleEndian(v),
                        _ => (object)BinaryPrimitives.ReadDoubleLittleEndian(v)
                    });
                }
                case 0x6F: // DATETIMN: days since 1900-01-01, then 1/300 s since midnight
                {
                    Byte();
                    var v = Take(Byte());
                    if (v.Length == 0)
                        return (name, DBNull.Value);
                    var days = BinaryPrimitives.ReadInt32LittleEndian(v);
                    var ticks = BinaryPrimitives.ReadUInt32LittleEndian(v.Slice(4));
                    return (name, new DateTime(1900, 1, 1).AddDays(days).AddTicks(ticks * TimeSpan.TicksPerSecond / 300));
                }
                case 0xE7: // NVARCHAR
                {
                    var maxLength = UInt16();
                    Take(5); // collation
                    var v = Variable(maxLength);
                    return (name, v == null ? DBNull.Value : Encoding.Unicode.GetString(v));
                }
                case 0xA5: // BIGVARBINARY
                {
                    var v = Variable(UInt16());
                    return (name, v == null ? DBNull.Value : v);
                }
                // Other parameter types that SqlClient can send, such as decimal,
                // uniqueidentifier, datetime2, date or varchar, are refused here, though SQL
                // Server takes them.
                default:
                    throw new NotSupportedException($"The stand-in does not serve parameters of TDS type 0x{type:X2}.");
            }
        }

        /// <summary>
        /// A 2-byte length (0xFFFF for NULL), or PLP chunks when the maximum length is 0xFFFF.
        /// </summary>
        byte[] Variable(ushort maxLength)
        {
            if (maxLength != 0xFFFF)
            {
                var length = UInt16();
                return length == 0xFFFF ? null : Take(length).ToArray();
            }

            var total = BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
            if (total == ulong.MaxValue)
                return null;
            var value = new MemoryStream();
            for (int chunk; (chunk = BinaryPrimitives.ReadInt32LittleEndian(Take(4))) > 0;)
                value.Write(Take(chunk));
            return value.ToArray();
        }
    }
}
