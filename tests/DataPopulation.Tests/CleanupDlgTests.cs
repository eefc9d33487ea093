/*
 * Tests CleanupDlg end to end against PwaServer run through StandIn. Each test starts the site on
 * a data file of three resources and three projects and points the shared Helper proxies at it. It
 * then fills and clicks the dialog on an STA thread, where a timer answers and records every
 * message box. Last, it checks the recorded texts and the rows the site wrote back to its data
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DataPopulation.Tests
{
	/// <summary>
	/// Clicks the Cleanup dialog's buttons against the PWA stand-in and answers its message boxes.
	/// </summary>
	public class CleanupDlgTests
	{
		/// <summary>
		/// Gives Res00001–Res00003 and Proj00001–Proj00003 with fresh uids; only the resource named
		/// checkedOutResource starts checked out, so null leaves all three checked in.
		/// </summary>
		private static string Data(string checkedOutResource)
		{
			XElement root = new XElement("PwaData");
			for(int i = 1; i <= 3; i++)
			{
				string name = "Res" + i.ToString("D5");
				root.Add(new XElement("Resource", new XElement("RES_UID", Guid.NewGuid()),
					new XElement("RES_NAME", name), new XElement("CHECKED_OUT", name == checkedOutResource)));
				root.Add(new XElement("Project", new XElement("PROJ_UID", Guid.NewGuid()),
					new XElement("PROJ_NAME", "Proj" + i.ToString("D5"))));
			}
			return root.ToString();
		}

		/// <summary>
		/// Overwrites the static Helper proxy URLs, so every CleanupDlg created afterwards calls
		/// this site.
		/// </summary>
		private static StandIn StartSite(string checkedOutResource)
		{
			StandIn site = new StandIn("PwaServer.exe", Data(checkedOutResource));
			string url = "http://127.0.0.1:" + site.Port + "/pwa";
			Helper.resource.Url = url + "/_vti_bin/psi/resource.asmx";
			Helper.project.Url = url + "/_vti_bin/psi/project.asmx";
			return site;
		}

		/// <summary>
		/// The file shows the site's state because the site writes it back after each accepted
		/// change.
		/// </summary>
		private static string[] Names(StandIn site, string table, string column)
		{
			return XElement.Load(site.DataFile).Elements(table).Select(e => (string)e.Element(column)).ToArray();
		}

		/// <summary>
		/// Shows the dialog on a thread of its own, fills its fields, clicks the button and returns
		/// the texts of the message boxes it showed, each answered with OK.
		/// </summary>
		private static List<string> Click(string button, string prefixField, string prefix,
			string startField, string start, string endField, string end)
		{
			List<string> shown = new List<string>();
			Exception error = null;
			Thread ui = new Thread(() =>
			{
				try
				{
					using(CleanupDlg dlg = new CleanupDlg())
					using(System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer())
					{
						dlg.Show();
						Control(dlg, prefixField).Text = prefix;
						Control(dlg, startField).Text = start;
						Control(dlg, endField).Text = end;
						answer.Interval = 50;
						answer.Tick += (s, e) =>
						{
							// PerformClick runs the handler synchronously and each modal box runs
							// its own message loop, so this timer still ticks; the MessageBoxForm
							// type name and private msgbox_text field tie the test to a Windows
							// Forms implementation that has them.
							Form box = Application.OpenForms.Cast<Form>()
								.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
							if(box == null)
								return;
							shown.Add((string)box.GetType().GetField("msgbox_text",
								BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
							// Closes the modal box so the handler goes on.
							box.DialogResult = DialogResult.OK;
						};
						answer.Start();
						((Button)Control(dlg, button)).PerformClick();
					}
				}
				catch(Exception ex)
				{
					error = ex;
				}
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			// A box the timer does not recognize would hang the handler; the limit turns that into
			// a failure.
			Assert.True(ui.Join(TimeSpan.FromMinutes(2)), "the click did not end");
			Assert.Null(error);
			return shown;
		}

		private static Control Control(CleanupDlg dlg, string name)
		{
			return (Control)typeof(CleanupDlg).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
		}

		private static List<string> RemoveResources(string start, string end)
		{
			return Click("btnRemoveResources", "txtDeleteResPrefix", "Res",
				"txtDeleteResStart", start, "txtDeleteResEnd", end);
		}

		[Fact]
		public void RemoveResourcesDeletesTheRange()
		{
			using(StandIn site = StartSite(null))
			{
				List<string> shown = RemoveResources("1", "2");

				Assert.Equal(new[] { "Added resource Res00001.", "Added resource Res00002.",
					"2 matching resources were removed." }, shown);
				Assert.Equal(new[] { "Res00003" }, Names(site, "Resource", "RES_NAME"));
			}
		}

		[Fact]
		public void RemoveProjectsDeletesTheRange()
		{
			using(StandIn site = StartSite(null))
			{
				List<string> shown = Click("btnRemoveProjects", "txtDeleteProjPrefix", "Proj",
					"txtDeleteProjStart", "1", "txtDeleteProjEnd", "2");

				Assert.Equal(new[] { "2 matching projects were removed." }, shown);
				Assert.Equal(new[] { "Proj00003" }, Names(site, "Project", "PROJ_NAME"));
			}
		}

		[Fact]
		public void RemoveProjectsReportsARefusedDeletionAsNoRemoval()
		{
			using(StandIn site = StartSite(null))
			{
				// A folder in place of its data file makes the site refuse the deletion.
				File.Delete(site.DataFile);
				// The write-back after the deletion then throws, so the site rejects its changes,
				// answers with a fault and keeps all three projects.
				Directory.CreateDirectory(site.DataFile);
				List<string> shown;
				try
				{
					shown = Click("btnRemoveProjects", "txtDeleteProjPrefix", "Proj",
						"txtDeleteProjStart", "1", "txtDeleteProjEnd", "2");
				}
				finally
				{
					// Dispose deletes the data file, so the folder goes on every exit.
					Directory.Delete(site.DataFile);
				}

				Assert.Single(shown);
				Assert.StartsWith("QueueDeleteProjects failed. ", shown[0]);
			}
		}

		[Fact]
		public void RemoveResourcesWithNoMatchChangesNothing()
		{
			using(StandIn site = StartSite(null))
			{
				// Res00007–Res00009 do not exist.
				List<string> shown = RemoveResources("7", "9");

				Assert.Equal(new[] { "No matching resources were found." }, shown);
				Assert.Equal(new[] { "Res00001", "Res00002", "Res00003" }, Names(site, "Resource", "RES_NAME"));
			}
		}

		[Fact]
		public void RemoveResourcesWithOneCheckedOutReportsBothFailuresAndChecksIn()
		{
			using(StandIn site = StartSite("Res00001"))
			{
				// The site refuses the whole CheckOutResources call over Res00001, then refuses
				// DeleteResources over Res00002, which was never checked out; all false afterwards
				// shows a check-in reached Res00001.
				List<string> shown = RemoveResources("1", "2");

				Assert.Equal(4, shown.Count);
				Assert.StartsWith("CheckOutResources failed. ", shown[2]);
				Assert.Contains("Res00001", shown[2]);
				Assert.StartsWith("DeleteResources failed. ", shown[3]);
				Assert.Contains("Res00002", shown[3]);
				Assert.Equal(new[] { "Res00001", "Res00002", "Res00003" }, Names(site, "Resource", "RES_NAME"));
				Assert.Equal(new[] { "false", "false", "false" }, Names(site, "Resource", "CHECKED_OUT"));
			}
		}
	}
}
