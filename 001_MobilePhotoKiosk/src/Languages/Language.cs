/*
 * Maps delivery types to localized payment and delivery labels and manages the language resources
 * handled by Lng. Initialize must run first. It restores the stored language metadata, copies
 * every embedded ".light.xml" resource into the "Languages" storage folder, and then points Lng at
 * that folder and records the supported cultures. SwitchLanguage and Reinitialize then refresh
 * CurrentLng, and Reinitialize also refreshes SupportedLanguages, from Lng's current state.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using MelnoLia.Lng;
using Platform.Service.CommandService;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.Languages
{
    public static class Language
    {
        public const string LNG_VERSION = "v1";

        public static string[] SupportedLanguages;
        public static bool Initialized { get; private set; }
        public static string CurrentLng { get; private set; }
        
        public static LanguagesData LanguagesMetaData { get; private set; }

        /// <summary>
        /// Chooses one of three payment labels. Cash pickup gives Cash, every PrePayment type gives
        /// Online, and post or courier cash gives CashOnDelivery. Any other value falls back to
        /// Cash.
        /// </summary>
        public static string GetPaymentMethodString(DeliveryType type)
        {
            switch (type)
            {
                case DeliveryType.InStorePickup_CashPayment:
                    return LocalLng.Payment.Cash;
                case DeliveryType.InStorePickup_PrePayment:
                case DeliveryType.PostDelivery_PrePayment:
                case DeliveryType.CourierDelivery_PrePayment:
                    return LocalLng.Payment.Online;
                case DeliveryType.PostDelivery_CashPayment:
                case DeliveryType.CourierDelivery_CashPayment:
                    return LocalLng.Payment.CashOnDelivery;
                default:
                    return LocalLng.Payment.Cash;
            }
        }

        /// <summary>
        /// Groups the types by their delivery half and ignores the payment half. For example, both
        /// PostDelivery types give Post. Unknown values fall back to InStorePickup.
        /// </summary>
        public static string GetDeliveryMethodString(DeliveryType type)
        {
            switch (type)
            {
                case DeliveryType.InStorePickup_CashPayment:
                case DeliveryType.InStorePickup_PrePayment:
                    return LocalLng.Delivery.InStorePickup;
                case DeliveryType.PostDelivery_CashPayment:
                case DeliveryType.PostDelivery_PrePayment:
                    return LocalLng.Delivery.Post;
                case DeliveryType.CourierDelivery_CashPayment:
                case DeliveryType.CourierDelivery_PrePayment:
                    return LocalLng.Delivery.Courier;
                default:
                    return LocalLng.Delivery.InStorePickup;
            }
        }

        public static void SwitchLanguage(string isoCode)
        {
            // CurrentLng is read back from Lng's current resource rather than copied from isoCode,
            // so it holds whatever culture Lng actually selected.
            Lng.SwitchLanguage(new[] { isoCode });
            CurrentLng = Lng.CurrentResource.Culture.ToString();
        }

        public static void Reinitialize()
        {
            Lng.ReInitialize();
            // Rebuilds SupportedLanguages from the reloaded resources so the list matches what Lng
            // now holds.
            SupportedLanguages = Lng.Resources.Select(r => r.Culture.ToString()).ToArray();
            CurrentLng = Lng.CurrentResource.Culture.ToString();
        }

        public static void Initialize()
        {
            // When nothing is stored, an empty list is used, so LanguagesMetaData is never null
            // after Initialize.
            LanguagesMetaData = Factory.StorageInstance.Restore<LanguagesData>(string.Empty, "Languages") ?? new LanguagesData();
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resources = assembly.GetManifestResourceNames();

            foreach (var item in resources)
            {
                if (item.EndsWith(".light.xml"))
                {
                    // For ApkId "ALVARIX", resources whose names contain "fi.light" are skipped and
                    // never copied, so Lng cannot load that language.
                    if (App.ApkId == "ALVARIX" && item.Contains("fi.light"))
                        continue;

                    var stream = assembly.GetManifestResourceStream(item);
                    if (stream != null)
                    {
                        // Keeps only the last dot-separated segment before the suffix. For
                        // example, "MobilePhotoKiosk.Languages.de.light.xml" becomes
                        // "MobilePhotoKiosk.Languages.de", then "de", and is saved as
                        // "de.light.xml".
                        string FileName = item;
                        int indexof = FileName.LastIndexOf(".light.xml", StringComparison.Ordinal);
                        FileName = item.Remove(indexof);
                        indexof = FileName.LastIndexOf(".", StringComparison.Ordinal);
                        FileName = FileName.Substring(indexof + 1);
                        using (var reader = new StreamReader(stream))
                        {
                            var xml = reader.ReadToEnd();
                            Factory.StorageInstance.PreserveText(xml, "Languages", FileName + ".light.xml", false);
                        }
                    }
                }
            }

            // Runs only after all files are written, because Lng loads from the storage folder
            // rather than from the embedded resources. It passes "en" and the LocalLng type.
            Lng.Initialize(Factory.StorageInstance.GetStoragePath("Languages"), App.ProgramName, "en", new Type[]{typeof(LocalLng)});
            SupportedLanguages = Lng.Resources.Select(r => r.Culture.ToString()).ToArray();
            // Set only after every step succeeds, so an exception anywhere above leaves
            // Initialized false.
            Initialized = true;
        }
    }

    /// <summary>
    /// The per-culture entries that Initialize restores from the "Languages" storage key.
    /// </summary>
    [Serializable]
    public class LanguagesData : List<LanguageData>
    {
    }

    [Serializable]
    public class LanguageData
    {
        public string Etag { get; set; }
        public string CultureCode { get; set; }
    }
}
