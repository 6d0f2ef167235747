/*
 * End-to-end tests that start the console screen, and sometimes a private kiosk server, as child
 * processes, drive them by writing text commands to standard input and assert on the lines the
 * screen prints. ScreenSession gathers every printed line into one list guarded by a lock. WaitFor
 * blocks on that list until a matching line appears after a given index, and each test passes the
 * index it got back into the next call, so every step only looks at output printed after the step
 * before. Number turns a shown label into the bracketed element number that the tap, row and pick
 * commands take. A session must be disposed so that the process quits and its temporary folder is
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// The app's start path as a user runs it: the console screen (stubs/Screen) plays the device and
	// starts MainActivity; the kiosk stand-in is KIOSK_SERVER (default 127.0.0.1:6091).
	public class AppTests
	{
		static string kioskServer => Environment.GetEnvironmentVariable("KIOSK_SERVER") is string s && s.Trim().Length > 0 ? s : "127.0.0.1:6091";

		[Fact]
		public void StartShowsSplashThenWelcome()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int splash = screen.WaitFor("==== SplashView ====");
				int welcome = screen.WaitFor("==== WelcomeView ====", splash);
				Assert.Equal(0, screen.IndexOf("==== "));
				Assert.True(welcome > splash);
			}
		}

		// A known shop code listing its workstations: ScreenTests.FromTheStartATypedShopCodeListsTheShopsWorkstations.

		[Fact]
		public void UnknownShopCodeIsRefusedAndTheScannerReturns()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int scanner = screen.OpenMainView();
				screen.Send("type 1 9999");
				int error = screen.WaitFor("==== ConnectionErrorView ====", scanner);
				screen.WaitFor("rejected your request", error);
				screen.Send("back");
				int main = screen.WaitFor("==== MainView ====", error);
				// Back on the scanner after the error page, the entry still holds the refused
				// code.
				Assert.Contains("entry: \"9999\"", screen.Line(screen.WaitFor("entry:", main)));
			}
		}

		// A scanned code of no shop: back on the scanner, the next scan is read.
		[Fact]
		public void AfterAnUnknownScannedCodeTheScannerReadsTheNextCode()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int scanner = screen.OpenMainView();
				screen.Send("scan 9999");
				int error = screen.WaitFor("==== ConnectionErrorView ====", scanner);
				screen.Send("back");
				int main = screen.WaitFor("==== MainView ====", error);
				screen.Send("scan 1000");
				// "Lab counter" is searched only after the second MainView header, so a match
				// shows the second scan was read and not output left over from the first.
				screen.WaitFor("Lab counter", main);
			}
		}

		[Fact]
		public void StoppedServerLeadsToTheConnectionError()
		{
			// The test runs its own kiosk server on a free port, because killing the shared one
			// would break the other tests.
			var port = freePort();
			using (var kiosk = startKioskServer(port))
			using (var screen = new ScreenSession("127.0.0.1:" + port))
			{
				int scanner = screen.OpenMainView();
				kiosk.Kill(true);
				// The test waits for the exit so the port is closed before the code is typed.
				kiosk.WaitForExit();
				screen.Send("type 1 1000");
				int error = screen.WaitFor("==== ConnectionErrorView ====", scanner);
				screen.WaitFor("not responding", error);
			}
		}

		// Pickers that the app opens by code show as the device's picker dialog: the photo quantity, a product option.
		[Fact]
		public void QuantityChosenInThePickerDialogGoesToTheBasket()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int photos = openFamilyPhotos(screen, openTenByFifteen(screen));
				screen.Send("tap " + screen.Number("quantity1_singleAdd.png", photos));
				int dialog = screen.WaitFor("open picker: 1 | 2 | 3", photos);
				// Number searches from its after argument plus one, so passing dialog - 1 makes
				// the dialog line itself the match and gives the picker's element number.
				screen.Send("pick " + screen.Number("open picker", dialog - 1) + " 3");
				// The 3-quantity image appears in place of the 1-quantity image once the pick is
				// applied.
				int three = screen.WaitFor("quantity3_singleAdd.png", dialog);
				screen.Send("tap " + screen.Number("item 1:", dialog));
				screen.Send("tap " + screen.Number("button: Add to basket", three));
				int basket = screen.WaitFor("==== BasketPreviewView ====", three);
				screen.WaitFor("quantity3_singleAdd.png", basket);
				screen.WaitFor("2.67 zł", basket);
			}
		}

		[Fact]
		public void MatteChosenForAPrintAddsItsPriceToTheBasketLine()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int details = openTenByFifteen(screen);
				screen.Send("tap " + screen.Number("button: Glossy", details));
				int dialog = screen.WaitFor("open picker: Glossy", details);
				screen.Send("pick " + screen.Number("open picker", dialog - 1) + " Matte");
				int matte = screen.WaitFor("button: Matte", dialog);
				int photos = openFamilyPhotos(screen, matte);
				screen.Send("tap " + screen.Number("item 1:", photos));
				screen.Send("tap " + screen.Number("button: Add to basket", photos));
				int basket = screen.WaitFor("==== BasketPreviewView ====", photos);
				screen.WaitFor("0.99 zł", basket);
			}
		}

		// Similar products: a discounted one shows its old price, one without a discount no old price.
		[Fact]
		public void SimilarProductsShowAnOldPriceForADiscountOnly()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int similar = screen.WaitFor("Similar products", openTenByFifteen(screen));
				// The line printed just above a product's name holds its price; Trim drops the
				// indentation.
				Assert.Equal("0.69 zł", screen.Line(screen.WaitFor("Print 10x15 cm", similar) - 1).Trim());
				Assert.Equal("1.29 zł", screen.Line(screen.WaitFor("Print 13x18 cm", similar) - 1).Trim());
			}
		}

		// "Double frame" asks each photo's position; a position freed by an unselected photo is offered first again.
		[Fact]
		public void PositionFreedByAnUnselectedPhotoIsOfferedFirst()
		{
			using (var screen = new ScreenSession(kioskServer))
			{
				int main = screen.OpenMainView();
				screen.Send("type 1 1000");
				screen.Send("row " + screen.Number("Online prints", main));
				int products = screen.WaitFor("==== ProductsView ====", main);
				screen.Send("row " + screen.Number("Photo gifts", products));
				int gifts = screen.WaitFor("==== ProductDetailsView ====", products);
				screen.Send("row " + screen.Number("Frame with two photos", gifts));
				int photos = openFamilyPhotos(screen, screen.WaitFor("Wooden frame with two photos", gifts));
				screen.Send("tap " + screen.Number("item 1:", photos));
				// Picking a position for the first photo opens a picker with Left listed first.
				int left = screen.WaitFor("open picker: Left | Right", photos);
				screen.Send("pick " + screen.Number("open picker", left - 1) + " Left");
				screen.Send("tap " + screen.Number("item 2:", photos));
				// With Left taken, the second photo's picker lists the free Right first.
				int right = screen.WaitFor("open picker: Right | Left", left);
				screen.Send("pick " + screen.Number("open picker", right - 1) + " Right");
				screen.Send("tap " + screen.Number("item 2:", photos));
				// Tapping the second photo again unselects it, leaving one selected photo.
				int unselected = screen.WaitFor("Selected Photos: 1", right);
				screen.Send("tap " + screen.Number("item 2:", photos));
				// Tapping it once more offers the freed Right first again.
				screen.WaitFor("open picker: Right | Left", unselected);
			}
		}

		// Shop 1000, "Online prints", "Prints": the 10x15 product page.
		static int openTenByFifteen(ScreenSession screen)
		{
			int main = screen.OpenMainView();
			screen.Send("type 1 1000");
			screen.Send("row " + screen.Number("Online prints", main));
			int products = screen.WaitFor("==== ProductsView ====", main);
			screen.Send("row " + screen.Number("Classic photo prints", products));
			// Returns the index of the ProductDetailsView header, which callers pass as their
			// after argument.
			return screen.WaitFor("==== ProductDetailsView ====", products);
		}

		/// <summary>
		/// Returns the PhotosView header index once the second item and the basket button are
		/// printed, so later taps find a fully listed page.
		/// </summary>
		static int openFamilyPhotos(ScreenSession screen, int details)
		{
			screen.Send("tap " + screen.Number("button: Choose photos", details));
			int albums = screen.WaitFor("==== AlbumsView ====", details);
			screen.Send("row " + screen.Number("Family", albums));
			int photos = screen.WaitFor("==== PhotosView ====", albums);
			screen.WaitFor("button: Add to basket", screen.WaitFor("item 2:", photos));
			return photos;
		}

		internal static int freePort()
		{
			// Binding to port 0 lets the system choose an unused port, which is read back and then
			// released.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Starts the built KioskServer with its own new state folder and returns once its port
		/// accepts a TCP connection.
		/// </summary>
		internal static Process startKioskServer(int port)
		{
			var info = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			info.ArgumentList.Add(ScreenSession.Output("KioskServer"));
			info.ArgumentList.Add("--urls");
			info.ArgumentList.Add("http://127.0.0.1:" + port);
			info.Environment["KIOSK_STATE_DIR"] = Directory.CreateTempSubdirectory("kiosk-state").FullName;
			var process = Process.Start(info);
			// The empty handlers keep both redirected pipes drained, so the server never blocks on
			// a full output buffer.
			process.OutputDataReceived += (s, e) => { };
			process.ErrorDataReceived += (s, e) => { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			var until = DateTime.UtcNow.AddSeconds(60);
			// The port is polled every 200 ms for up to 60 s; on timeout the process tree is
			// killed and a TimeoutException is thrown.
			while (DateTime.UtcNow < until)
			{
				try
				{
					// The probe client is disposed at once; a successful connect means the server
					// is listening.
					using (new TcpClient("127.0.0.1", port))
						return process;
				}
				catch (SocketException)
				{
					Thread.Sleep(200);
				}
			}
			process.Kill(true);
			throw new TimeoutException("the kiosk stand-in did not start on port " + port);
		}
	}

	// The console screen in its own process, with its own files folder and settings: commands go to
	// its standard input, the printed pages are read from its output.
	sealed class ScreenSession : IDisposable
	{
		readonly Process process;
		/// <summary>
		/// Holds every output and error line in order of arrival; WaitFor and IndexOf return
		/// indexes into it, and it is also the object waiters lock and pulse.
		/// </summary>
		readonly List<string> lines = new List<string>();
		readonly string folder;

		public ScreenSession(string kioskServer)
		{
			// Each session gets its own temporary folder with files and photos subfolders, so
			// sessions share no app state.
			folder = Directory.CreateTempSubdirectory("app-screen").FullName;
			var info = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			info.ArgumentList.Add(Output("Screen"));
			info.Environment["KIOSK_SERVER"] = kioskServer;
			info.Environment["ANDROID_FILES_DIR"] = Directory.CreateDirectory(Path.Combine(folder, "files")).FullName;
			info.Environment["ANDROID_PHOTOS_DIR"] = Directory.CreateDirectory(Path.Combine(folder, "photos")).FullName;
			// From <root>/stubs/Screen/bin/<configuration>/net10.0, the four ".." steps lead to
			// <root>/stubs, so the source is <root>/stubs/photos.
			var photos = Path.Combine(Path.GetDirectoryName(Output("Screen")), "..", "..", "..", "..", "photos");
			foreach (var file in Directory.GetFiles(photos, "*", SearchOption.AllDirectories))
				File.Copy(file, Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "photos", Path.GetFileName(Path.GetDirectoryName(file)))).FullName, Path.GetFileName(file)));
			// The settings file sits in the session folder, so settings written in one session
			// never reach another.
			info.Environment["SETTINGS_FILE"] = Path.Combine(folder, "settings.json");
			process = Process.Start(info);
			process.EnableRaisingEvents = true;
			// The pulse on exit wakes WaitFor at once, so it fails right away instead of waiting
			// out its whole timeout.
			process.Exited += (s, e) => { lock (lines) Monitor.PulseAll(lines); };
			process.OutputDataReceived += (s, e) => add(e.Data);
			// Standard error lands in the same list, so its lines can match and also appear in
			// failure messages.
			process.ErrorDataReceived += (s, e) => add(e.Data);
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
		}

		/// <summary>The built output of a stubs/ project, in the configuration these tests were built in.</summary>
		public static string Output(string project)
		{
			// AppContext.BaseDirectory is …/bin/<configuration>/net10.0/, so the name of its
			// parent is the configuration, for example Debug.
			var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
			var root = new DirectoryInfo(AppContext.BaseDirectory);
			while (!File.Exists(Path.Combine(root.FullName, "MobilePhotoKiosk.sln")))
				root = root.Parent;
			// For example, Output("Screen") in Debug gives
			// <root>/stubs/Screen/bin/Debug/net10.0/Screen.dll.
			return Path.Combine(root.FullName, "stubs", project, "bin", configuration, "net10.0", project + ".dll");
		}

		void add(string line)
		{
			// A null line marks the end of a stream and is not stored.
			if (line == null)
				return;
			lock (lines)
			{
				lines.Add(line);
				Monitor.PulseAll(lines);
			}
		}

		public void Send(string command)
		{
			process.StandardInput.WriteLine(command);
			// Flushing hands the command to the child at once instead of leaving it in the
			// writer's buffer.
			process.StandardInput.Flush();
		}

		public string Line(int index)
		{
			lock (lines)
				return lines[index];
		}

		/// <summary>
		/// Does not wait: returns -1 when no line after `after` holds the text yet; after + 1 must
		/// not exceed the line count.
		/// </summary>
		public int IndexOf(string text, int after = -1)
		{
			lock (lines)
				return lines.FindIndex(after + 1, l => l.Contains(text));
		}

		/// <summary>The index of the first line after `after` that holds the text.</summary>
		public int WaitFor(string text, int after = -1, int seconds = 90)
		{
			var until = DateTime.UtcNow.AddSeconds(seconds);
			lock (lines)
			{
				while (true)
				{
					int index = lines.FindIndex(after + 1, l => l.Contains(text));
					if (index >= 0)
						return index;
					// Monitor.Wait releases the lock while it sleeps and returns on a pulse from
					// add or from the exit handler, or when the remaining time runs out.
					var left = until - DateTime.UtcNow;
					if (left <= TimeSpan.Zero || process.HasExited)
						throw new Xunit.Sdk.XunitException("'" + text + "' not shown; the screen printed:\n" + string.Join("\n", lines));
					Monitor.Wait(lines, left);
				}
			}
		}

		/// <summary>The number of the element on the first line after `after` that holds the text, or of the list row it stands in.</summary>
		public string Number(string text, int after = -1)
		{
			int index = WaitFor(text, after);
			lock (lines)
				while (!Regex.IsMatch(lines[index], @"^\s*\[\d+\]"))
					index--;
			return Regex.Match(Line(index), @"\[(\d+)\]").Groups[1].Value;
		}

		/// <summary>Welcome's "Tap to start" (skipping an optional update) up to the main view's scanner pane.</summary>
		public int OpenMainView()
		{
			int welcome = WaitFor("==== WelcomeView ====");
			WaitFor("Tap to start", welcome);
			// The poll lasts up to 60 s, checked every 200 ms, until the scanner prompt is
			// printed.
			Send("tap 4");
			var until = DateTime.UtcNow.AddSeconds(60);
			while (IndexOf("enter your Photo Lab code.", welcome) < 0 && DateTime.UtcNow < until)
			{
				int question = IndexOf("? Update Available", welcome);
				if (question >= 0)
				{
					// An update question is answered "no", and the search then starts after that
					// question so it is not answered twice.
					Send("answer no");
					welcome = question;
				}
				Thread.Sleep(200);
			}
			// Still waits with WaitFor's own timeout, which fails with the transcript if the
			// prompt never came.
			return WaitFor("enter your Photo Lab code.", welcome);
		}

		public void Dispose()
		{
			try
			{
				if (!process.HasExited)
				{
					// The screen gets 5 s to quit after "quit"; after that its process tree is
					// killed. Errors are ignored, as the process may exit between the check and
					// the write.
					Send("quit");
					if (!process.WaitForExit(5000))
						process.Kill(true);
				}
			}
			catch (Exception)
			{
			}
			process.Dispose();
			try
			{
				// Deleting the folder removes the session's files, photos and settings; a failure
				// is ignored.
				Directory.Delete(folder, true);
			}
			catch (Exception)
			{
			}
		}
	}
}
