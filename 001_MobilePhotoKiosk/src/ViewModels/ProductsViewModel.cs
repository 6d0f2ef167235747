using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using MelnoLia.Forms;
using Platform.Service.CommandService;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class ProductsViewModel : BaseViewModel
    {
        #region Events/Objects

        /// <summary>
        /// Occurs when finish initialize.
        /// </summary>
        public event EventHandler FinishInitialize;

        public event EventHandler ClearHoldAsRootViewFlag;

        public event EventHandler CancelSelection;

        #endregion

        #region Constructor

        #endregion

        #region Commands

        private Command<Item> openProduct = null;

        #endregion

        public static string ItemsPropertyName = "Items";
        public static string BackCommandCanExecutePropertyName = "BackCommandCanExecute";

        public static string NoProductInfoVisiblePropertyName = "NoProductInfoVisible";
        public static string NoProductInfoMessagePropertyName = "NoProductInfoMessage";

        public ProductsViewModel()
        {
            this.Title = LocalLng.Products.Title;
        }

        /// <summary>
        /// Enumarates the Load Grid. 
        /// </summary>
        private void enumarateFinied()
        {
            this.Busy = false;

            Device.BeginInvokeOnMainThread(() =>
            {
                this.RaisePropertyChanged(ProductsViewModel.ItemsPropertyName);

                // Workaround: UI && Xamarin Forms Bug - It is resulting in performing the touch end before the touch start on some grid items.
                Task.Factory.StartNew(() => Thread.Sleep(1000)).ContinueWith(c =>
                {
                    foreach (var a in this.Items)
                    {
                        a.Name = a.Name.Trim() + " ";
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());

                this.FinishInitialize?.Invoke(null, System.EventArgs.Empty);
            });
        }


        #region Objects

        #region Products
        ObservableCollection<Item> items = null;
        public ObservableCollection<Item> Items
        {
            get
            {
                return items;
            }
            set
            {
                Set(ref items, value, nameof(Items));
            }
        }

        [DependsOn(nameof(Items))]
        public bool NoProductInfoVisible => (this.Items == null || this.Items.Count == 0);
        public string NoProductInfoMessage => LocalLng.Products.NoProductMessage;

        [DependsOn(nameof(Busy))]
        public bool OpenProductCanExecute
        {
            get
            {
                return !this.Busy;
            }
        }

        [DependsOn(nameof(Busy), nameof(RemoveViewBehindAfterShown))]
        public bool BackCommandCanExecute
        {
            get
            {
                return !this.Busy && !this.RemoveViewBehindAfterShown;
            }
        }


        /// <summary>
        /// Opens the product view after refresh.
        /// </summary>
        /// <param name="item">The item.</param>
        private async void openProductViewAfterRefresh(Item item)
        {
            var gItem = item as Group;
            // Workaround: refresh local storage
            if (gItem?.Items == null || gItem.Items.Count == 0)
            {
                Busy = false;
                await this.ShowMessage(LocalLng.Products.Title, LocalLng.Products.NoProductMessage);
                this.CancelSelection?.Invoke(this, System.EventArgs.Empty);
            }
            else
            {
                if (gItem.Type == GroupType.SubGroup)
                {
                    var vP = new ProductsView();
                    vP.ViewModel.Items = gItem.Items;
                    this.Busy = false;
                    this.onNavigationPushAsync(vP);
                }
                else
                {
                    var vP = new ProductDetailsView();
                    vP.ViewModel.Product = gItem.Items[0] as Product;
                    this.Busy = false;
                    this.onNavigationPushAsync(vP);
                }
            }
        }

        public Command<Item> OpenProduct
        {
            get
            {
                return this.openProduct ?? (this.openProduct = new Command<Item>(a =>
                {
                    if (!this.OpenProductCanExecute)
                        return;

                    this.Busy = true;
                    if (a.IsLeaf)
                    {
                        var v = new ProductDetailsView();
                        v.ViewModel.Product = a as Product;
                        this.Busy = false;
                        this.onNavigationPushAsync(v);
                    }
                    else if (a is Group)
                    {
                        // Workaround: refresh local storage
                        ConfigurationManager.Instance.RefreshResources(a, this.openProductViewAfterRefresh, true);
                    }
                }));
            }
        }

        /// <summary>
        /// Defaults the back action. Return false if you want to let it proceed. Otherwise, return true to cancel the back navigation.
        /// </summary>
        /// <returns>False when we want to the let the default back action proceed; true if we are interrupting to do something.</returns>
        public override async Task<bool> DefaultBackAction()
        {
            // Wenn der Viewmodel für den ersten Schritt bzw. die Root ist, dann kontrollieren, ob der Warenkorb noch Artikel hat
            if (this.IsRootProductView && Basket.Instance.ReadyBasketItems.Any())
            {
                var mess = await this.ShowQuestion(LocalLng.Products.LostBasketTitle, LocalLng.Products.LostBasket);
                if (!mess)
                    return false;
                Basket.Instance.Clear();
            }

            this.ClearHoldAsRootViewFlag?.Invoke(this, EventArgs.Empty);

            // IMPORTANT: default true for automatically back action
            return true;
        }

        /// <summary>
        /// Brings the user to the basket. Return false if navigating to the basket is NOT allowed from this view.
        /// </summary>
        /// <returns><c>False</c> when we do not want to navigate to the basket. <c>True</c> when we do want to navigate to the basket.</returns>
        public override async Task<bool> NavigateToBasketRequest()
        {
            return Basket.Instance.GetTotalQuantity() != 0;
        }

        /// <summary>
        /// Called when [view show].
        /// </summary>
        public override void OnViewShow()
        {
            this.enumarateFinied();
            base.OnViewShow();
        }

        #endregion


        #endregion
    }
}
