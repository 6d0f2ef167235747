/*
 * Holds one ordered item, with its quantity, prices, product text and attached files; file count
 * and total size are kept beside the list so they appear as XML attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace MelnoLia.CosmosDb.Alvarix
{
	public class OrderItem
	{
		[XmlIgnore, JsonIgnore] public Guid TempId { get; set; }
		[XmlAttribute] public int Quantity { get; set; }
		[XmlAttribute] public decimal BasePrice { get; set; }
		[XmlAttribute] public decimal OptionsPrice { get; set; }
		[XmlAttribute] public decimal Price { get; set; }
		[XmlAttribute] public decimal Value { get; set; }
		[XmlAttribute] public string ProductText { get; set; }
		[XmlAttribute] public int FilesCount { get; set; }
		[XmlAttribute] public long FilesSize { get; set; }
		public List<OrderFile> Files { get; set; } = new List<OrderFile>();

		/// <summary>
		/// Recomputes both stats from Files, so an empty list gives 0 and 0; nothing refreshes them
		/// when Files changes, so call this after editing the list.
		/// </summary>
		public void UpdateStatsAndTotals()
		{
			FilesCount = Files.Count;
			FilesSize = Files.Sum(f => f.FileSize);
		}
	}
}
