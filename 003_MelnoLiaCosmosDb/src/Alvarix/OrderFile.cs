/*
 * Describes one file of an order item: its size and its source, storage and destination names, all
 * written as XML attributes. OutputType and TransferStatus start as Alvarix and None and are
 * written to JSON as enum names rather than numbers.
 */
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MelnoLia.CosmosDb.Alvarix
{
	public class OrderFile
	{
		[XmlAttribute] public long FileSize { get; set; }
		[XmlAttribute] public string DestFolder { get; set; }
		[XmlAttribute] public string DestFile { get; set; }
		[XmlAttribute] public string StorFile { get; set; }
		[XmlAttribute] public string OrgFile { get; set; }
		[XmlAttribute] public string OrgPath { get; set; }

		[XmlAttribute]
		[JsonConverter(typeof(StringEnumConverter))]
		public OutputType OutputType { get; set; } = OutputType.Alvarix;

		[XmlAttribute]
		[JsonConverter(typeof(StringEnumConverter))]
		public TransferStatus TransferStatus { get; set; } = TransferStatus.None;
	}
}
