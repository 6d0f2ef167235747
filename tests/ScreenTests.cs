/*
 * Starts the console build of the app as a child process with its own temporary files, photos and
 * settings. It collects everything the process prints and drives it by writing commands to its
 * input. page waits for the last printed page that meets a condition, number finds the bracketed
 * index of a line on that page, and send writes a command. The test goes from the welcome page to
 * the shop's workstation list, then quits. Dispose kills the process tree if it is still running
 * and deletes the temporary folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// The start as a user sees it: the console screen (stubs/Screen) runs the real MainActivity and App against the
	// kiosk stand-in (KIOSK_SERVER or 127.0.0.1:6091).
	public class ScreenTests : IDisposable
	{
		/// <summary>
		/// A new folder for each test instance, so runs never share files.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "screen-test-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Filled from the two output-reader callbacks and read by page, so every access locks it.
		/// </summary>
		readonly StringBuilder output = new StringBuilder();
		Process screen;

		public void Dispose()
		{
			if (screen != null && !screen.HasExited)
				screen.Kill(true);
			Directory.Delete(root, true);
		}

		void start()
		{
			// The screen's build output is looked up under the same configuration and framework
			// folder names as this test's own output.
			var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			var repo = bin;
			// Climbs the parent folders until it reaches the one holding the solution file.
			while (!File.Exists(Path.Combine(repo.FullName, "MobilePhotoKiosk.sln")))
				repo = repo.Parent;
			var info = new ProcessStartInfo("dotnet", Path.Combine(repo.FullName, "stubs", "Screen", "bin", bin.Parent.Name, bin.Name, "Screen.dll"))
			{
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
			};
			info.Environment["KIOSK_SERVER"] = Environment.GetEnvironmentVariable("KIOSK_SERVER") ?? "127.0.0.1:6091";
			info.Environment["ANDROID_FILES_DIR"] = Path.Combine(root, "files");
			info.Environment["ANDROID_PHOTOS_DIR"] = Path.Combine(root, "photos");
			info.Environment["SETTINGS_FILE"] = Path.Combine(root, "settings.json");
			// Creates the photo folder, with an empty Album inside, before the app starts.
			Directory.CreateDirectory(Path.Combine(root, "photos", "Album"));
			screen = Process.Start(info);
			// Handlers are attached before reading begins, so no line is missed. Standard error
			// goes into the same buffer.
			screen.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			screen.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			screen.BeginOutputReadLine();
			screen.BeginErrorReadLine();
		}

		// The last page printed, once it matches; fails with all output after 60 s.
		string page(Func<string, bool> done)
		{
			for (var until = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < until; Thread.Sleep(200))
			{
				string text;
				lock (output) text = output.ToString();
				// Pages begin with "==== ". Only the text from the last such header is tested, so
				// earlier pages cannot meet the condition.
				int last = text.LastIndexOf("==== ", StringComparison.Ordinal);
				if (last >= 0 && done(text.Substring(last)))
					return text.Substring(last);
			}
			lock (output) Assert.Fail("the screen did not show the expected page:\n" + output);
			return null;
		}

		static string number(string page, string line)
		{
			// Gives the digits in brackets before the given line, such as "3" for "[3] tap: Tap to
			// start", or an empty string when there is no match.
			return Regex.Match(page, @"\[(\d+)\] " + Regex.Escape(line)).Groups[1].Value;
		}

		void send(string command)
		{
			screen.StandardInput.WriteLine(command);
		}

		[Fact]
		public void FromTheStartATypedShopCodeListsTheShopsWorkstations()
		{
			start();
			string welcome = page(p => p.StartsWith("==== WelcomeView") && p.Contains("Tap to start"));
			send("tap " + number(welcome, "tap: Tap to start"));

			// The next page is either a question, recognised by "? ", or the main page with its
			// entry field.
			string main = page(p => p.Contains("? ") || p.StartsWith("==== MainView") && p.Contains("entry:"));
			if (!main.StartsWith("==== MainView"))
			{
				// The kiosk stand-in offers a newer version; skip it.
				send("answer no");
				main = page(p => p.StartsWith("==== MainView") && p.Contains("entry:"));
			}
			Assert.Contains("scanner (scan CODE)", main);
			// Types shop code 1000 into the entry field, addressed by its index.
			send("type " + number(main, "entry:") + " 1000");

			string shop = page(p => p.StartsWith("==== MainView") && p.Contains("row:"));
			Assert.Contains("Photo Lab Demo Ltd.", shop);
			// Takes the lines after the first row marker and drops the image and row lines,
			// leaving the workstation names in their listed order.
			var rows = shop.Split('\n').SkipWhile(l => !l.Contains("row:")).Where(l => !l.Contains("image:") && !l.Contains("row:")).Select(l => l.Trim()).ToList();
			Assert.Equal(new[] { "Online prints", "Lab counter" }, rows.Take(2));
			send("quit");
			// quit must end the process within 20 seconds.
			Assert.True(screen.WaitForExit(20000));
		}
	}
}
