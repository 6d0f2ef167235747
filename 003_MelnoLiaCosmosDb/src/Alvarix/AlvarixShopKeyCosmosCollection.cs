/*
 * Shop-partitioned collections: each overload passes the shop number through as the partition key
 * value, so a query reads only that shop's documents.
 */
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using System.Linq;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixShopKeyCosmosCollection<T>
        : CosmosCollection<T>
        where T : ICosmosDocument
    {
        public AlvarixShopKeyCosmosCollection(CosmosDb database, string collectionId = null)
            : base(database, collectionId) { }

        public IQueryable<T> Query(string shopNumber, FeedOptions feedOptions = null)
        {
            // The shop number goes in the base method's partition key position, after the feed
            // options.
            return base.Query(feedOptions, shopNumber);
        }

        public IQueryable<T> CustomQuery(string shopNumber, string sqlExpression, FeedOptions feedOptions = null)
        {
            return base.CustomQuery(sqlExpression, feedOptions, shopNumber);
        }

        public IQueryable<T> CustomQuery(string shopNumber, SqlQuerySpec querySpec, FeedOptions feedOptions = null)
        {
            return base.CustomQuery(querySpec, feedOptions, shopNumber);
        }
    }
}
