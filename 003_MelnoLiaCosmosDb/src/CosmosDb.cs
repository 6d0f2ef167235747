/*
 * Wraps one DocumentClient for a database and performs the document, user and permission calls
 * behind CosmosCollection. Each document write fills a missing partition key from the document and
 * can add an ETag If-Match condition. It then sends the request and copies the id, ETag, self
 * link, timestamp and TTL from the response back onto the caller's document. Queries default to
 * cross-partition when no key is given and to MaxItemCount -1 when no page size is set. Every
 * synchronous method blocks on its async counterpart through Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Document = Microsoft.Azure.Documents.Document;

namespace MelnoLia.CosmosDb
{
    public class CosmosDb : IDisposable
    {
        public DocumentClient Client { get; }
        public CosmosConnectionSettings ConnectionSettings { get; set; }
        /// <summary>
        /// Read on every access, so replacing ConnectionSettings later changes the ids used in URIs
        /// but not the already-built Client.
        /// </summary>
        public string DatabaseId => ConnectionSettings.DatabaseId;

        public Uri DatabaseUri => UriFactory.CreateDatabaseUri(DatabaseId);

        /// <summary>
        /// Authenticates with the account key when one is set, otherwise with the token list. The
        /// settings object passed in is modified when it lacks a connection policy.
        /// </summary>
        public CosmosDb(CosmosConnectionSettings connectionSettings)
        {
            if (connectionSettings.ConnectionPolicy == null)
            {
                // The default policy retries throttled requests up to 9999 times, with a 30-second
                // limit on retry waiting.
                connectionSettings.ConnectionPolicy = new ConnectionPolicy
                {
                    RetryOptions = new RetryOptions
                    {
                        MaxRetryAttemptsOnThrottledRequests = 9999,
                        MaxRetryWaitTimeInSeconds = 30
                    }
                };
            }

            ConnectionSettings = connectionSettings;

            // Rejects settings that have neither credential; a null or empty AuthTokens list
            // counts as none.
            if (connectionSettings.AccountKey == null && (connectionSettings.AuthTokens?.Count ?? 0) == 0)
                throw new ArgumentException("Provide either AuthKey or AuthTokens for collections");

            // The account key wins when both are present, so AuthTokens is then ignored.
            if (connectionSettings.AccountKey != null)
            {
                Client = new DocumentClient(new Uri(connectionSettings.AccountEndpoint), connectionSettings.AccountKey,
                    connectionSettings.ConnectionPolicy, connectionSettings.DesiredConsistencyLevel);
            }
            else
            {
                // Keys are collection URIs; two tokens with the same CollectionUri make
                // ToDictionary throw.
                var tokens = connectionSettings.AuthTokens
                    .ToDictionary(k => k.CollectionUri, k => k.AuthToken);
                Client = new DocumentClient(new Uri(connectionSettings.AccountEndpoint), tokens,
                    connectionSettings.ConnectionPolicy, connectionSettings.DesiredConsistencyLevel);
            }
        }

        /// <summary>
        /// Builds a fixed permission id so repeated upserts for the same user, collection, key and
        /// mode hit one permission: ("u1", "Orders", null, All) gives "u1-Orders-*-rw", and ("u1",
        /// "Orders", 42, Read) gives "u1-Orders-42-r".
        /// </summary>
        internal static string FormatPermissionId(string userId, string collectionId, object partitionKeyValue = null,
            PermissionMode permissionMode = PermissionMode.All)
        {
            return userId + "-" + collectionId + "-" + (partitionKeyValue?.ToString() ?? "*") + "-" +
                   (permissionMode == PermissionMode.All ? "rw" : "r");
        }

        public async Task<ResourceResponse<Document>> CreateDocumentAsync(Uri collectionUri,
            ICosmosDocument document, RequestOptions requestOptions = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // A caller-supplied RequestOptions is modified in place and keeps the partition key
            // set here, so reusing one instance for documents in other partitions sends the first
            // key.
            if (requestOptions == null) requestOptions = new RequestOptions();
            if (requestOptions.PartitionKey == null)
                requestOptions.PartitionKey = new PartitionKey(document.PartitionKey);
            // The true argument turns off the client's automatic id generation; CosmosDocument
            // already assigns a Guid id when it is built.
            var ret = await Client.CreateDocumentAsync(collectionUri, document, requestOptions, true, cancellationToken)
                .ConfigureAwait(false);
            // Copies the server-assigned ETag, self link and timestamp onto the document so that
            // later Replace, Delete or concurrency checks can use them.
            CosmosDocument.UpdateDbProperties(document, ret.Resource);
            return ret;
        }

        public async Task<ResourceResponse<Document>> UpsertDocumentAsync(Uri collectionUri,
            ICosmosDocument document, RequestOptions requestOptions = null,
            CancellationToken cancellationToken = default(CancellationToken), bool concurrencyCheck = false)
        {
            if (requestOptions == null) requestOptions = new RequestOptions();
            // With concurrencyCheck, the write succeeds only if the stored ETag still equals the
            // ETag the document carries.
            if (concurrencyCheck)
                requestOptions.AccessCondition = new AccessCondition
                    {Condition = document.ETag, Type = AccessConditionType.IfMatch};
            if (requestOptions.PartitionKey == null)
                requestOptions.PartitionKey = new PartitionKey(document.PartitionKey);
            var ret = await Client.UpsertDocumentAsync(collectionUri, document, requestOptions, true, cancellationToken)
                .ConfigureAwait(false);
            CosmosDocument.UpdateDbProperties(document, ret.Resource);
            return ret;
        }

        public async Task<ResourceResponse<Document>> ReplaceDocumentAsync(ICosmosDocument document,
            RequestOptions requestOptions = null, CancellationToken cancellationToken = default(CancellationToken),
            bool concurrencyCheck = false)
        {
            if (requestOptions == null) requestOptions = new RequestOptions();
            if (concurrencyCheck)
                requestOptions.AccessCondition = new AccessCondition
                    {Condition = document.ETag, Type = AccessConditionType.IfMatch};
            if (requestOptions.PartitionKey == null)
                requestOptions.PartitionKey = new PartitionKey(document.PartitionKey);
            // Addresses the document by SelfLink, so the document must carry one from an earlier
            // response.
            var ret = await Client.ReplaceDocumentAsync(document.SelfLink, document, requestOptions, cancellationToken)
                .ConfigureAwait(false);
            CosmosDocument.UpdateDbProperties(document, ret.Resource);
            return ret;
        }

        public async Task<ResourceResponse<Document>> DeleteDocumentAsync(ICosmosDocument document,
            RequestOptions requestOptions = null, CancellationToken cancellationToken = default(CancellationToken),
            bool concurrencyCheck = false)
        {
            if (requestOptions == null) requestOptions = new RequestOptions();
            if (concurrencyCheck)
                requestOptions.AccessCondition = new AccessCondition
                    {Condition = document.ETag, Type = AccessConditionType.IfMatch};
            if (requestOptions.PartitionKey == null)
                requestOptions.PartitionKey = new PartitionKey(document.PartitionKey);
            // The response resource is copied back as for the other writes; when it is null, the
            // id, ETag and self link are cleared.
            var ret = await Client.DeleteDocumentAsync(document.SelfLink, requestOptions, cancellationToken)
                .ConfigureAwait(false);
            CosmosDocument.UpdateDbProperties(document, ret.Resource);
            return ret;
        }

        /// <summary>
        /// Creates or replaces the user with this id in the database, and the response converts
        /// implicitly to the User resource.
        /// </summary>
        public async Task<User> UpsertUserAsync(string userId)
        {
            var user = new User {Id = userId};
            return await Client.UpsertUserAsync(DatabaseUri, user).ConfigureAwait(false);
        }

        /// <summary>
        /// Grants the user access to a whole collection or, with a partition key, to one partition
        /// of it; the id suffix is "rw" for All and "r" otherwise.
        /// </summary>
        public async Task<Permission> UpsertPermissionAsync(string userId, string collectionId,
            object partitionKeyValue = null,
            PermissionMode permissionMode = PermissionMode.All)
        {
            var permission = new Permission
            {
                PermissionMode = permissionMode,
                ResourceId = collectionId,
                ResourceLink = UriFactory.CreateDocumentCollectionUri(DatabaseId, collectionId).ToString(),
                ResourcePartitionKey = partitionKeyValue != null ? new PartitionKey(partitionKeyValue) : null,
                Id = FormatPermissionId(userId, collectionId, partitionKeyValue, permissionMode)
            };

            return (await Client.UpsertPermissionAsync(UriFactory.CreateUserUri(DatabaseId, userId), permission)
                .ConfigureAwait(false)).Resource;
        }

        /// <summary>
        /// Reads the user's permission feed and materialises it into a list.
        /// </summary>
        public async Task<List<Permission>> ReadUserPermissionsAsync(string userId)
        {
            return (await Client.ReadPermissionFeedAsync(UriFactory.CreateUserUri(DatabaseId, userId))
                .ConfigureAwait(false)).ToList();
        }

        public ResourceResponse<Document> CreateDocument(Uri collectionUri,
            ICosmosDocument document, RequestOptions requestOptions = null)
        {
            return CreateDocumentAsync(collectionUri, document, requestOptions).Result;
        }

        public ResourceResponse<Document> UpsertDocument(Uri collectionUri,
            ICosmosDocument document, RequestOptions requestOptions = null, bool concurrencyCheck = false)
        {
            return UpsertDocumentAsync(collectionUri, document, requestOptions,
                default(CancellationToken), concurrencyCheck).Result;
        }

        public ResourceResponse<Document> ReplaceDocument(ICosmosDocument document,
            RequestOptions requestOptions = null,
            bool concurrencyCheck = false)
        {
            return ReplaceDocumentAsync(document, requestOptions, default(CancellationToken), concurrencyCheck).Result;
        }

        public ResourceResponse<Document> DeleteDocument(ICosmosDocument document,
            RequestOptions requestOptions = null)
        {
            return DeleteDocumentAsync(document, requestOptions, default(CancellationToken)).Result;
        }

        /// <summary>
        /// Cross-partition querying is turned on only when FeedOptions is null. A caller's own
        /// options keep their EnableCrossPartitionQuery setting but still receive the partition key
        /// and page size set below.
        /// </summary>
        public IQueryable<T> QueryDocuments<T>(Uri collectionUri, string sqlExpression, FeedOptions feedOptions = null,
            object partitionKeyValue = null)
        {
            if (feedOptions == null)
                feedOptions = new FeedOptions {EnableCrossPartitionQuery = partitionKeyValue == null};
            if (partitionKeyValue != null)
                feedOptions.PartitionKey = new PartitionKey(partitionKeyValue);
            // MaxItemCount -1 asks for dynamic page sizing instead of a fixed count.
            if (!feedOptions.MaxItemCount.HasValue)
                feedOptions.MaxItemCount = -1;
            return Client.CreateDocumentQuery<T>(collectionUri, sqlExpression, feedOptions);
        }

        /// <summary>
        /// Uses the same defaults as the string overload.
        /// </summary>
        public IQueryable<T> QueryDocuments<T>(Uri collectionUri, SqlQuerySpec querySpec, FeedOptions feedOptions = null,
            object partitionKeyValue = null)
        {
            if (feedOptions == null)
                feedOptions = new FeedOptions {EnableCrossPartitionQuery = partitionKeyValue == null};
            if (partitionKeyValue != null)
                feedOptions.PartitionKey = new PartitionKey(partitionKeyValue);
            if (!feedOptions.MaxItemCount.HasValue)
                feedOptions.MaxItemCount = -1;
            return Client.CreateDocumentQuery<T>(collectionUri, querySpec, feedOptions);
        }

        /// <summary>
        /// Returns a LINQ source with no SQL, and the filters the caller applies are translated
        /// into the query.
        /// </summary>
        public IQueryable<T> QueryDocuments<T>(Uri collectionUri, FeedOptions feedOptions = null,
            object partitionKeyValue = null)
        {
            if (feedOptions == null)
                feedOptions = new FeedOptions {EnableCrossPartitionQuery = partitionKeyValue == null};
            if (partitionKeyValue != null)
                feedOptions.PartitionKey = new PartitionKey(partitionKeyValue);
            if (!feedOptions.MaxItemCount.HasValue)
                feedOptions.MaxItemCount = -1;
            return Client.CreateDocumentQuery<T>(collectionUri, feedOptions);
        }

        public User UpsertUser(string userId)
        {
            return UpsertUserAsync(userId).Result;
        }

        public Permission UpsertPermission(string userId, string collectionId, object partitionKeyValue = null,
            PermissionMode permissionMode = PermissionMode.All)
        {
            return UpsertPermissionAsync(userId, collectionId, partitionKeyValue, permissionMode).Result;
        }

        public List<Permission> ReadUserPermissions(string userId)
        {
            return ReadUserPermissionsAsync(userId).Result;
        }

        public void Dispose()
        {
            Client?.Dispose();
        }
    }
}
