/*
 * Converts objects to and from JSON, encrypted JSON, XML and HTML, in memory or through files. The
 * file methods wrap the string ones: LoadFromJson and SaveToJson read or write text around
 * FromJson and ToJson, and SaveToHtml writes what ToHtml returns. ToHtml serializes with ToXml and
 * runs the result through the string overload of XsltTransformation. The encrypted JSON methods
 * pass the JSON text through CryptoString, so reading back needs the password used when writing.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Newtonsoft.Json;

namespace MelnoLia.CosmosDb.Helpers
{
	/// <summary>
	/// provides convenience methods for serialized data transfer
	/// between different systems, files and platforms
	/// </summary>
	public static class UniversalSerializers
	{
		public static T FromJson<T>(string json, JsonSerializerSettings settings = null)
		{
			T result = JsonConvert.DeserializeObject<T>(json, settings);

			return result;
		}

		public static string ToJson<T>(T obj, Newtonsoft.Json.Formatting formatting = Newtonsoft.Json.Formatting.Indented, JsonSerializerSettings settings = null)
		{
			var result = JsonConvert.SerializeObject(obj, formatting, settings);

			return result;
		}

		/// <summary>
		/// Reads the whole file into one string before parsing.
		/// </summary>
		public static T LoadFromJson<T>(string inputFileName, JsonSerializerSettings settings = null)
		{
			string data = File.ReadAllText(inputFileName);
			return FromJson<T>(data, settings);
		}

		public static void SaveToJson<T>(T obj, string outputFileName, Newtonsoft.Json.Formatting formatting = Newtonsoft.Json.Formatting.Indented, JsonSerializerSettings settings = null)
		{
			string data = ToJson(obj, formatting, settings);
			// Encoding.UTF8 writes a byte order mark, and any existing file is replaced.
			File.WriteAllText(outputFileName, data, Encoding.UTF8);
		}

		/// <summary>
		/// The returned bytes are the raw cipher output, not base64 text.
		/// </summary>
		public static byte[] ToBinaryEncryptedJson<T>(T obj, string password, Newtonsoft.Json.Formatting formatting = Newtonsoft.Json.Formatting.Indented, JsonSerializerSettings settings = null)
		{
			var json = JsonConvert.SerializeObject(obj, formatting, settings);
			var buffer = CryptoString.Encrypt(json, password);
			return buffer;
		}

		/// <summary>
		/// Expects bytes from ToBinaryEncryptedJson made with the same password.
		/// </summary>
		public static T FromBinaryEncryptedJson<T>(byte[] binaryEncryptedJson, string password, JsonSerializerSettings settings = null)
		{
			var json = CryptoString.Decrypt(binaryEncryptedJson, password);
			var obj = JsonConvert.DeserializeObject<T>(json, settings);
			return obj;
		}

		/// <summary>
		/// Copies by serializing to indented JSON and reading it back. With the default Ignore,
		/// members equal to their type default are not written, so the copy keeps what its
		/// constructor sets: a bool set to false whose initializer sets true comes back true.
		/// </summary>
		public static T DeepCopyWithJsonSerialization<T>(this T obj, DefaultValueHandling defaultValueHandling = DefaultValueHandling.Ignore)
		{
			var settings = new JsonSerializerSettings
			{
				DefaultValueHandling = defaultValueHandling,
			};
			return FromJson<T>(ToJson(obj, Newtonsoft.Json.Formatting.Indented, settings), settings);
		}

		/// <summary>
		/// Same round trip, but reads into T, so it can copy between types; JSON properties are
		/// matched by name and names with no matching member in T are dropped.
		/// </summary>
		public static T DeepCopyAndCastingWithJsonSerialization<T>(object obj, DefaultValueHandling defaultValueHandling = DefaultValueHandling.Ignore)
		{
			var settings = new JsonSerializerSettings
			{
				DefaultValueHandling = defaultValueHandling,
			};
			return FromJson<T>(ToJson(obj, Newtonsoft.Json.Formatting.Indented, settings), settings);
		}

		// System.Xml.Formatting is different type from Newtonsoft.Json.Formatting
		public static string ToXml<T>(T obj, System.Xml.Formatting formatting = System.Xml.Formatting.Indented, XmlWriterSettings settings = null, string xsltStylesheet = null)
		{
			// The XML is built in a StringBuilder, so the writer declares UTF-16 encoding.
			var sb = new StringBuilder();

			if (settings == null)
			{
				settings = new XmlWriterSettings();
			}

			// This overwrites Indent on the caller's own settings object, whatever it held.
			settings.Indent = formatting == System.Xml.Formatting.Indented;

			using (var xw = XmlWriter.Create(sb, settings))
			{
				// Uses the runtime type, so a derived object is written with its own members.
				var ser = new XmlSerializer(obj.GetType());
				if (xsltStylesheet != null)
				{
					// Written before Serialize so the stylesheet instruction comes before the root
					// element.
					xw.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + xsltStylesheet + "\"");
				}
				ser.Serialize(xw, obj);
			}

			return sb.ToString();
		}

		// System.Xml.Formatting is different type from Newtonsoft.Json.Formatting
		public static void SaveToXml<T>(T obj, string outputFileName, System.Xml.Formatting formatting = System.Xml.Formatting.Indented, XmlWriterSettings settings = null, string xsltStylesheet = null)
		{
			// Same steps as ToXml, but the writer targets the file directly and replaces any
			// existing one.
			if (settings == null)
			{
				settings = new XmlWriterSettings();
			}

			settings.Indent = formatting == System.Xml.Formatting.Indented;

			using (var xw = XmlWriter.Create(outputFileName, settings))
			{
				var ser = new XmlSerializer(obj.GetType());
				if (xsltStylesheet != null)
				{
					xw.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + xsltStylesheet + "\"");
				}
				ser.Serialize(xw, obj);
			}
		}

		public static void XsltTransformation(string xsltFile, string xmlFile, string outputHtmlFile)
		{
			//Create the XslCompiledTransform and load the stylesheet.
			XslCompiledTransform xslt = new XslCompiledTransform();
			// Loads the stylesheet from one path and writes the transformed xmlFile to
			// outputHtmlFile.
			xslt.Load(xsltFile);

			//Transform the file.
			xslt.Transform(xmlFile, outputHtmlFile);
		}

		public static string XsltTransformation(string xmlContent, string xsltContent)
		{
			var result = new StringBuilder();

			// Create the XslCompiledTransform and load the stylesheet.
			var xslt = new XslCompiledTransform();
			using (var xsltReader = XmlReader.Create(new StringReader(xsltContent)))
			{
				xslt.Load(xsltReader);
			}

			// load the xml from string and transform it to output
			using (var xmlReader = XmlReader.Create(new StringReader(xmlContent)))
			using (var xmlWriter = XmlWriter.Create(result))
			{
				// The writer is not created from xslt.OutputSettings, so xsl:output options such
				// as an html method are not applied here.
				xslt.Transform(xmlReader, xmlWriter);
			}

			return result.ToString();
		}

		public static string ToHtml<T>(T obj, string xsltContent)
		{
			// Uses ToXml's defaults: indented, with no stylesheet instruction.
			var xmlContent = ToXml(obj);
			return XsltTransformation(xmlContent, xsltContent);
		}

		public static void SaveToHtml<T>(T obj, string xsltContent, string outputHtmlFile)
		{
			string html = ToHtml(obj, xsltContent);
			// Written as UTF-8 with a byte order mark, replacing any existing file.
			File.WriteAllText(outputHtmlFile, html, Encoding.UTF8);
		}
	}
}
