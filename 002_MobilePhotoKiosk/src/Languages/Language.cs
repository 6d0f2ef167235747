/*
 * Sets up the app's localization and maps delivery types to display strings. Initialize restores
 * stored language metadata and copies every embedded ".light.xml" resource into the Languages
 * storage folder. It then initializes Lng from that folder and records the loaded culture codes in
 * SupportedLanguages. Reinitialize reloads Lng and rebuilds that list, and SwitchLanguage chooses
 * among those codes. SupportedLanguages is null until Initialize or Reinitialize has run, so one
 * of them must come first. The two Get…String helpers split a combined delivery type into its
 * payment part and its delivery part.
 */
using Newtonsoft.Json;
using MobilePhotoKiosk.HelperClass;
using MelnoLia.Lng;
using Platform.Service;
using CommandService = Platform.Service.CommandService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Languages
{
    public static class Language
    {
        /// <summary>
        /// Стоит по месту первой инициализации
        /// </summary>
        private static bool Initialized { set => _initialized = value; }
        private static bool _initialized = false;

        public static string CurrentLng { get; private set; }
        /// <summary>
        /// Public mutable field, filled from Lng.Resources as culture strings and used by
        /// SwitchLanguage to resolve requested codes.
        /// </summary>
        public static string[] SupportedLanguages;

        /// <summary>
        /// Metadata of localization files
        /// </summary>
        public static LanguagesData LanguagesMetaData { get; private set; }

        /// <summary>
        /// Only the payment half of the combined type matters here, so the five online variants
        /// share one string. Any value not listed falls back to the cash text.
        /// </summary>
        public static string GetPaymentMethodString(CommandService.DeliveryType type)
        {
            switch (type)
            {
                case CommandService.DeliveryType.InStorePickupCash:
                    return LocalLng.Payment.Cash;

                case CommandService.DeliveryType.PostCashOnDelivery:
                case CommandService.DeliveryType.CourierCashOnDelivery:
                case CommandService.DeliveryType.InpostCashOnDelivery:
                case CommandService.DeliveryType.OwnCash:
                    return LocalLng.Payment.CashOnDelivery;

                case CommandService.DeliveryType.InStorePickupOnline:
                case CommandService.DeliveryType.PostOnline:
                case CommandService.DeliveryType.CourierOnline:
                case CommandService.DeliveryType.InpostOnline:
                case CommandService.DeliveryType.OwnOnline:
                    return LocalLng.Payment.Online;

                default:
                    return LocalLng.Payment.Cash;
            }
        }

        /// <summary>
        /// Each carrier has a cash and an online variant that map to the same text.
        /// </summary>
        public static string GetDeliveryMethodString(CommandService.DeliveryType type)
        {
            switch (type)
            {
                case CommandService.DeliveryType.InStorePickupCash:
                case CommandService.DeliveryType.InStorePickupOnline:
                    return LocalLng.Delivery.InStorePickup;

                case CommandService.DeliveryType.PostCashOnDelivery:
                case CommandService.DeliveryType.PostOnline:
                    return LocalLng.Delivery.Post;

                case CommandService.DeliveryType.CourierCashOnDelivery:
                case CommandService.DeliveryType.CourierOnline:
                    return LocalLng.Delivery.Courier;

                case CommandService.DeliveryType.InpostCashOnDelivery:
                case CommandService.DeliveryType.InpostOnline:
                    // A fixed literal rather than a LocalLng entry, so this label is the same in
                    // every language.
                    return "Paczkomaty InPost";

                case CommandService.DeliveryType.OwnCash:
                case CommandService.DeliveryType.OwnOnline:
                    return LocalLng.Delivery.Own;

                default:
                    return LocalLng.Delivery.InStorePickup;
            }
        }

        /// <summary>
        /// only change language in "Lng"
        /// </summary>
        public static void SwitchLanguage(string isoCode)
        {
            // The requested code is resolved against SupportedLanguages before switching.
            Lng.SwitchLanguage(MelnoLia.Platform.Core.Device.GetLanguageCode(isoCode, SupportedLanguages, isoCode));
            // CurrentLng is read back from Lng's active resource instead of being copied from
            // isoCode, so it always shows the culture Lng actually selected.
            CurrentLng = Lng.CurrentResource.Culture.ToString();
        }

        /// <summary>
        /// Обновляет фреймворк новыми local языками.
        /// </summary>
        public static void Reinitialize()
        {
            Lng.ReInitialize();

            // Rebuilt after the reload because the set of loaded resources may have changed.
            SupportedLanguages = Lng.Resources
                .Select(r => r.Culture.ToString()).ToArray();

            CurrentLng = Lng.CurrentResource.Culture.ToString();
        }

        public static void Initialize()
        {
            // Falls back to an empty list when nothing has been stored under this key yet.
            LanguagesMetaData = Factory.StorageInstance.Restore<LanguagesData>(string.Empty, nameof(Languages))
                                ?? new LanguagesData();

            var assembly = Assembly.GetExecutingAssembly();

            // Сохраняем языковые файлы из сборки
            foreach (var resourceName in assembly.GetManifestResourceNames())
            {
                if (!resourceName.EndsWith(".light.xml"))
                    continue;
                // For one specific App.ApkId value, resources whose name contains "fi.light" are
                // not copied to storage.
                if (App.ApkId == "ALVARIX" && resourceName.Contains("fi.light"))
                    continue;
                var resourceStream = assembly.GetManifestResourceStream(resourceName);
                if (resourceStream == null)
                    continue;

                // Keeps the last dotted segment before the suffix. For example, "A.B.de.light.xml"
                // becomes "A.B.de", then "de", and is stored as "de.light.xml".
                var lastIndexOf = resourceName.LastIndexOf(".light.xml", StringComparison.Ordinal);
                var resNameWithoutSuffix = resourceName.Remove(lastIndexOf);

                lastIndexOf = resNameWithoutSuffix.LastIndexOf(".", StringComparison.Ordinal);
                var resName = resNameWithoutSuffix.Substring(lastIndexOf + 1);

                using (var sr = new StreamReader(resourceStream))
                {
                    var xml = sr.ReadToEnd();
                    Factory.StorageInstance.PreserveText(xml, nameof(Languages), resName + ".light.xml", false);
                }
            }

            // Lng loads from the folder filled by the loop above, so the copy must finish first.
            // "en" is passed along with LocalLng as the type to localize.
            Lng.Initialize(Factory.StorageInstance.GetStoragePath(nameof(Languages)), App.ProgramName, "en", new[]
            {
                typeof(LocalLng)
            });

            SupportedLanguages = Lng.Resources
                .Select(r => r.Culture.ToString()).ToArray();

            Initialized = true;
        }
    }

    /// <summary>
    /// Persisted list of per-language metadata, where each entry pairs a culture code with an Etag.
    /// </summary>
    [Serializable]
    public class LanguagesData : List<LanguageData>
    { }

    [Serializable]
    public class LanguageData
    {
        public string Etag { get; set; }
        public string CultureCode { get; set; }
    }
}
