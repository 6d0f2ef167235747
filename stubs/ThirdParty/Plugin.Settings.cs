// Stands in for Plugin.Settings (CrossSettings): the app's key/value settings, kept in a JSON file so they
// survive a restart. The file is SETTINGS_FILE, else settings.json in ANDROID_FILES_DIR or the user's home;
// a fileName argument names a sibling file. Every call reads the file again, so several instances share it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading;

namespace Plugin.Settings
{
	public static class CrossSettings
	{
		public static SettingsImplementation Current { get; } = new SettingsImplementation();
	}

	public class SettingsImplementation
	{
		static readonly object locker = new object();

		public string GetValueOrDefault(string key, string defaultValue, string fileName = null) => Get(key, fileName) ?? defaultValue;

		public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) =>
			bool.TryParse(Get(key, fileName), out var value) ? value : defaultValue;

		public int GetValueOrDefault(string key, int defaultValue, string fileName = null) =>
			int.TryParse(Get(key, fileName), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

		public decimal GetValueOrDefault(string key, decimal defaultValue, string fileName = null) =>
			decimal.TryParse(Get(key, fileName), NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

		public double GetValueOrDefault(string key, double defaultValue, string fileName = null) =>
			double.TryParse(Get(key, fileName), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

		public bool AddOrUpdateValue(string key, string value, string fileName = null) => Set(key, value, fileName);
		public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Set(key, value.ToString(), fileName);
		public bool AddOrUpdateValue(string key, int value, string fileName = null) => Set(key, value.ToString(CultureInfo.InvariantCulture), fileName);
		public bool AddOrUpdateValue(string key, decimal value, string fileName = null) => Set(key, value.ToString(CultureInfo.InvariantCulture), fileName);
		public bool AddOrUpdateValue(string key, double value, string fileName = null) => Set(key, value.ToString("R", CultureInfo.InvariantCulture), fileName);

		static string PathOf(string fileName)
		{
			var path = Environment.GetEnvironmentVariable("SETTINGS_FILE");
			if (string.IsNullOrEmpty(path))
			{
				var dir = Environment.GetEnvironmentVariable("ANDROID_FILES_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				path = Path.Combine(dir, "settings.json");
			}
			return fileName == null ? path : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), fileName + ".json");
		}

		static string Get(string key, string fileName)
		{
			lock (locker)
				using (var stream = Open(PathOf(fileName), FileMode.Open, FileAccess.Read, FileShare.Read))
					return stream != null && Read(stream).TryGetValue(key, out var value) ? value : null;
		}

		// A null value removes the key, as on Android, so the next read gives the default again.
		static bool Set(string key, string value, string fileName)
		{
			lock (locker)
			{
				var path = PathOf(fileName);
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
				using (var stream = Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
				{
					var values = Read(stream);
					if (value == null)
						values.Remove(key);
					else
						values[key] = value;
					stream.SetLength(0);
					JsonSerializer.Serialize(stream, values, new JsonSerializerOptions { WriteIndented = true });
				}
				return true;
			}
		}

		static Dictionary<string, string> Read(Stream stream)
		{
			if (stream.Length == 0)
				return new Dictionary<string, string>();
			return JsonSerializer.Deserialize<Dictionary<string, string>>(stream) ?? new Dictionary<string, string>();
		}

		// Another process may hold the file for a moment while it writes; a missing file reads as empty (null).
		static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
		{
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					return new FileStream(path, mode, access, share);
				}
				catch (FileNotFoundException)
				{
					return null;
				}
				catch (DirectoryNotFoundException) when (mode == FileMode.Open)
				{
					return null;
				}
				catch (IOException) when (attempt < 50)
				{
					Thread.Sleep(20);
				}
			}
		}
	}
}
