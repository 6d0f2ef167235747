/*
 * Parcel points are partitioned by operator. Each query overload passes the operator's enum name
 * as the partition key value to the base collection.
 */
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using System.Linq;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixParcelPointsCosmosCollection
        : CosmosCollection<AlvarixParcelPoint>
    {
        public AlvarixParcelPointsCosmosCollection(CosmosDb database, string collectionId = null)
            : base(database, collectionId) { }

        public IQueryable<AlvarixParcelPoint> Query(ParcelPointOperator ppOperator, FeedOptions feedOptions = null)
        {
            // For example, the operator member named X is queried with the partition key value
            // "X".
            return base.Query(feedOptions, ppOperator.ToString());
        }

        public IQueryable<AlvarixParcelPoint> CustomQuery(ParcelPointOperator ppOperator, string sqlExpression, FeedOptions feedOptions = null)
        {
            return base.CustomQuery(sqlExpression, feedOptions, ppOperator.ToString());
        }

        public IQueryable<AlvarixParcelPoint> CustomQuery(ParcelPointOperator ppOperator, SqlQuerySpec querySpec, FeedOptions feedOptions = null)
        {
            return base.CustomQuery(querySpec, feedOptions, ppOperator.ToString());
        }
    }
}
