using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DataPopulation.Tests
{
	/// <summary>
	/// Starts a stand-in from stubs/ under mono on a free loopback port with its own data file,
	/// and stops it on Dispose.
	/// </summary>
	internal sealed class StandIn : IDisposable
	{
		public readonly int Port;
		public readonly string DataFile;
		private readonly Process process;

		public StandIn(string exe, string data)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			DataFile = Path.GetTempFileName();
			File.WriteAllText(DataFile, data);
			ProcessStartInfo psi = new ProcessStartInfo("mono",
				"\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + Port + " \"" + DataFile + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			process = Process.Start(psi);
			// The stand-in prints its first line once it listens.
			if(process.StandardOutput.ReadLine() == null)
				throw new InvalidOperationException(exe + " did not start.");
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
			File.Delete(DataFile);
		}
	}
}
