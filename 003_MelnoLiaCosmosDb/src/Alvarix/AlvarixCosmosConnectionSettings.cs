/*
 * Extends the base connection settings with collection ids for orders, emails, logs and parcel
 * points, each defaulting to a fixed name that callers may override.
 */
using Microsoft.Azure.Documents.Client;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixCosmosConnectionSettings : CosmosConnectionSettings
    {
        public string OrdersCollectionId { get; set; } = "AlvarixOrders";
        public string EmailsCollectionId { get; set; } = "AlvarixEmails";
        public string ObsolateEmailsCollectionId { get; set; } = "Emails";
        public string LogsCollectionId { get; set; } = "AlvarixLogs";
        public string ParcelPointsCollectionId { get; set; } = "AlvarixParcelPoints";
    }
}
