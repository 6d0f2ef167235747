using System;
using System.Xml.Serialization;

namespace MelnoLia.CosmosDb.Alvarix
{
	// https://www.w3.org/TR/xmlschema-2/#dateTime
	// A value of -0001-11-30T00:00:00Z represents Monday, November 30, 2 BC
	// A value of 0000-03-01T00:00:00Z represents Saturday, March 1, 1 BC.
	// A value of 1970-01-01T00:00:00Z represents Thursday, January 1, 1970
	public class XmlDateTimeOffset
	{
		public XmlDateTimeOffset() { }
		public XmlDateTimeOffset(DateTimeOffset dto) { Value = dto; }
		public XmlDateTimeOffset(DateTime dateTime) { Value = dateTime; }

		[XmlIgnore]
		public DateTimeOffset Value { get; set; }

		/// <summary>
		/// dateTime stringized to ISO8601
		/// to put in xml file
		/// </summary>
		[XmlText]
		public string ValueAsString
		{
			get { return Value.ToString("o"); }
			set { Value = DateTimeOffset.Parse(value); }
		}
	}

	// serializes to readable local date/time
	public class XmlLocalDateTime
	{
		public XmlLocalDateTime() { }
		public XmlLocalDateTime(DateTimeOffset dto) { Value = dto; }
		public XmlLocalDateTime(DateTime dateTime) { Value = dateTime; }

		[XmlIgnore]
		public DateTimeOffset Value { get; set; }

		public string ShortDate
		{
			get { return Value.LocalDateTime.ToShortDateString(); }
			set { /* do nothing */ }
		}

		public string ShortTime
		{
			get { return Value.LocalDateTime.ToShortTimeString(); }
			set { /* do nothing */ }
		}

		public string LongDate
		{
			get { return Value.LocalDateTime.ToLongDateString(); }
			set { /* do nothing */ }
		}

		public string LongTime
		{
			get { return Value.LocalDateTime.ToLongTimeString(); }
			set { /* do nothing */ }
		}
	}
}
