/*
 * Reads and writes project data directly in a SQL Server database through ADO.NET. GetStats runs
 * one T-SQL batch that counts assignments, tasks and links for each row of MSP_PROJECTS and
 * returns the counts as a DataTable. For links, callers first get an empty table from
 * CreateLinkTable, add rows with HackAddDependencytoDB, then write them with InsertLinks. These
 * three share the same fourteen column names, so a rename in one must be made in all. Each method
 * is static and opens its own connection from the given connection string.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DataPopulation
{
	///////////////////////////////////////////////////////////////////////
	/// <summary>
	/// This class contains a collection of public static methods that are used
	/// to read and save project-related information directly in the PWA database.
	/// </summary>
	///////////////////////////////////////////////////////////////////////
	class DBUtils
	{
		/// <summary>
		/// Holds no state; the methods are all static.
		/// </summary>
		public DBUtils()
		{
		}

		//*****************************************************************
		//
		//  GetStats Method (PUBLIC, STATIC)
		//
		//*****************************************************************
		/// <summary>
		/// This method builds-up a SQL batch statement that returns, for
		/// each project, the number of assignments, tasks and links.
		/// The returned DataTable contains the stats info.
		/// </summary>
		//*****************************************************************
		public static DataTable GetStats(string connectionString)
		{
			string sqlCmd;
			DataSet dsStats = new DataSet();
		 
			// Build-up the SQL-Command-Batch string ...
			sqlCmd = "DECLARE @Name nvarchar(255)\n";
			// @Uid holds PROJ_UID as text and is compared with each child table's PROJ_UID, so the
			// counts are matched by project key.
			sqlCmd += "DECLARE @Uid varchar(40)\n";
			sqlCmd += "DECLARE @AssnCount int\n";
			sqlCmd += "DECLARE @TaskCount int\n";
			sqlCmd += "DECLARE @LinkCount int\n";
			// The # prefix makes this a temporary table visible only to this connection's session,
			// so concurrent callers each get their own copy; the batch drops it at the end.
			sqlCmd += "CREATE TABLE [dbo].[#PROJECT_STATS](\n";
			sqlCmd += "\t[PROJ_NAME] [nvarchar](255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL,\n";
			sqlCmd += "\t[PROJ_UID] [nvarchar](50) COLLATE SQL_Latin1_General_CP1_CI_AS NULL,\n";
			sqlCmd += "\t[ASSN_COUNT] [int] NULL,\n";
			sqlCmd += "\t[TASK_COUNT] [int] NULL,\n";
			sqlCmd += "\t[LINK_COUNT] [int] NULL,\n";
			sqlCmd += "\t[PWA_INSTANCE] [nvarchar](50) COLLATE SQL_Latin1_General_CP1_CI_AS NULL\n";
			sqlCmd += ") ON [PRIMARY]\n";
			// The cursor walks the projects one at a time. With no projects the loop body never
			// runs, and the final SELECT returns an empty table that still has the column schema.
			sqlCmd += "DECLARE assn_cursor CURSOR\n";
			sqlCmd += "FOR SELECT PROJ_NAME, PROJ_UID FROM MSP_PROJECTS\n";
			sqlCmd += "ORDER BY PROJ_NAME\n";
			sqlCmd += "OPEN assn_cursor\n";
			sqlCmd += "FETCH NEXT FROM assn_cursor INTO @Name, @Uid\n";
			sqlCmd += "WHILE @@FETCH_STATUS = 0\n";
			sqlCmd += "BEGIN\n";
			// Assigning into variables produces no result sets, so the only rows returned to the
			// reader come from the final SELECT. For a project with 4 tasks, 6 assignments and 3
			// links, the inserted row is (name, uid, 6, 4, 3).
			sqlCmd += "\tSELECT @AssnCount = count(*) FROM MSP_ASSIGNMENTS WHERE PROJ_UID = @Uid\n";
			sqlCmd += "\tSELECT @TaskCount = count(*) FROM MSP_TASKS WHERE PROJ_UID = @Uid\n";
			sqlCmd += "\tSELECT @LinkCount = count(*) FROM MSP_LINKS WHERE PROJ_UID = @Uid\n";
			sqlCmd += "\tINSERT INTO [#PROJECT_STATS]\n";
			sqlCmd += "      ([PROJ_NAME],[PROJ_UID],[ASSN_COUNT],[TASK_COUNT],[LINK_COUNT])\n";
			sqlCmd += "      VALUES\n";
			sqlCmd += "      (@Name, @Uid, @AssnCount, @TaskCount, @LinkCount)\n";
			sqlCmd += "\tFETCH NEXT FROM assn_cursor INTO @Name, @Uid\n";
			sqlCmd += "END\n";
			sqlCmd += "CLOSE assn_cursor\n";
			sqlCmd += "DEALLOCATE assn_cursor\n";
			sqlCmd += "SELECT [PROJ_NAME],[PROJ_UID],[ASSN_COUNT],[TASK_COUNT],[LINK_COUNT]\n";
			sqlCmd += "FROM [#PROJECT_STATS]\n";
			sqlCmd += "ORDER BY PROJ_NAME ASC\n";
			sqlCmd += "DROP TABLE [#PROJECT_STATS]\n";

			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				SqlCommand cmd = new SqlCommand(sqlCmd, conn); 
				cmd.CommandType = CommandType.Text; 
				conn.Open(); 
				// ExecuteReader runs the whole batch. Any SQL error or connection failure
				// propagates to the caller, and the using block still disposes the connection.
				SqlDataReader reader = cmd.ExecuteReader();
				// The result set is loaded under the name PROJECT_STATS, the same key used to
				// fetch the table on return.
				dsStats.Load(reader, LoadOption.OverwriteChanges,"PROJECT_STATS");
				reader.Close();
			}
			return dsStats.Tables["PROJECT_STATS"];
		}

		//*****************************************************************
		//
		//  CreateLinkTable Method (PUBLIC, STATIC)
		//
		//*****************************************************************
		/// <summary>
		/// CreateLinkTable creates an empty DataTable that matches the schema of the
		/// MSP_LINKS database table.  This is used when saving task-dependency links.
		/// </summary>
		//*****************************************************************
		public static DataTable CreateLinkTable()
		{
			// Column names and types here must match the parameter source names in InsertLinks and
			// the keys set in HackAddDependencytoDB. The table is named MSP_LINKS but is not
			// connected to the database.
			DataTable dt = new DataTable("MSP_LINKS");
			dt.Columns.Add("LINK_UID",typeof(Guid));
			dt.Columns.Add("PROJ_UID",typeof(Guid));
			dt.Columns.Add("RESERVED_DATA",typeof(string));
			dt.Columns.Add("LINK_IS_CROSS_PROJ",typeof(bool));
			dt.Columns.Add("LINK_PRED_UID",typeof(Guid));
			dt.Columns.Add("LINK_SUCC_UID",typeof(Guid));
			dt.Columns.Add("LINK_TYPE",typeof(short));
			dt.Columns.Add("LINK_LAG_FMT",typeof(short));
			dt.Columns.Add("LINK_LAG",typeof(int));
			dt.Columns.Add("LINK_BINARY_DATA",typeof(byte[]));
			dt.Columns.Add("CREATED_DATE",typeof(DateTime));
			dt.Columns.Add("MOD_DATE",typeof(DateTime));
			dt.Columns.Add("CREATED_REV_COUNTER",typeof(int));
			dt.Columns.Add("MOD_REV_COUNTER",typeof(int));

			return dt;
		}

		//*****************************************************************
		//
		//  InsertLinks Method (PUBLIC, STATIC)
		//
		//*****************************************************************
		/// <summary>
		/// InsertLinks adds the contents of a DataTable (created by CreateLinkTable
		/// method) to the existing MSP_LINK database table.  The inserts are
		/// performed using a parameterized SQL statement.
		/// </summary>
		//*****************************************************************
		public static void InsertLinks(string connectionString, DataTable dtLinks)
		{
			string sqlInsert;

			// Build-up the INSERT string ...
			sqlInsert = "INSERT INTO [dbo].[MSP_LINKS] ([LINK_UID], [PROJ_UID], [RESERVED_DATA], ";
			sqlInsert += "[LINK_IS_CROSS_PROJ], [LINK_PRED_UID], [LINK_SUCC_UID], [LINK_TYPE], ";
			sqlInsert += "[LINK_LAG_FMT], [LINK_LAG], [LINK_BINARY_DATA], [CREATED_DATE], [MOD_DATE], ";
			sqlInsert += "[CREATED_REV_COUNTER], [MOD_REV_COUNTER]) VALUES (@LINK_UID, @PROJ_UID, ";
			sqlInsert += "@RESERVED_DATA, @LINK_IS_CROSS_PROJ, @LINK_PRED_UID, @LINK_SUCC_UID, @LINK_TYPE, ";
			sqlInsert += "@LINK_LAG_FMT, @LINK_LAG, @LINK_BINARY_DATA, @CREATED_DATE, @MOD_DATE, ";
			sqlInsert += "@CREATED_REV_COUNTER, @MOD_REV_COUNTER);";

			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				SqlCommand cmd = new SqlCommand(sqlInsert, conn); 
				cmd.CommandType = CommandType.Text; 
				// Parameters are created once and reused for every row; only their Value changes
				// inside the loop.
				cmd.Parameters.Add(new SqlParameter("@LINK_UID", SqlDbType.UniqueIdentifier, 
					0, ParameterDirection.Input, 0, 0, "LINK_UID", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@PROJ_UID", SqlDbType.UniqueIdentifier, 
					0, ParameterDirection.Input, 0, 0, "PROJ_UID", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@RESERVED_DATA", SqlDbType.Char, 
					0, ParameterDirection.Input, 0, 0, "RESERVED_DATA", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_IS_CROSS_PROJ", SqlDbType.Bit, 
					0, ParameterDirection.Input, 0, 0, "LINK_IS_CROSS_PROJ", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_PRED_UID", SqlDbType.UniqueIdentifier, 
					0, ParameterDirection.Input, 0, 0, "LINK_PRED_UID", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_SUCC_UID", SqlDbType.UniqueIdentifier, 
					0, ParameterDirection.Input, 0, 0, "LINK_SUCC_UID", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_TYPE", SqlDbType.SmallInt, 
					0, ParameterDirection.Input, 0, 0, "LINK_TYPE", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_LAG_FMT", SqlDbType.SmallInt, 
					0, ParameterDirection.Input, 0, 0, "LINK_LAG_FMT", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_LAG", SqlDbType.Int, 
					0, ParameterDirection.Input, 0, 0, "LINK_LAG", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@LINK_BINARY_DATA", SqlDbType.Image, 
					0, ParameterDirection.Input, 0, 0, "LINK_BINARY_DATA", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@CREATED_DATE", SqlDbType.DateTime, 
					0, ParameterDirection.Input, 0, 0, "CREATED_DATE", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@MOD_DATE", SqlDbType.DateTime, 
					0, ParameterDirection.Input, 0, 0, "MOD_DATE", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@CREATED_REV_COUNTER", SqlDbType.Int, 
					0, ParameterDirection.Input, 0, 0, "CREATED_REV_COUNTER", DataRowVersion.Current, 
					false, null, "", "", ""));
				cmd.Parameters.Add(new SqlParameter("@MOD_REV_COUNTER", SqlDbType.Int, 
					0, ParameterDirection.Input, 0, 0, "MOD_REV_COUNTER", DataRowVersion.Current, 
					false, null, "", "", ""));
				conn.Open();
				// Each row is a separate INSERT on one open connection with no transaction, so if
				// row three fails, rows one and two stay inserted and the exception reaches the
				// caller. An empty table opens the connection and inserts nothing.
				foreach(DataRow dr in dtLinks.Rows)
				{
					// Values are copied by column name, so a DBNull in the row becomes a SQL NULL
					// in the insert.
					cmd.Parameters["@LINK_UID"].Value = dr["LINK_UID"];
					cmd.Parameters["@PROJ_UID"].Value = dr["PROJ_UID"];
					cmd.Parameters["@RESERVED_DATA"].Value = dr["RESERVED_DATA"];
					cmd.Parameters["@LINK_IS_CROSS_PROJ"].Value = dr["LINK_IS_CROSS_PROJ"];
					cmd.Parameters["@LINK_PRED_UID"].Value = dr["LINK_PRED_UID"];
					cmd.Parameters["@LINK_SUCC_UID"].Value = dr["LINK_SUCC_UID"];
					cmd.Parameters["@LINK_TYPE"].Value = dr["LINK_TYPE"];
					cmd.Parameters["@LINK_LAG_FMT"].Value = dr["LINK_LAG_FMT"];
					cmd.Parameters["@LINK_LAG"].Value = dr["LINK_LAG"];
					cmd.Parameters["@LINK_BINARY_DATA"].Value = dr["LINK_BINARY_DATA"];
					cmd.Parameters["@CREATED_DATE"].Value = dr["CREATED_DATE"];
					cmd.Parameters["@MOD_DATE"].Value = dr["MOD_DATE"];
					cmd.Parameters["@CREATED_REV_COUNTER"].Value = dr["CREATED_REV_COUNTER"];
					cmd.Parameters["@MOD_REV_COUNTER"].Value = dr["MOD_REV_COUNTER"];
					cmd.ExecuteNonQuery();
				}
			}
		}

		//*****************************************************************
		//
		//  HackAddDependencytoDB Method (PUBLIC, STATIC)
		//
		//*****************************************************************
		/// <summary>
		/// The HackAddDependencyToDB method adds a row to the links DataTable.
		/// Its LINK_BINARY_DATA column contains within it the link-id 
		/// (AKA: "seq"), plus the predecessor task and successor task.
		/// </summary>
		//*****************************************************************
		public static void HackAddDependencytoDB(Guid projGuid, Guid predGuid, Guid succGuid, int seq, 
			int predIndex, int succIndex, DataTable dtLinks)
		{
			// The blob is 34 bytes, and any position not written below stays zero because a new
			// byte array starts zeroed.
			byte[] linkData = new byte[34];
			byte[] seqByte = new byte[2];
			byte[] predIndexByte = new byte[2];
			byte[] succIndexByte = new byte[2];
			byte[] unknown04 = new byte[2];
			int i;

			for(i=0; i<34; i++)
				linkData[i] = 0;

			// BitConverter.GetBytes(int) returns four bytes in machine byte order (little-endian
			// on x86 and x64), and only the two low-order bytes are copied, so values above 65535
			// lose their high bits. For seq = 300 (0x012C), linkData[0] is 0x2C and linkData[1] is
			// 0x01.
			seqByte = BitConverter.GetBytes(seq);
			predIndexByte = BitConverter.GetBytes(predIndex);
			succIndexByte = BitConverter.GetBytes(succIndex);
			unknown04 = BitConverter.GetBytes(2035);	//NOTE: using known value

			linkData[ 0] = seqByte[0];
			linkData[ 1] = seqByte[1];

			linkData[ 4] = predIndexByte[0];
			linkData[ 5] = predIndexByte[1];

			linkData[ 8] = succIndexByte[0];
			linkData[ 9] = succIndexByte[1];

			// The two low bytes of the fixed value go to the final positions, 32 and 33.
			linkData[32] = unknown04[0];
			linkData[33] = unknown04[1];

			DataRow newRow = dtLinks.NewRow();
			// Each call creates a fresh LINK_UID, so calling twice with the same tasks adds two
			// distinct links.
			newRow["LINK_UID"] = Guid.NewGuid();
			newRow["PROJ_UID"] = projGuid;
			newRow["RESERVED_DATA"] = null;
			newRow["LINK_IS_CROSS_PROJ"] = false;
			newRow["LINK_PRED_UID"] = predGuid;
			newRow["LINK_SUCC_UID"] = succGuid;
			// The DataColumn converts these int literals to its short type on assignment.
			newRow["LINK_TYPE"] = 1;	//FS
			newRow["LINK_LAG_FMT"] = 7;	//eMinutes
			newRow["LINK_LAG"] = 0;
			newRow["LINK_BINARY_DATA"] = linkData;
			newRow["CREATED_DATE"] = DateTime.Now;
			// MOD_DATE copies CREATED_DATE so both hold the same timestamp instead of two separate
			// clock reads.
			newRow["MOD_DATE"] = newRow["CREATED_DATE"];
			newRow["CREATED_REV_COUNTER"] = 0;
			newRow["MOD_REV_COUNTER"] = 0;
			// The row joins only the in-memory table; nothing reaches the database until
			// InsertLinks is called with this table.
			dtLinks.Rows.Add(newRow);
		}
	}
}
