// Microsoft SQL Server 的替身：以 TDS 与 SqlClient 对话，在内存 SQLite 上执行 M_CHECKMETHOD.sql 的表和存储过程。
// 参数：脚本路径 [端口，默认 1433]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var db = new SqliteConnection("Data Source=:memory:");
db.Open();
var procs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
foreach (var batch in Regex.Split(File.ReadAllText(args[0]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
{
    var m = Regex.Match(batch, @"CREATE\s+PROC(?:EDURE)?\s+(\w+)[\s\S]*?\bAS\b([\s\S]*)", RegexOptions.IgnoreCase);
    // 参数名不分大小写：一律小写
    if (m.Success) procs[m.Groups[1].Value] = Regex.Replace(m.Groups[2].Value, @"@\w+", p => p.Value.ToLowerInvariant());
    else if (batch.Trim() != "") new SqliteCommand(batch, db).ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 1433);
listener.Start();
Console.WriteLine("SQL Server 替身：" + listener.LocalEndpoint);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client.GetStream())).Start();
}

void Serve(NetworkStream s)
{
    try
    {
        while (true)
        {
            var body = new MemoryStream();
            var h = new byte[8];
            do
            {
                s.ReadExactly(h);
                var data = new byte[(h[2] << 8 | h[3]) - 8];
                s.ReadExactly(data);
                body.Write(data);
            } while ((h[1] & 1) == 0);
            var r = new BinaryReader(new MemoryStream(body.ToArray()));
            var o = new BinaryWriter(new MemoryStream());
            // All connections share one SQLite connection, used by one message at a time, so a
            // transaction begun on one connection also covers statements from the others, unlike
            // SQL Server, which keeps each session's transaction apart.
            lock (db)
            {
                if (h[0] == 0x12) // 预登录：不加密
                    o.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 2 });
                else if (h[0] == 0x10) // 登录：一律接受
                {
                    o.Write(new byte[] { 0xAD, 12, 0, 1, 0x74, 0, 0, 4, 1, 0x53, 0, 0, 0, 0, 0, 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0 });
                    Done(o, 0xFD, 0, 0, 0);
                }
                else
                {
                    r.BaseStream.Position = r.ReadInt32();
                    if (h[0] == 3) Rpc(r, o);
                    else Tran(r.ReadInt16(), o);
                }
            }
            var answer = ((MemoryStream)o.BaseStream).ToArray();
            for (int i = 0, n; i < answer.Length; i += n)
            {
                n = Math.Min(4088, answer.Length - i);
                s.Write(new byte[] { 4, (byte)(i + n == answer.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
                s.Write(answer, i, n);
            }
        }
    }
    catch (IOException) { }
}

// 事务：5 开始，7 提交，8 回滚
void Tran(int request, BinaryWriter o)
{
    new SqliteCommand(request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : "ROLLBACK", db).ExecuteNonQuery();
    o.Write(request == 5 ? new byte[] { 0xE3, 11, 0, 8, 8, 1, 0, 0, 0, 0, 0, 0, 0, 0 }
        : new byte[] { 0xE3, 11, 0, (byte)(request == 7 ? 9 : 10), 0, 8, 1, 0, 0, 0, 0, 0, 0, 0 });
    Done(o, 0xFD, 0, 0, 0);
}

// 存储过程调用：参数按名绑定，在 SQLite 上执行过程体
void Rpc(BinaryReader r, BinaryWriter o)
{
    var name = Str(r, r.ReadUInt16());
    r.ReadInt16();
    var command = new SqliteCommand(null, db);
    while (r.BaseStream.Position < r.BaseStream.Length)
    {
        var parameter = Str(r, r.ReadByte()).ToLowerInvariant();
        r.ReadByte();
        object value = DBNull.Value;
        int type = r.ReadByte();
        if (type == 0xE7) // nvarchar
        {
            r.ReadBytes(7);
            int length = r.ReadUInt16();
            if (length != 0xFFFF) value = Str(r, length / 2);
        }
        else if (type == 0x6C) // decimal：符号，整数 / 10^小数位
        {
            int scale = r.ReadBytes(3)[2], size = r.ReadByte();
            if (size > 0)
            {
                // Decimal parameters become a double built from only eight bytes of the value, so
                // they can lose precision, unlike SQL Server, which keeps the exact decimal.
                value = (r.ReadByte() * 2 - 1) * r.ReadInt64() / Math.Pow(10, scale);
                r.ReadBytes(size - 9);
            }
        }
        else // int、float
        {
            r.ReadByte();
            int size = r.ReadByte();
            if (size == 4) value = r.ReadInt32();
            if (size == 8) value = r.ReadDouble();
        }
        command.Parameters.AddWithValue(parameter, value);
    }
    if (!procs.TryGetValue(name, out var text))
    {
        Error(o, 2812, "找不到存储过程 " + name);
        return;
    }
    command.CommandText = text;
    try
    {
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            // 列类型：char、text 为 nvarchar，int 为 int，其余为 float
            var types = new char[reader.FieldCount];
            o.Write((byte)0x81); o.Write((short)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                var type = reader.GetDataTypeName(i).ToLowerInvariant();
                types[i] = type.Contains("char") || type.Contains("text") ? 's' : type.Contains("int") ? 'i' : 'f';
                o.Write(new byte[] { 0, 0, 0, 0, 1, 0 });
                o.Write(types[i] == 's' ? new byte[] { 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34 } : types[i] == 'i' ? new byte[] { 0x26, 4 } : new byte[] { 0x6D, 8 });
                o.Write((byte)reader.GetName(i).Length); o.Write(Encoding.Unicode.GetBytes(reader.GetName(i)));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                o.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                {
                    var cell = reader.GetValue(i);
                    if (types[i] == 's')
                    {
                        var bytes = cell is DBNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(cell));
                        o.Write((ushort)(bytes?.Length ?? 0xFFFF));
                        o.Write(bytes ?? []);
                    }
                    else if (cell is DBNull) o.Write((byte)0);
                    else if (types[i] == 'i') { o.Write((byte)4); o.Write(Convert.ToInt32(cell)); }
                    else { o.Write((byte)8); o.Write(Convert.ToDouble(cell)); }
                }
            }
            Done(o, 0xFF, 0x10, 0xC1, rows);
        } while (reader.NextResult());
        if (reader.RecordsAffected >= 0) Done(o, 0xFF, 0x10, 0xC3, reader.RecordsAffected);
        Done(o, 0xFE, 0, 0, 0);
    }
    catch (SqliteException e)
    {
        // The SQLite error code is sent as the error number, so callers see numbers that differ
        // from SQL Server's own.
        Error(o, e.SqliteErrorCode, e.Message);
    }
}

void Error(BinaryWriter o, int number, string message)
{
    o.Write((byte)0xAA); o.Write((short)(14 + message.Length * 2)); o.Write(number); o.Write((short)0x1001);
    o.Write((short)message.Length); o.Write(Encoding.Unicode.GetBytes(message)); o.Write(0); o.Write((short)0);
    Done(o, 0xFE, 2, 0, 0);
}

void Done(BinaryWriter o, byte token, short status, short command, long count)
{
    o.Write(token); o.Write(status); o.Write(command); o.Write(count);
}

string Str(BinaryReader r, int chars) => Encoding.Unicode.GetString(r.ReadBytes(chars * 2));
