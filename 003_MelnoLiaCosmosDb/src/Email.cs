/*
 * Abstract email document that carries addresses, content, a send status, a sent date and an error
 * record; Type stores the class name passed by the derived constructor.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MelnoLia.CosmosDb
{
    public abstract class Email : CosmosDocument
    {
        /// <summary>
        /// Set when the object is built; deserialization then overwrites it with the stored value.
        /// </summary>
        public DateTimeOffset CreateDate { get; set; } = DateTimeOffset.Now;
        public string Type { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public EmailStatus Status { get; set; }
        public DateTimeOffset? SentDate { get; set; }
        public EmailErrors Errors { get; set; }
        public EmailAddress To { get; set; }
        public EmailAddress From { get; set; }
        public EmailAddress ReplyTo { get; set; }
        public string Subject { get; set; }
        public string Html { get; set; }
        public string Text { get; set; }

        protected Email(Type type)
        {
            Type = type.Name;
        }

        /// <summary>
        /// Because Email is abstract, this runs only from a derived class calling base(), which
        /// stores "Email" as Type instead of the derived name.
        /// </summary>
        public Email() : this(typeof(Email))
        {
        }
    }

    public class EmailAddress
    {
        public string Address { get; set; }
        public string DisplayName { get; set; }

        public EmailAddress()
        {
        }

        public EmailAddress(string address)
        {
            Address = address;
            DisplayName = null;
        }

        public EmailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName;
        }
    }

    /// <summary>
    /// Holds an attempt count, the last attempt time and the last error text; Email.Errors has no
    /// initializer and starts null.
    /// </summary>
    public class EmailErrors
    {
        public int Count { get; set; }
        public DateTimeOffset LastAttempt { get; set; }
        public string LastError { get; set; }
    }
}
