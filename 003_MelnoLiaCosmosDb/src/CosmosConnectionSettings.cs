/*
 * Holds what CosmosDb needs to open a client: endpoint, either an account key or per-collection
 * tokens, database id, optional connection policy and consistency level.
 */
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using System.Collections.Generic;

namespace MelnoLia.CosmosDb
{
    public class CosmosConnectionSettings
    {
        /// <summary>
        /// ServiceEndpoint and AuthKey read through to AccountEndpoint and AccountKey; assigning
        /// them stores nothing.
        /// </summary>
        public string ServiceEndpoint { get { return AccountEndpoint; } set { } }
        public string AuthKey { get { return AccountKey; } set { } }
        public string AccountEndpoint { get; set; }
        public string AccountKey { get; set; }
        public string DatabaseId { get; set; } = "PixelDB";
        public List<CosmosAuthToken> AuthTokens { get; set; }
        public ConnectionPolicy ConnectionPolicy { get; set; }

        public ConsistencyLevel? DesiredConsistencyLevel { get; set; }

        public override string ToString()
        {
            return
                $"AccountEndpoint={AccountEndpoint};AccountKey={AccountKey};DatabaseId={DatabaseId};";
        }
    }
}
