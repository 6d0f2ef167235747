/*
 * Keeps one shared database client in a static field, built on first use by fetching encrypted
 * connection settings from the server and decrypting them with a key derived from the device id.
 * ResetClient disposes it, so the next access builds a new one.
 */
using System;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using Newtonsoft.Json;
using MelnoLia.CosmosDb.Helpers;
using MelnoLia.CosmosDb.Alvarix;

namespace MobilePhotoKiosk.Models
{
    public class CosmoManager
    {
        private static AlvarixCosmosDb client;
        private static CosmoManager instance;

        public void Initialize()
        {
            if(client != null) return;
            var dataTask = ServerManager.Instance.GetConnectionString();
            // Blocks until the fetch finishes; a failed fetch surfaces here as an
            // AggregateException.
            dataTask.Wait();
            var data = dataTask.Result;
            // The client stays null after this throw, so the next access tries the fetch again.
            if(data is null) throw new Exception(LocalLng.Printing.CheckInternetConnection);
            // The decryption key depends on the device id, so the settings decrypt only for the
            // matching device.
            client = new AlvarixCosmosDb(UniversalSerializers.FromBinaryEncryptedJson<AlvarixCosmosConnectionSettings>(data, "<KEY_PREFIX>" + Factory.DeviceInstance.DeviceId() + "<KEY_SUFFIX>", new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }));
        }

        public static CosmoManager Instance => instance ?? (instance = new CosmoManager());

        public static bool ResetClient()
        {
            var isClient = client != null;
            client?.Dispose();
            client = null;
            // Reports whether a client existed before the reset.
            return isClient;
        }

        public static void CreateClient()
        {
            if(client != null) return;
            Instance.Initialize();
        }

        public static AlvarixCosmosDb Client
        {
            get
            {
                if(client != null) return client;
                Instance.Initialize();
                return client;
            }
        }
    }
}
