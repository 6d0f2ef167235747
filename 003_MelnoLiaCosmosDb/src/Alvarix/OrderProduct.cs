/*
 * Groups the order items of one product and rolls their totals up into it. UpdateStatsAndTotals
 * first refreshes each item's file stats, then sums value, files and quantity over the items and
 * derives the unit price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MelnoLia.CosmosDb.Alvarix
{
	public class OrderProduct
	{
		[XmlAttribute] public Guid ProductId { get; set; }
		[XmlAttribute] public string OptionCodes { get; set; }
		[XmlAttribute] public string ProductName { get; set; }
		[XmlAttribute] public string OptionNames { get; set; }

		/// <summary>
		/// Left out of XML entirely and omitted from JSON while null.
		/// </summary>
		[XmlIgnore]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DestFolder { get; set; }

		[XmlAttribute] public int Quantity { get; set; }
		[XmlAttribute] public decimal Price { get; set; }
		[XmlAttribute] public decimal Value { get; set; }
		[XmlAttribute] public int FilesCount { get; set; }
		[XmlAttribute] public long FilesSize { get; set; }
		[XmlAttribute] public int ItemsCount { get; set; }

		[XmlAttribute]
		[JsonConverter(typeof(StringEnumConverter))]
		public OutputType OutputType { get; set; } = OutputType.Alvarix;

		public List<OrderItem> Items { get; set; } = new List<OrderItem>();

		public void UpdateStatsAndTotals()
		{
			Items.ForEach(i => { i.UpdateStatsAndTotals(); });

			// Item values are summed first and only the total is rounded to two places.
			Value = Math.Round(Items.Sum(i => i.Value), 2);
			FilesCount = Items.Sum(i => i.FilesCount);
			FilesSize = Items.Sum(i => i.FilesSize);
			Quantity = Items.Sum(i => i.Quantity);

			// Average unit price: Value 10.00 over Quantity 3 gives 3.33; the items' total
			// Quantity must be nonzero for this division.
			Price = Math.Round(Value / Quantity, 2);
			ItemsCount = Items.Count;
		}
	}
}
