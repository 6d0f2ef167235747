/*
 * Opens one Cosmos database from the connection settings and builds a typed collection wrapper for
 * each collection whose id is set, leaving the others null. It also issues per-shop client
 * credentials. EnsureClientPermissionsAsync makes sure a user exists for the shop and has a
 * permission on each configured orders, logs and parcel-points collection.
 * GetClientAuthTokensAsync turns those permissions into tokens, and
 * GetClientConnectionSettingsAsync attaches the tokens to a copy of the settings. The synchronous
 * methods block on their async counterparts, and Dispose releases the shared database.
 */
using Newtonsoft.Json;
using MelnoLia.CosmosDb.Helpers;
using System;
using System.Linq;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixCosmosDb : IDisposable
    {
        public CosmosDb Database { get; }
        public AlvarixCosmosConnectionSettings ConnectionSettings { get; private set; }

        // Collections.
        public AlvarixShopKeyCosmosCollection<AlvarixOrder> Orders { get; private set; }
        public AlvarixShopKeyCosmosCollection<AlvarixLog> Logs { get; private set; }
        public AlvarixShopKeyCosmosCollection<AlvarixOrderProgressLog> OrderProgressLogs { get; private set; }
        public CosmosCollection<AlvarixEmail> Emails { get; private set; }
        /// <summary>
        /// Typed as the base collection but assigned a shop-key collection in the constructor, so
        /// shop-number queries need a cast.
        /// </summary>
        public CosmosCollection<AlvarixEmail> ObsolateEmails { get; private set; }
        public AlvarixParcelPointsCosmosCollection ParcelPoints { get; set; }

        public AlvarixCosmosDb(AlvarixCosmosConnectionSettings connectionSettings)
        {
            this.ConnectionSettings = connectionSettings;
            this.Database = new CosmosDb(connectionSettings);

            if (!string.IsNullOrEmpty(ConnectionSettings.OrdersCollectionId))
            {
                this.Orders = new AlvarixShopKeyCosmosCollection<AlvarixOrder>(this.Database, this.ConnectionSettings.OrdersCollectionId);
            }

            if (!string.IsNullOrEmpty(ConnectionSettings.LogsCollectionId))
            {
                this.Logs = new AlvarixShopKeyCosmosCollection<AlvarixLog>(this.Database, this.ConnectionSettings.LogsCollectionId);
                // Progress logs live in the same collection as Logs, so they share its id and,
                // later, its permission.
                this.OrderProgressLogs = new AlvarixShopKeyCosmosCollection<AlvarixOrderProgressLog>(this.Database, this.ConnectionSettings.LogsCollectionId);
            }

            if (!string.IsNullOrEmpty(ConnectionSettings.EmailsCollectionId))
            {
                // Constructed as a shop-key collection even though the property type is the base
                // collection.
                this.Emails = new AlvarixShopKeyCosmosCollection<AlvarixEmail>(this.Database, this.ConnectionSettings.EmailsCollectionId);
            }

            if (!string.IsNullOrEmpty(ConnectionSettings.ObsolateEmailsCollectionId))
            {
                this.ObsolateEmails = new AlvarixShopKeyCosmosCollection<AlvarixEmail>(this.Database, this.ConnectionSettings.ObsolateEmailsCollectionId);
            }

            if (!string.IsNullOrEmpty(ConnectionSettings.ParcelPointsCollectionId))
            {
                this.ParcelPoints = new AlvarixParcelPointsCosmosCollection(this.Database, this.ConnectionSettings.ParcelPointsCollectionId);
            }
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.List<Microsoft.Azure.Documents.Permission>> EnsureClientPermissionsAsync(string shopNumber)
        {
            // For example, shop "123" maps to the user id "Client123".
            var userId = "Client" + shopNumber;

            // The user is upserted before its permissions are read, so the read below has a user
            // to work on.
            await Database.UpsertUserAsync(userId).ConfigureAwait(false);
            var permissions = await Database.ReadUserPermissionsAsync(userId).ConfigureAwait(false);

            // Compares only by formatted permission id against the list read above, so an existing
            // permission with that id is kept as is. New permissions are appended to the same
            // list, so the result holds both old and new.
            async System.Threading.Tasks.Task EnsurePermission(string collectionId, string partitionKeyValue, Microsoft.Azure.Documents.PermissionMode permissionMode)
            {
                var permId = CosmosDb.FormatPermissionId(userId, collectionId, partitionKeyValue, permissionMode);
                if (!permissions.Any(p => p.Id == permId))
                {
                    var permission = await Database.UpsertPermissionAsync(userId, collectionId, partitionKeyValue, permissionMode).ConfigureAwait(false);
                    permissions.Add(permission);
                }
            }

            if (Orders != null)
            {
                await EnsurePermission(Orders.CollectionId, shopNumber, Microsoft.Azure.Documents.PermissionMode.All).ConfigureAwait(false);
            }

            if (Logs != null)
            {
                await EnsurePermission(Logs.CollectionId, shopNumber, Microsoft.Azure.Documents.PermissionMode.All).ConfigureAwait(false);
            }

            if (ParcelPoints != null)
            {
                // Parcel points get read-only access with no partition key value, unlike the
                // shop-partitioned full access above. Emails and ObsolateEmails get no permission
                // here.
                await EnsurePermission(ParcelPoints.CollectionId, null, Microsoft.Azure.Documents.PermissionMode.Read).ConfigureAwait(false);
            }

            // The list also holds any other permissions the user already had, beyond the three
            // ensured here.
            return permissions;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.List<CosmosAuthToken>> GetClientAuthTokensAsync(string shopNumber)
        {
            var permissions = await EnsureClientPermissionsAsync(shopNumber).ConfigureAwait(false);

            return permissions.Select(p => new CosmosAuthToken(p.ResourceLink, p.Token)).ToList();
        }

        public async System.Threading.Tasks.Task<AlvarixCosmosConnectionSettings> GetClientConnectionSettingsAsync(string shopNumber)
        {
            // The JSON deep copy keeps the shared settings unchanged when tokens are attached.
            // Properties holding default values are left out of the copy.
            var clientSettings = this.ConnectionSettings.DeepCopyWithJsonSerialization(DefaultValueHandling.Ignore);

            clientSettings.AuthTokens = await GetClientAuthTokensAsync(shopNumber).ConfigureAwait(false);

            return clientSettings;
        }

        public System.Collections.Generic.List<Microsoft.Azure.Documents.Permission> EnsureClientPermissions(string shopNumber)
        {
            // Blocks the caller on the task, so failures surface wrapped in an AggregateException.
            return this.EnsureClientPermissionsAsync(shopNumber).Result;
        }

        public System.Collections.Generic.List<CosmosAuthToken> GetClientAuthTokens(string shopNumber)
        {
            return this.GetClientAuthTokensAsync(shopNumber).Result;
        }

        public AlvarixCosmosConnectionSettings GetClientConnectionSettings(string shopNumber)
        {
            return this.GetClientConnectionSettingsAsync(shopNumber).Result;
        }

        public void Dispose()
        {
            this.Database?.Dispose();
        }
    }
}
