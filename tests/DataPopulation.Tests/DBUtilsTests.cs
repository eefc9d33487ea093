/*
 * Each test seeds a fresh database process through StartDatabase, talks to it over the connection
 * string built from its port, and disposes it at the end, so no rows carry over between tests.
 * GetStats is read back to check per-project counts. InsertLinks writes rows that were built with
 * CreateLinkTable and HackAddDependencytoDB. The binary layout test needs no database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace DataPopulation.Tests
{
	/// <summary>
	/// DBUtils against the SQL Server stand-in.
	/// </summary>
	public class DBUtilsTests
	{
		/// <summary>
		/// These ids are static, so every StartDatabase call seeds the same ids. existingLink is
		/// seeded under alpha, so inserting another row with it is refused.
		/// </summary>
		private static readonly Guid alpha = Guid.NewGuid();
		private static readonly Guid beta = Guid.NewGuid();
		private static readonly Guid existingLink = Guid.NewGuid();

		// Beta comes first in the file; alpha has 2 assignments, 3 tasks and 1 link, beta 1 task.
		private static StandIn StartDatabase()
		{
			// Beta comes before alpha here, so the expected order alpha, Beta must come from
			// sorting by name. Because ordinal order would put 'B' before 'a', that order only
			// holds if the names compare case-insensitively.
			XElement root = new XElement("PwaDb",
				new XElement("MSP_PROJECTS", new XElement("PROJ_UID", beta), new XElement("PROJ_NAME", "Beta")),
				new XElement("MSP_PROJECTS", new XElement("PROJ_UID", alpha), new XElement("PROJ_NAME", "alpha")),
				new XElement("MSP_TASKS", new XElement("PROJ_UID", beta)),
				new XElement("MSP_LINKS", new XElement("LINK_UID", existingLink), new XElement("PROJ_UID", alpha)));
			for(int i = 0; i < 3; i++)
				root.Add(new XElement("MSP_TASKS", new XElement("PROJ_UID", alpha)));
			for(int i = 0; i < 2; i++)
				root.Add(new XElement("MSP_ASSIGNMENTS", new XElement("PROJ_UID", alpha)));
			return new StandIn("SqlServer.exe", root.ToString());
		}

		private static string Connection(StandIn db)
		{
			return "Server=127.0.0.1," + db.Port + ";Database=PWA;User ID=sa;Password=pwa";
		}

		private static int Links(StandIn db, string name)
		{
			// Single throws if the name is missing or appears twice, so each project must give
			// exactly one stats row.
			return (int)DBUtils.GetStats(Connection(db)).Rows.Cast<DataRow>()
				.Single(r => (string)r["PROJ_NAME"] == name)["LINK_COUNT"];
		}

		[Fact]
		public void GetStatsCountsEachProjectInNameOrder()
		{
			using(StandIn db = StartDatabase())
			{
				DataTable stats = DBUtils.GetStats(Connection(db));

				// Columns are name, upper-case uid text, assignment, task and link counts. Alpha
				// gives 2, 3, 1.
				Assert.Equal(new object[] { "alpha", alpha.ToString().ToUpper(), 2, 3, 1 }, stats.Rows[0].ItemArray);
				Assert.Equal(new object[] { "Beta", beta.ToString().ToUpper(), 0, 1, 0 }, stats.Rows[1].ItemArray);
				Assert.Equal(2, stats.Rows.Count);
			}
		}

		[Fact]
		public void InsertedLinksAreCountedForTheirProject()
		{
			using(StandIn db = StartDatabase())
			{
				DataTable links = DBUtils.CreateLinkTable();
				// Beta starts with no links, so two inserts give 2, while alpha stays at its
				// seeded 1.
				DBUtils.HackAddDependencytoDB(beta, Guid.NewGuid(), Guid.NewGuid(), 1, 0, 1, links);
				DBUtils.HackAddDependencytoDB(beta, Guid.NewGuid(), Guid.NewGuid(), 2, 1, 2, links);

				DBUtils.InsertLinks(Connection(db), links);

				Assert.Equal(2, Links(db, "Beta"));
				Assert.Equal(1, Links(db, "alpha"));
			}
		}

		[Fact]
		public void InsertLinksStopsAtARefusedRowKeepingTheRowsBefore()
		{
			using(StandIn db = StartDatabase())
			{
				DataTable links = DBUtils.CreateLinkTable();
				for(int i = 0; i < 3; i++)
					DBUtils.HackAddDependencytoDB(alpha, Guid.NewGuid(), Guid.NewGuid(), i, i, i + 1, links);
				// Row 0 inserts, row 1 collides with the seeded link and throws, and row 2 is not
				// kept. Alpha goes from 1 to 2.
				links.Rows[1]["LINK_UID"] = existingLink;

				Assert.Throws<SqlException>(() => DBUtils.InsertLinks(Connection(db), links));

				Assert.Equal(2, Links(db, "alpha"));
			}
		}

		[Fact]
		public void LinkBinaryDataHoldsSeqPredAndSuccIndexes()
		{
			DataTable links = DBUtils.CreateLinkTable();
			// A seq of 70000 overflows 16 bits. Pred 0x0102 and succ 0x0304 make the
			// low-byte-first order visible.
			DBUtils.HackAddDependencytoDB(alpha, beta, beta, 70000, 0x0102, 0x0304, links);

			byte[] data = (byte[])links.Rows[0]["LINK_BINARY_DATA"];
			// All 34 bytes except those set below must be zero.
			byte[] expected = new byte[34];
			expected[0] = 0x70;	// 70000 = 0x11170 keeps its low two bytes
			expected[1] = 0x11;
			expected[4] = 0x02;
			expected[5] = 0x01;
			expected[8] = 0x04;
			expected[9] = 0x03;
			expected[32] = 0xF3;	// 2035 = 0x07F3
			expected[33] = 0x07;
			Assert.Equal(expected, data);
		}
	}
}
