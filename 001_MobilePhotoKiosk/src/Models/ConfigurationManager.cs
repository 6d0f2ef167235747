/*
 * Holds the shop configuration as one shared object, restored from storage on first access to
 * Instance. Assigning Configuration walks every workstation and stamps its currency symbol onto
 * delivery methods and the item tree, numbering items as it goes. RefreshWorkstations and
 * RefreshResources then fill in images through getResImage, which checks the image cache first and
 * otherwise downloads the resource by GUID and caches it. Update and Reset replace or clear the
 * configuration and persist it, the config version and the shop token.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MobilePhotoKiosk.HelperClass;
using Plugin.Settings;
using Platform.Service.CommandService;
using MelnoLia.Forms;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Models
{
    public class ConfigurationManager : ObservableObject
    {
        /// <summary>
        /// Created lazily by Instance; every later access returns this same object.
        /// </summary>
        private static ConfigurationManager instance;

        private ShopConfig configuration;

        private ObservableCollection<ShortShopInfo> shopsList;


        private int fakeFieldForKeepingElements = 0;



        /// <summary>
        /// Copies each workstation's currency symbol to all of that workstation's delivery methods.
        /// Runs only from the Configuration setter, and only when the new value is not null.
        /// </summary>
        void refreshCurrencySymbolForDeliveryMethods()
        {
            foreach (var workstation in Configuration.WorkStations)
            {
                foreach (var method in workstation.DeliveryMethods)
                {
                   
                    method.Currency = workstation.CurrencySymbol;
                }
            }
        }

        /// <summary>
        /// Numbers each workstation's top-level items from 0 in collection order, so three items
        /// get InAppIndex 0, 1 and 2. It then recurses into each item with that workstation's
        /// symbol.
        /// </summary>
        void refreshCurrencySymbolForProducts()
        {
            foreach (var workstation in Configuration.WorkStations)
            {
                var ii = 0;
                foreach (Item item in workstation.Items)
                {
                    item.InAppIndex = ii++;
                    refreshCurrencySymbolForProducts(item, workstation.CurrencySymbol);
                }
            }
        }

        /// <summary>
        /// Groups take the symbol and renumber their own children from 0, so indices restart inside
        /// each group. Products directly under a group get that group as Parent. The recursion
        /// reaches nested groups, so the whole tree is stamped. Group and Product are tested
        /// separately, so a type that is both gets both treatments.
        /// </summary>
        void refreshCurrencySymbolForProducts(Item item, string cs)
        {
            if (item is Group group)
            {
               
                // Reading the property runs its getter; the counter only changes when the result
                // is blank.
                if (string.IsNullOrWhiteSpace(group.MinimalGroupPriceWithCurrencyInfo))
                    fakeFieldForKeepingElements++;

                group.CurrencySymbol = cs;
                var ii = 0;
                foreach (Item item1 in group.Items)
                {
                    item1.InAppIndex = ii++;

                    if (item1 is Product pr)
                        pr.Parent = group;

                    refreshCurrencySymbolForProducts(item1, cs);
                }
            }

            if (item is Product product)
            {

                product.CurrencySymbol = cs;
            }
        }

       
        /// <summary>
        /// Going through the setter runs the currency and index refresh. If storage yields null,
        /// the refresh is skipped and LocalConfigurationExist reports false.
        /// </summary>
        static ConfigurationManager restoreOrCreate() => new ConfigurationManager() {Configuration = Factory.StorageInstance.Restore<ShopConfig>()};
        
        /// <summary>
        /// The work runs inside Task.Factory.StartNew, so task.Wait blocks that task's thread and
        /// not the caller. The file name stem must parse as a Guid, and only a ".png" extension
        /// sets the PNG flag. A blank name, null bytes, or any exception such as a bad GUID or a
        /// failed download gives null, and exceptions are written to the console.
        /// </summary>
        Task<ImageSource> getResImage(string resFileName)
        {
            Task<ImageSource> taskRes = Task.Factory.StartNew(() =>
            {
                if (string.IsNullOrWhiteSpace(resFileName))
                    return null;

                try
                {
                    var cachedImageSource = Factory.CacheInstance.GetImageSource(resFileName);
                    if (cachedImageSource != null)
                        return cachedImageSource;

                    var withoutExt = Path.GetFileNameWithoutExtension(resFileName);
                    var ext = Path.GetExtension(resFileName);
                    var g = new Guid(withoutExt);
                    var task = ServerManager.Instance.GetImageFromResource(g);
                    task.Wait();

                    var bytes = task.Result;
                    if (bytes != null)
                    {
                        return Factory.CacheInstance.SaveToCache(bytes, withoutExt, ext == ".png");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                return null;
            });
            return taskRes;
        }

        /// <summary>
        /// Kept in app settings under "ShopToken"; reads as an empty string when never set.
        /// </summary>
        public string ShopToken
        {
            get => CrossSettings.Current.GetValueOrDefault("ShopToken", string.Empty);
            set => CrossSettings.Current.AddOrUpdateValue("ShopToken", value);
        }
        public ShopConfig Configuration
        {
            get { return configuration; }
            set
            {
                // The currency and index refresh runs after Set, on the new object. Assigning null
                // clears the configuration without touching any collections.
                Set(ref configuration, value, "Configuration");
                if (value != null)
                {
                    refreshCurrencySymbolForDeliveryMethods();
                    refreshCurrencySymbolForProducts();
                }
            }
        }

        [DependsOn("Configuration")]
        public ImageSource ShopLogoImageSource
        {
            get { return shopLogoImageSource; }
            set { Set(ref shopLogoImageSource, value, "ShopLogoImageSource"); }
        }
        public ObservableCollection<ShortShopInfo> ShopsList
        {
            get { return shopsList; }
            set { Set(ref shopsList, value, "ShopsList"); }
        }

        [DependsOn("Configuration")]
        public bool LocalConfigurationExist => configuration != null;

        /// <summary>
        /// If local configuration wasn't updated in the last half an hour
        /// </summary>
        [DependsOn("Configuration")]
        public bool IsUpdateNeccessary
        {
            get
            {
                // A missing configuration always counts as out of date.
                if (configuration == null) return true;

                // The stored timestamp is read as ticks and compared with local time. Example: a
                // last response 40 minutes ago gives true, one 10 minutes ago gives false.
                var lastUpdate = new DateTime(configuration.LastServerRespondTimeStamp);
                var halfAnhourAgo = DateTime.Now.AddMinutes(-30);
                return configuration == null || lastUpdate < halfAnhourAgo;
            }
        }

        [DependsOn("Configuration")]
        public string WorkstationsIp
        {
            // Joins one entry per workstation with ";", and a blank DestinationIp shows as
            // "Azure". Example: stations with "A" and a blank IP give "A;Azure"; with no
            // configuration the result is empty.
            get
            {
                if (Configuration != null)
                {
                    var workstationsArrayList = Configuration.WorkStations.Select(w=>
                        string.IsNullOrWhiteSpace(w.DestinationIp) ? "Azure" : w.DestinationIp).ToArray();

                    return string.Join(";", workstationsArrayList);
                }
                return string.Empty;
            }
        }

        public delegate void RefreshResourcesFinishedCallback(Item item);
        public delegate void RefreshWorkstationFinishedCallback();

        /// <summary>
        /// The logo is cleared first and stays null until RefreshWorkstations loads it again. The
        /// configuration is set, which runs the refresh, then persisted, and only then is the
        /// version stored.
        /// </summary>
        public void Update(ShopConfig newConfig, int configVer)
        {
            ShopLogoImageSource = null;
            Configuration = newConfig;
            Save();
            SaveConfigVersion(configVer);
        }
        public static void SaveConfigVersion(int configVer)
        {
            Factory.StorageInstance.Preserve<int>(configVer, "ConfigVer", "");
        }

        public static ConfigurationManager Instance
        {
            get
            {
                instance = instance ?? restoreOrCreate();
                return instance;
            }
        }

        /// <summary>
        /// Because this is async void, callers cannot await it; finish is the only completion
        /// signal. The logo and any missing workstation images are awaited. RefreshResources is
        /// started for each top-level item without a callback and is not awaited, so finish can run
        /// before those item images arrive.
        /// </summary>
        public async void RefreshWorkstations(RefreshWorkstationFinishedCallback finish)
        {
            if (Configuration?.WorkStations != null)
            {
                var workStations = Configuration.WorkStations;
                var img = await getResImage(Configuration.LogoResFileName);
                ShopLogoImageSource = img;
                foreach (var workstation in workStations)
                {
                    if (workstation.ImageSrc == null)
                    {
                        img = await getResImage(workstation.ImageResFileName);
                        workstation.ImageSrc = img;
                    }

                    foreach (var item in workstation.Items)
                    {
                        RefreshResources(item,null,false);
                    }
                }
            }
            finish?.Invoke();
        }

        /// <summary>
        /// Loads the item's own image if missing. For a group, when fillGroup is true, it also
        /// loads each child's image and sets product labels and variant and ready-time images. For
        /// a product item, it sets the same labels and images on the item itself. The callback
        /// receives the item after all of these awaits finish.
        /// </summary>
        public async void RefreshResources(Item item, RefreshResourcesFinishedCallback callback, bool fillGroup = true)
        {
            if (item.ImageSrc == null)
            {
                var img = await getResImage(item.ImageResFileName);
                item.ImageSrc = img;
            }

            if (item is Group g && fillGroup)
            {
                foreach (Item sItem in g.Items)
                {
                    if (sItem.ImageSrc == null)
                    {
                        var img = await getResImage(sItem.ImageResFileName);
                        sItem.ImageSrc = img;
                    }

                    switch (sItem)
                    {
                        case Product product:
                            product.PriceLabel = Languages.LocalLng.Products.Price;
                            product.PriceFromLabel = Languages.LocalLng.Products.PriceFrom;
                            if (product.ImageSrc == null)
                            {
                                var bImg = await getResImage(product.ImageResFileName);
                                product.ImageSrc = bImg;
                            }

                            // Variant images are fetched only when a file name is present; without
                            // one, VariantSrc stays null.
                            if (product.VariantSrc == null && !string.IsNullOrWhiteSpace(product.VariantImageResFileName))
                            {
                                var bImg = await getResImage(product.VariantImageResFileName);
                                product.VariantSrc = bImg;
                            }

                            // Unlike the product branch below, this has no blank-name check; a
                            // blank name makes getResImage return null.
                            if (product.ReadyTimeImageSrc == null)
                            {
                                var rImg = await getResImage(product.ReadyTimeImageResFileName);
                                product.ReadyTimeImageSrc = rImg;
                            }

                            break;
                    }
                }
            }

            switch (item)
            {
                case Product product:
                    product.PriceLabel = Languages.LocalLng.Products.Price;
                    product.PriceFromLabel = Languages.LocalLng.Products.PriceFrom;
                    if (product.VariantSrc == null && !string.IsNullOrWhiteSpace(product.VariantImageResFileName))
                    {
                        var bImg = await getResImage(product.VariantImageResFileName);
                        product.VariantSrc = bImg;
                    }

                    if (product.ReadyTimeImageSrc == null && !string.IsNullOrWhiteSpace(product.ReadyTimeImageResFileName))
                    {
                        var rImg = await getResImage(product.ReadyTimeImageResFileName);
                        product.ReadyTimeImageSrc = rImg;
                    }

                    break;
            }
            callback?.Invoke(item);
        }


        /// <summary>
        /// Reads the value SaveConfigVersion writes under "ConfigVer".
        /// </summary>
        public int LocalConfigVersion => Factory.StorageInstance.Restore<int>("ConfigVer", "");
        public void Save()
        {
           Factory.StorageInstance.Preserve(Configuration);
        }

        /// <summary>
        /// Persists the null configuration, clears the shop token and resets the stored version to
        /// 0.
        /// </summary>
        public void Reset()
        {
            Configuration = null;
            Save();
            ShopToken = string.Empty;
            SaveConfigVersion(0);
        }

        private ImageSource shopLogoImageSource;
    }
}
