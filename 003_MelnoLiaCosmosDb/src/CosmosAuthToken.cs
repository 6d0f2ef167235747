/*
 * Pairs a collection URI with its resource token; CosmosDb turns a list of these into its token
 * map.
 */
namespace MelnoLia.CosmosDb
{
    public class CosmosAuthToken
    {
        public CosmosAuthToken(string collectionUri, string authToken)
        {
            CollectionUri = collectionUri;
            AuthToken = authToken;
        }

        public string CollectionUri { get; set; }
        public string AuthToken { get; set; }
    }
}
