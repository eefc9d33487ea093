// SqlServer: a small stand-in for the SQL Server that holds the PWA database, which can't be had
// here. It listens on a loopback port, speaks as much TDS 7.4 as System.Data.SqlClient needs for
// DBUtils (pre-login without encryption, any login acknowledged, SQL batches and sp_executesql
// RPCs), and keeps the rows of MSP_PROJECTS, MSP_TASKS, MSP_ASSIGNMENTS and MSP_LINKS in an XML
// data file. It does not interpret T-SQL: it answers the statistics batch of DBUtils.GetStats
// from the rows it holds, stores the rows of the parameterized INSERT INTO MSP_LINKS of
// DBUtils.InsertLinks (writing the file back), and answers anything else with an error.
//
// Usage: mono SqlServer.exe <port> <data file>
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
	class Program
	{
		static DataSet db;
		static string dataFile;

		static void Main(string[] args)
		{
			if(args.Length != 2)
			{
				Console.Error.WriteLine("Usage: SqlServer.exe <port> <data file>");
				Environment.Exit(2);
			}
			dataFile = args[1];
			db = new DataSet("PwaDb");
			db.Tables.Add(Table("MSP_PROJECTS", "PROJ_UID", typeof(Guid), "PROJ_NAME", typeof(string)));
			db.Tables.Add(Table("MSP_TASKS", "PROJ_UID", typeof(Guid)));
			db.Tables.Add(Table("MSP_ASSIGNMENTS", "PROJ_UID", typeof(Guid)));
			DataTable links = Table("MSP_LINKS", "LINK_UID", typeof(Guid), "PROJ_UID", typeof(Guid),
				"RESERVED_DATA", typeof(string), "LINK_IS_CROSS_PROJ", typeof(bool),
				"LINK_PRED_UID", typeof(Guid), "LINK_SUCC_UID", typeof(Guid), "LINK_TYPE", typeof(short),
				"LINK_LAG_FMT", typeof(short), "LINK_LAG", typeof(int), "LINK_BINARY_DATA", typeof(byte[]),
				"CREATED_DATE", typeof(DateTime), "MOD_DATE", typeof(DateTime),
				"CREATED_REV_COUNTER", typeof(int), "MOD_REV_COUNTER", typeof(int));
			links.PrimaryKey = new DataColumn[] { links.Columns["LINK_UID"] };
			db.Tables.Add(links);
			db.ReadXml(dataFile, XmlReadMode.IgnoreSchema);

			TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Console.WriteLine("SqlServer listening on 127.0.0.1," + args[0]);
			while(true)
				new Thread(Serve).Start(listener.AcceptTcpClient());
		}

		static DataTable Table(string name, params object[] columns)
		{
			DataTable t = new DataTable(name);
			for(int i = 0; i < columns.Length; i += 2)
				t.Columns.Add((string)columns[i], (Type)columns[i + 1]);
			return t;
		}

		//*****************************************************************
		//  Packets: an 8-byte header (type, status, big-endian length), a message ending at the
		//  packet whose status has the end-of-message bit.
		//*****************************************************************

		static void Serve(object o)
		{
			using(TcpClient client = (TcpClient)o)
			using(NetworkStream s = client.GetStream())
			{
				byte type;
				byte[] msg;
				while((msg = Read(s, out type)) != null)
				{
					if(type == 0x12)
						Send(s, PreLogin());
					else if(type == 0x10)
						Send(s, Login());
					else if(type == 0x01)
					{
						int headers = BitConverter.ToInt32(msg, 0);
						Send(s, Batch(Encoding.Unicode.GetString(msg, headers, msg.Length - headers)));
					}
					else if(type == 0x03)
						Send(s, Rpc(msg));
					else if(type == 0x06)
						Send(s, Done(0xFD, 0x20, 0, 0));
					else
						return;
				}
			}
		}

		static byte[] Read(Stream s, out byte type)
		{
			MemoryStream msg = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			do
			{
				if(!ReadFully(s, header, 8))
					return null;
				type = header[0];
				byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
				if(!ReadFully(s, body, body.Length))
					return null;
				msg.Write(body, 0, body.Length);
			} while((header[1] & 0x01) == 0);
			return msg.ToArray();
		}

		static bool ReadFully(Stream s, byte[] buffer, int count)
		{
			for(int read = 0, n; read < count; read += n)
				if((n = s.Read(buffer, read, count - read)) <= 0)
					return false;
			return true;
		}

		static void Send(Stream s, byte[] msg)
		{
			const int size = 4096 - 8;
			byte id = 1;
			for(int offset = 0; offset == 0 || offset < msg.Length; offset += size, id++)
			{
				int n = Math.Min(size, msg.Length - offset);
				bool last = offset + n >= msg.Length;
				byte[] packet = new byte[n + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((n + 8) >> 8);
				packet[3] = (byte)(n + 8);
				packet[6] = id;
				Array.Copy(msg, offset, packet, 8, n);
				s.Write(packet, 0, packet.Length);
			}
		}

		//*****************************************************************
		//  Pre-login and login
		//*****************************************************************

		// VERSION 13.0 and ENCRYPTION "not supported", so the client stays in plain text.
		static byte[] PreLogin()
		{
			return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF,
				13, 0, 0, 0, 0, 0,  0x02 };
		}

		// Any login is acknowledged: database, collation (SQL_Latin1_General_CP1_CI_AS),
		// LOGINACK for TDS 7.4, and DONE.
		static byte[] Login()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((byte)0xE3);
			w.Write((ushort)(3 + 2 * "PWA".Length));
			w.Write((byte)1);
			BVarChar(w, "PWA");
			w.Write((byte)0);
			w.Write((byte)0xE3);
			w.Write((ushort)8);
			w.Write(new byte[] { 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
			w.Write((byte)0xAD);
			w.Write((ushort)(1 + 4 + 1 + 2 * "SqlServer".Length + 4));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
			BVarChar(w, "SqlServer");
			w.Write(new byte[] { 13, 0, 0, 0 });
			w.Write(Done(0xFD, 0, 0, 0));
			return ms.ToArray();
		}

		//*****************************************************************
		//  Tokens
		//*****************************************************************

		static void BVarChar(BinaryWriter w, string s)
		{
			w.Write((byte)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}

		static byte[] Done(byte token, ushort status, ushort command, long count)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(token);
			w.Write(status);
			w.Write(command);
			w.Write(count);
			return ms.ToArray();
		}

		static byte[] Error(byte doneToken, int number, byte severity, string message)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * "SqlServer".Length + 1 + 4));
			w.Write(number);
			w.Write((byte)1);
			w.Write(severity);
			w.Write((ushort)message.Length);
			w.Write(Encoding.Unicode.GetBytes(message));
			BVarChar(w, "SqlServer");
			w.Write((byte)0);
			w.Write(1);
			w.Write(Done(doneToken, 0x02, 0, 0));
			return ms.ToArray();
		}

		//*****************************************************************
		//  The statistics batch of DBUtils.GetStats
		//*****************************************************************

		static byte[] Batch(string sql)
		{
			if(!sql.Contains("[#PROJECT_STATS]") || !sql.Contains("FROM MSP_PROJECTS"))
				return Error(0xFD, 50000, 16, "The stand-in does not answer this batch.");

			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			string[] names = { "PROJ_NAME", "PROJ_UID", "ASSN_COUNT", "TASK_COUNT", "LINK_COUNT" };
			w.Write((byte)0x81);
			w.Write((ushort)names.Length);
			for(int i = 0; i < names.Length; i++)
			{
				w.Write(0);
				w.Write((ushort)0x0001);
				if(i < 2)
				{
					w.Write((byte)0xE7);
					w.Write((ushort)(i == 0 ? 510 : 100));
					w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
				}
				else
				{
					w.Write((byte)0x26);
					w.Write((byte)4);
				}
				BVarChar(w, names[i]);
			}
			int count = 0;
			lock(db)
			{
				foreach(DataRow p in db.Tables["MSP_PROJECTS"].Rows.Cast<DataRow>()
					.OrderBy(r => (string)r["PROJ_NAME"], StringComparer.InvariantCultureIgnoreCase))
				{
					w.Write((byte)0xD1);
					foreach(string text in new string[] { (string)p["PROJ_NAME"], p["PROJ_UID"].ToString().ToUpperInvariant() })
					{
						w.Write((ushort)(2 * text.Length));
						w.Write(Encoding.Unicode.GetBytes(text));
					}
					foreach(string table in new string[] { "MSP_ASSIGNMENTS", "MSP_TASKS", "MSP_LINKS" })
					{
						w.Write((byte)4);
						w.Write(db.Tables[table].Rows.Cast<DataRow>().Count(r => r["PROJ_UID"].Equals(p["PROJ_UID"])));
					}
					count++;
				}
			}
			w.Write(Done(0xFD, 0x10, 0xC1, count));
			return ms.ToArray();
		}

		//*****************************************************************
		//  The parameterized INSERT INTO MSP_LINKS of DBUtils.InsertLinks
		//*****************************************************************

		static byte[] Rpc(byte[] msg)
		{
			List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
			string statement;
			try
			{
				BinaryReader r = new BinaryReader(new MemoryStream(msg));
				r.ReadBytes(r.ReadInt32() - 4);
				ushort nameLength = r.ReadUInt16();
				string proc = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") :
					Encoding.Unicode.GetString(r.ReadBytes(2 * nameLength));
				r.ReadUInt16();
				while(r.BaseStream.Position < r.BaseStream.Length)
				{
					string name = Encoding.Unicode.GetString(r.ReadBytes(2 * r.ReadByte()));
					r.ReadByte();
					args.Add(new KeyValuePair<string, object>(name, Value(r)));
				}
				statement = proc == "sp_executesql" ? (string)args[0].Value : "";
			}
			catch(Exception ex)
			{
				return Error(0xFE, 8009, 16, "The stand-in can't read this request: " + ex.Message);
			}
			if(!statement.TrimStart().StartsWith("INSERT INTO [dbo].[MSP_LINKS]", StringComparison.OrdinalIgnoreCase))
				return Error(0xFE, 50000, 16, "The stand-in does not answer this statement.");

			lock(db)
			{
				DataTable links = db.Tables["MSP_LINKS"];
				DataRow row = links.NewRow();
				try
				{
					// The first two arguments, the statement and its parameter declarations, are
					// skipped. The declarations are never checked against the values passed, and
					// the INSERT's own column list is never read. Each column is taken from a
					// parameter's name, whereas sp_executesql rejects undeclared parameters and
					// inserts into the columns the statement lists.
					foreach(KeyValuePair<string, object> arg in args.Skip(2))
						row[arg.Key.TrimStart('@')] = arg.Value ?? DBNull.Value;
					links.Rows.Add(row);
				}
				catch(ConstraintException)
				{
					return Error(0xFE, 2627, 14, "Violation of PRIMARY KEY constraint 'PK_MSP_LINKS'. " +
						"Cannot insert duplicate key in object 'dbo.MSP_LINKS'.");
				}
				catch(Exception ex)
				{
					// Any other failure, such as a parameter with no matching column, is reported
					// with error number 207 and the DataTable's message rather than SQL Server's
					// own wording.
					return Error(0xFE, 207, 16, ex.Message);
				}
				db.WriteXml(dataFile);
			}
			return Done(0xFE, 0x10, 0xC3, 1);
		}

		// One RPC parameter's TYPE_INFO and value, for the types that SqlClient sends for
		// DBUtils' parameters: null is returned for a NULL value.
		static object Value(BinaryReader r)
		{
			byte type = r.ReadByte();
			int length;
			switch(type)
			{
				case 0x24: case 0x26: case 0x68: case 0x6F:	// GUIDN, INTN, BITN, DATETIMN
					r.ReadByte();
					length = r.ReadByte();
					if(length == 0)
						return null;
					byte[] b = r.ReadBytes(length);
					if(type == 0x24)
						return new Guid(b);
					if(type == 0x68)
						return b[0] != 0;
					if(type == 0x6F)
						return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0))
							.AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
					return length == 1 ? (object)b[0] : length == 2 ? (object)BitConverter.ToInt16(b, 0) :
						length == 4 ? (object)BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
				case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
					bool text = type != 0xA5 && type != 0xAD;
					bool max = r.ReadUInt16() == 0xFFFF;
					if(text)
						r.ReadBytes(5);
					byte[] data;
					if(max)
					{
						if(r.ReadUInt64() == ulong.MaxValue)
							return null;
						MemoryStream chunks = new MemoryStream();
						for(int n; (n = r.ReadInt32()) != 0; )
							chunks.Write(r.ReadBytes(n), 0, n);
						data = chunks.ToArray();
					}
					else
					{
						length = r.ReadUInt16();
						if(length == 0xFFFF)
							return null;
						data = r.ReadBytes(length);
					}
					return !text ? (object)data : type == 0xE7 || type == 0xEF ?
						Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
				case 0x22: case 0x23: case 0x63:	// IMAGE, TEXT, NTEXT
					r.ReadInt32();
					if(type != 0x22)
						r.ReadBytes(5);
					length = r.ReadInt32();
					if(length == -1)
						return null;
					data = r.ReadBytes(length);
					return type == 0x22 ? (object)data : type == 0x63 ?
						Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
				default:
					throw new NotSupportedException("type 0x" + type.ToString("X2"));
			}
		}
	}
}
