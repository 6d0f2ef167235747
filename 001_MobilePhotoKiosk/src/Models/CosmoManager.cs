/*
 * Keeps one shared database client, built lazily. Reading Client calls Initialize when no client
 * exists; Initialize fetches an encrypted connection string from the server manager, decrypts it
 * into settings and creates the client. ResetClient disposes the client, so the next read rebuilds
 * it.
 */
using System;
using MelnoLia.CosmosDb.Helpers;
using MelnoLia.CosmosDb.Alvarix;
using MobilePhotoKiosk.HelperClass;
using Newtonsoft.Json;

namespace MobilePhotoKiosk.Models
{
    public class CosmoManager
    {
        static AlvarixCosmosDb client;
        static CosmoManager instance;

        public void Initialize()
        {
            if (client != null) return;

            // Blocks the calling thread until the server answers; a null answer throws with the
            // localized check-internet message.
            var task = ServerManager.Instance.GetConnectionString();
            task.Wait();
            var result = task.Result;

            
            if (result == null) throw new Exception(Languages.LocalLng.Printing.CheckInternetConnection);

            // The decryption key joins fixed text with this device's id, and Populate fills
            // members missing from the JSON with their declared default values.
            var cosmoSettings = UniversalSerializers.FromBinaryEncryptedJson<AlvarixCosmosConnectionSettings>(result, "<key-prefix>" + Factory.DeviceInstance.DeviceId() + "<key-suffix>", new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Populate
            });
            client = new AlvarixCosmosDb(cosmoSettings);
        }

        public static CosmoManager Instance => instance ?? (instance = new CosmoManager());

        public static bool ResetClient()
        {
            var result = client != null;
            client?.Dispose();
            client = null;
            return result;
        }

        public static AlvarixCosmosDb Client
        {
            get
            {
                if (client != null) return client;
                else
                {
                    Instance.Initialize();
                    return client;
                }
            }
        }
    }
}
