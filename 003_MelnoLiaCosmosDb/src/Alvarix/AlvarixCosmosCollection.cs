/*
 * Wraps a generic Cosmos collection so each query method takes a shop number first and forwards
 * it, with the optional feed options, as the last argument of the matching base-class query.
 */
using System.Linq;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixCosmosCollection<T> : CosmosCollection<T> where T : CosmosDocument
    {
        /// <summary>
        /// collectionId defaults to null and is handed unchanged to the base constructor.
        /// </summary>
        public AlvarixCosmosCollection(CosmosDb database, string collectionId = null) : base(database, collectionId)
        { }

        public IQueryable<T> Query(string shopNumber, Microsoft.Azure.Documents.Client.FeedOptions feedOptions = null)
        {
            return base.Query(feedOptions, shopNumber);
        }
        public IQueryable<T> CustomQuery(string shopNumber, string sqlExpression, Microsoft.Azure.Documents.Client.FeedOptions feedOptions = null)
        {
            return base.CustomQuery(sqlExpression, feedOptions, shopNumber);
        }

        /// <summary>
        /// Takes a prebuilt SqlQuerySpec, so the query text and its parameters travel together.
        /// </summary>
        public IQueryable<T> CustomQuery(string shopNumber, Microsoft.Azure.Documents.SqlQuerySpec querySpec, Microsoft.Azure.Documents.Client.FeedOptions feedOptions = null)
        {
            return base.CustomQuery(querySpec, feedOptions, shopNumber);
        }
    }
}
