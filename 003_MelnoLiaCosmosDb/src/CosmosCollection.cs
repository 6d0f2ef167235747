/*
 * Typed handle to one collection that fixes the collection URI once and forwards each create,
 * upsert, replace, delete and query call to the shared CosmosDb. CosmosDb fills in partition keys
 * and copies server properties back into the document. Create and upsert address the collection
 * URI, while replace and delete use the document's own SelfLink, so those need a document already
 * returned by an earlier write or read. The synchronous members block on the matching async calls.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Document = Microsoft.Azure.Documents.Document;

namespace MelnoLia.CosmosDb
{
    public class CosmosCollection<T> where T : ICosmosDocument
    {
        public Uri CollectionUri { get; }
        public string CollectionId { get; }
        public CosmosDb Database { get; }

        public CosmosCollection(CosmosDb database, string collectionId = null)
        {
            Database = database;

            // Without an explicit id, the type name gets an "s" appended unless it already ends
            // with one: AlvarixLog gives "AlvarixLogs", while a type named Address stays
            // "Address"; the check is case-sensitive.
            if (collectionId == null)
            {
                collectionId = typeof(T).Name;
                if (!collectionId.EndsWith("s"))
                    collectionId += "s";
            }

            CollectionId = collectionId;
            CollectionUri = UriFactory.CreateDocumentCollectionUri(database.DatabaseId, collectionId);
        }

        public Task<ResourceResponse<Document>> CreateAsync(T document,
            RequestOptions requestOptions = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Database.CreateDocumentAsync(CollectionUri, document, requestOptions, cancellationToken);
        }

        public Task<ResourceResponse<Document>> UpsertAsync(T document,
            RequestOptions requestOptions = null, CancellationToken cancellationToken = default(CancellationToken),
            bool concurrencyCheck = false)
        {
            return Database.UpsertDocumentAsync(CollectionUri, document, requestOptions, cancellationToken,
                concurrencyCheck);
        }

        public Task<ResourceResponse<Document>> ReplaceAsync(T document,
            RequestOptions requestOptions = null, CancellationToken cancellationToken = default(CancellationToken),
            bool concurrencyCheck = false)
        {
            // No collection URI is passed; the database targets document.SelfLink, which a
            // CosmosDocument only gets from a server response.
            return Database.ReplaceDocumentAsync(document, requestOptions, cancellationToken, concurrencyCheck);
        }

        public Task<ResourceResponse<Document>> DeleteAsync(T document,
            RequestOptions requestOptions = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Database.DeleteDocumentAsync(document, requestOptions, cancellationToken);
        }

        public ResourceResponse<Document> Create(T document,
            RequestOptions requestOptions = null)
        {
            return Database.CreateDocument(CollectionUri, document, requestOptions);
        }

        public ResourceResponse<Document> Upsert(T document,
            RequestOptions requestOptions = null, bool concurrencyCheck = false)
        {
            return Database.UpsertDocument(CollectionUri, document, requestOptions, concurrencyCheck);
        }

        public ResourceResponse<Document> Replace(T document,
            RequestOptions requestOptions = null, bool concurrencyCheck = false)
        {
            return Database.ReplaceDocument(document, requestOptions, concurrencyCheck);
        }

        public ResourceResponse<Document> Delete(T document,
            RequestOptions requestOptions = null)
        {
            return Database.DeleteDocument(document, requestOptions);
        }

        /// <summary>
        /// Passing a partition key limits the query to that partition; without one, and with no
        /// FeedOptions given, the query runs across partitions.
        /// </summary>
        public IQueryable<T> Query(FeedOptions feedOptions = null, object partitionKeyValue = null)
        {
            return Database.QueryDocuments<T>(CollectionUri, feedOptions, partitionKeyValue);
        }

        /// <summary>
        /// The SQL text is passed through as given, and results are mapped to T.
        /// </summary>
        public IQueryable<T> CustomQuery(string sqlExpression, FeedOptions feedOptions = null,
            object partitionKeyValue = null)
        {
            return Database.QueryDocuments<T>(CollectionUri, sqlExpression, feedOptions, partitionKeyValue);
        }

        /// <summary>
        /// Same as the string overload, but takes a query spec whose parameters travel separately
        /// from the SQL text.
        /// </summary>
        public IQueryable<T> CustomQuery(SqlQuerySpec querySpec, FeedOptions feedOptions = null,
            object partitionKeyValue = null)
        {
            return Database.QueryDocuments<T>(CollectionUri, querySpec, feedOptions, partitionKeyValue);
        }
    }
}
