/*
 * Holds the shop configuration in a lazily created singleton. It is restored from
 * Factory.StorageInstance on first use and written back by Save, Update and Reset, with the shop
 * token and config version stored beside it. Assigning a non-null Configuration walks each
 * workstation's item tree to stamp currency symbols, sibling indexes, group links and
 * ParentalChain paths. RefreshWorkstations and RefreshResources then fill in images through
 * getResImage, which checks the image cache and otherwise downloads the resource named by the GUID
 * in its file name and caches the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MelnoLia.Forms;
using MelnoLia.Platform.Core;
using Platform.Service.CommandService;
using Plugin.Settings;
using Xamarin.Forms;

namespace MobilePhotoKiosk.Models
{
	public class ConfigurationManager : ObservableObject
	{
		#region Properties

		/// <summary>
		/// Kept in the platform settings under "ShopToken", separate from the stored configuration,
		/// and read as empty when never set.
		/// </summary>
		public string ShopToken
		{
			get => CrossSettings.Current.GetValueOrDefault("ShopToken", string.Empty);
			set => CrossSettings.Current.AddOrUpdateValue("ShopToken", value);
		}

		public ShopConfig Configuration
		{
		    get => this.configuration;
		    // Propagation runs only for a non-null value and only after Set has stored it, because
		    // both helpers read Configuration; assigning null just clears the field.
		    set
		    {
                this.Set(ref this.configuration, value, nameof(this.Configuration));
                if (value != null)
                {
                    this.refreshCurrencySymbolForDeliveryMethods();
                    this.refreshCurrencySymbolForProducts();
                }
            }
		}
        
        [DependsOn(nameof(Configuration))]
        public ImageSource ShopLogoImageSource { get => this.shopLogoImageSource; set => Set(ref shopLogoImageSource, value, nameof(ShopLogoImageSource)); }

		public ObservableCollection<ShortShopInfo> ShopsList
		{
		    get => this.shopsList;
		    set => this.Set(ref this.shopsList, value, nameof(this.ShopsList));
		}

		[DependsOn(nameof(Configuration))]
        public bool LocalConfigurationExist => this.configuration != null;

        [DependsOn(nameof(Configuration))]
        public bool IsUpdateNeccessary
        {
            get
            {
                if (configuration == null)
                    return true;

                DateTime lastServerRespond = new DateTime(configuration.LastServerRespondTimeStamp);
                DateTime checkPoint = DateTime.Now.AddMinutes(-30);

                return configuration == null || lastServerRespond < checkPoint;
            }
        }

		[DependsOn( nameof( Configuration ) )]
        public string WorkstationsIp
        {
            get
            {
                if (this.Configuration != null)
                {
                    var addresses =
                        this.Configuration.WorkStations
                            .Select(w => string.IsNullOrWhiteSpace(w.DestinationIp) ? "Azure" : w.DestinationIp).ToArray();

                    return string.Join(";", addresses);
                }

                return string.Empty;
            }
        }

        #endregion

        #region Singleton

        static ConfigurationManager instance;
        private ShopConfig configuration;
        private ObservableCollection<ShortShopInfo> shopsList;
		private int fakeFieldForKeepingElements;
        private ImageSource shopLogoImageSource;

        /// <summary>
        /// Copies each workstation's currency symbol onto all of its delivery methods.
        /// </summary>
        void refreshCurrencySymbolForDeliveryMethods()
        {
            foreach (var workstation in this.Configuration.WorkStations)
            {
                foreach (var deliveryMethod in workstation.DeliveryMethods)
                    deliveryMethod.Currency = workstation.CurrencySymbol;
            }
        }

        /// <summary>
        /// Numbering restarts at 0 for every workstation; top-level items get the workstation Id as
        /// ParentalChain before the recursive overload handles groups and products.
        /// </summary>
        void refreshCurrencySymbolForProducts()
        {
            foreach (var workstation in this.Configuration.WorkStations)
            {
                int index = 0;

                foreach (var item in workstation.Items)
                {
					item.InAppIndex = index++;
					item.ParentalChain = workstation.Id;

					refreshCurrencySymbolForProducts( item , workstation.CurrencySymbol );
                }
            }
        }

        /// <summary>
        /// A group gets the currency symbol and numbers its children from 0. Each child's chain
        /// becomes the group's chain plus ":" and the group's Id, and product children link back to
        /// the group. A product then appends its own Id. Example: workstation 5 → group 12 →
        /// product 40 gives group chain "5" and product chain "5:12:40"; product 7 directly under
        /// the workstation ends as "5:7".
        /// </summary>
        void refreshCurrencySymbolForProducts(Item item, string cs)
        {
            var group = item as Group;
            if (group != null)
            {
                if (string.IsNullOrWhiteSpace(group.MinimalGroupPriceWithCurrencyInfo))
                    this.fakeFieldForKeepingElements++;
                group.CurrencySymbol = cs;

                int index = 0;
                foreach (var subitem in group.Items)
                {
                    subitem.InAppIndex = index++;
                    subitem.ParentalChain = item.ParentalChain + ":" + item.Id;

                    Product product = subitem as Product;
                    if (product != null)
                        product.Parent = group;

					refreshCurrencySymbolForProducts(subitem, cs);
                }
            }

            var product2 = item as Product;
            if (product2 != null)
            {
				product2.ParentalChain = item.ParentalChain + ":" + item.Id;
                product2.CurrencySymbol = cs;
            }
        }

        /// <summary>
        /// With no stored ShopConfig the manager is created with a null Configuration, so the
        /// setter skips propagation.
        /// </summary>
        static ConfigurationManager restoreOrCreate()
        {
            var shopConfig = Factory.StorageInstance.Restore<ShopConfig>();
            var configurationManager = new ConfigurationManager()
            {
					Configuration = shopConfig
            };

            return configurationManager;
        }

        /// <summary>
        /// Runs as a background task. A blank name gives null, and a cached image is returned by
        /// the full file name. Otherwise the name without its extension must parse as a Guid; the
        /// download is waited on inside the task and cached, marked as PNG only for an exact ".png"
        /// extension. Any exception, including a name that is not a GUID, is written to the console
        /// and yields null.
        /// </summary>
        private Task<ImageSource> getResImage(string resFileName)
        {
			return Task<ImageSource>.Factory.StartNew(() =>
			{
			    if (string.IsNullOrWhiteSpace(resFileName))
			        return null;

			    try
			    {
			        var cachedImageSource = Factory.CacheInstance.GetImageSource(resFileName);
			        if (cachedImageSource != null)
			            return cachedImageSource;

			        var locaFilename = Path.GetFileNameWithoutExtension(resFileName);
			        var extension = Path.GetExtension(resFileName);
                    var guid = new Guid(locaFilename);
                    var task = ServerManager.Instance.GetImageFromResource(guid);
                    task.Wait();
                    var res = task.Result;
    			    if( res != null)
    			        return Factory.CacheInstance.SaveToCache(res, locaFilename, extension == ".png");
			    }
			    catch (Exception ex)
			    {
			        Console.WriteLine(ex);
			    }
                return null;
			});
        }

        #endregion

        #region Public methods

        #region Update shop configuration

        /// <summary>
        /// Clears the logo, which only RefreshWorkstations sets again. It then assigns the
        /// configuration, which re-stamps the item tree, persists it and records the version that
        /// LocalConfigVersion reads back.
        /// </summary>
        public void Update(ShopConfig newConfig, int configVer)
        {
            this.ShopLogoImageSource = null;
            this.Configuration = newConfig;
            Save();

            SaveConfigVersion(configVer);
        }

        public static void SaveConfigVersion(int configVer)
        {
            Factory.StorageInstance.Preserve(configVer, "ConfigVer");
        }

        /// <summary>
        /// Built on first access and reused afterwards; the instance exists even when Configuration
        /// is null.
        /// </summary>
        public static ConfigurationManager Instance
        {
            get
            {
                instance = instance ?? restoreOrCreate();
                return instance;
            }
        }


        public delegate void RefreshWorkstationFinishedCallback();

		/// <summary>
		/// Because this is async void, the caller gets control back at the first await and learns
		/// of completion only through finish, which also runs when there are no workstations.
		/// Workstations are handled one after another: a missing image is loaded, top items are
		/// refreshed without filling groups, coupons are fetched and the password is decrypted.
		/// Those RefreshResources calls are not awaited, so their images may still be loading when
		/// finish runs.
		/// </summary>
		public async void RefreshWorkstations(RefreshWorkstationFinishedCallback finish)
        {
            if (this.Configuration?.WorkStations != null)
            {
                var logo = await this.getResImage(this.Configuration.LogoResFileName);
                this.ShopLogoImageSource = logo;
                // Checked again because Configuration can be reassigned while the logo awaits.
                if (this.Configuration?.WorkStations != null)
                {
                    foreach (var workstation in this.Configuration?.WorkStations)
                    {
                        if (workstation.ImageSrc == null)
                        {
                            logo = await this.getResImage(workstation.ImageResFileName);
                            workstation.ImageSrc = logo;
                        }

                        foreach (var item in workstation.Items)
                        {
                            this.RefreshResources(item, null, false);
                        }

                        workstation.Coupons = await ServerManager.Instance.GetCoupons( workstation.Id );
                        workstation.PlainPassword = Crypto.DecryptAes(workstation.PasswordHash);
                    }
                }

            }
            finish?.Invoke();
        }

        public delegate void RefreshResourcesFinishedCallback(Item item);

		/// <summary>
		/// Loads the item's own image if missing. With fillGroup, a group's children get images,
		/// and product children also get price labels and their variant, ready-time and option
		/// images. A product item gets its labels, and its variant and ready-time images only for
		/// non-blank names. Images already set are skipped, and callback receives the item once
		/// every await here has finished.
		/// </summary>
		public async void RefreshResources(Item item , RefreshResourcesFinishedCallback callback, bool fillGroup = true)
		{
			if(item.ImageSrc == null)
			{
				var imageSource = await getResImage( item.ImageResFileName );
				item.ImageSrc = imageSource;
			}
			if(item is Group group && fillGroup)
			{
				foreach(var sItem in group.Items)
				{
					if(sItem.ImageSrc == null)
					{
						var simageSource = await getResImage(sItem.ImageResFileName);
						sItem.ImageSrc = simageSource;
					}
					if(sItem is Product product)
					{
						product.PriceLabel = LocalLng.Products.Price;
						product.PriceFromLabel = LocalLng.Products.PriceFrom;
						if(product.ImageSrc == null)
						{
							var smallImageSource = await getResImage(product.ImageResFileName);
							product.ImageSrc = smallImageSource;
						}
						if(product.VariantSrc == null && string.IsNullOrWhiteSpace(product.VariantImageResFileName) == false)
						{
							var variantImageSource = await getResImage(product.VariantImageResFileName);
							product.VariantSrc = variantImageSource;
						}

						if( product.ReadyTimeImageSrc == null )
						{
							// Here the ready-time name is not checked for blank; a blank name just
							// makes getResImage return null.
							var readyImageSource = await getResImage(product.ReadyTimeImageResFileName);
							product.ReadyTimeImageSrc = readyImageSource;
						}

						if(product.Options != null && product.Options.Count > 0) {
							foreach(var sOption in product.Options) {
								if(sOption.OptionImageSrc == null)
								{
									var optionImageSource = await getResImage(sOption.OptionResFileName);
									sOption.OptionImageSrc = optionImageSource;
								}
							}
						}
					}
				}
			}
			if(item is Product product2)
			{
				product2.PriceLabel = LocalLng.Products.Price;
				product2.PriceFromLabel = LocalLng.Products.PriceFrom;
				if(product2.VariantSrc == null && string.IsNullOrWhiteSpace(product2.VariantImageResFileName) == false)
				{
					var readyImageSource = await getResImage( product2.VariantImageResFileName );
					product2.VariantSrc = readyImageSource;
				}

				if(product2.ReadyTimeImageSrc == null && string.IsNullOrWhiteSpace(product2.ReadyTimeImageResFileName) == false)
				{
					var readyImageSource = await getResImage( product2.ReadyTimeImageResFileName );
					product2.ReadyTimeImageSrc = readyImageSource;
				}
			}
            callback?.Invoke(item);
		}

        public int LocalConfigVersion => Factory.StorageInstance.Restore<int>("ConfigVer");

	    public void Save()
	    {
            Factory.StorageInstance.Preserve(this.Configuration);
	    }

	    /// <summary>
	    /// Clears and persists the configuration, empties the token and resets the stored version
	    /// to 0.
	    /// </summary>
	    public void Reset()
	    {
	        this.Configuration = null;
	        Save();
	        this.ShopToken = string.Empty;
	        SaveConfigVersion(0);
	    }
	    #endregion
	    
	    #endregion
	}
}
