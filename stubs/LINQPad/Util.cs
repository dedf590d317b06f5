// A plain stand-in for LINQPad's Util class, with only the members that MyExtensions.cs calls.
using System.Diagnostics;

namespace LINQPad
{
	public static class Util
	{
		// The path of the query being run. The runner that does the host's part sets it.
		public static string CurrentQueryPath { get; set; }

		// Gives back the markup that Dump() writes out as raw HTML.
		public static object RawHtml(object html)
		{
			return html.ToString();
		}

		// Starts the program with the argument string, waits for it to end and dumps each line
		// that it prints, so its output joins the results.
		public static void Cmd(string commandText, string args)
		{
			var startInfo = new ProcessStartInfo(commandText, args) { RedirectStandardOutput = true };
			using (var process = Process.Start(startInfo))
			{
				string line;
				while ((line = process.StandardOutput.ReadLine()) != null)
				{
					line.Dump();
				}
				process.WaitForExit();
			}
		}
	}
}
