/*
 * Drives a photo-picking screen that adds the chosen photos of one album to the shared Basket
 * singleton. For multi-photo products it keeps a list of position names from the current product,
 * shows free positions first, and gives each selected photo one name, either automatically or
 * through the view. Selection changes come in through SelectionChangeCommand, SetPositionName,
 * CancelSelection and SelectAllCommand, which re-raise SelectedQuantity and recompute
 * SelectAllMode. AddToBasketCommand checks the selection, adds the basket items and then navigates
 * to the basket preview.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MelnoLia.Forms;
using MelnoLia.Platform.Core;
using Platform.Service.CommandService;
using Xamarin.Forms;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;


namespace MobilePhotoKiosk.ViewModels
{
	[Android.Runtime.Preserve(AllMembers = true)]
	public class PhotosViewModel : BaseViewModel
	{
		#region Private members

		private Album parentAlbum;

		#endregion

		#region Public members

		public static string ParentAlbumPropertyName = "ParentAlbum";
		public static string SelectedQuantityInfoPropertyName = "SelectedQuantityInfo";
        public static string OverFreeInfoPropertyName = "OverFreeInfo";
        public static string AddToBasketButtonTextPropertyName = "AddToBasketButtonText";
        public static string SelectedQunatityPropertyName = "SelectedQuantity";
        public static string OverFreePropertyName = "OverFree";
        public static string OverFreeVisiblePropertyName = "OverFreeVisible";
        public static string QuantityAddImagePropertyName = "QuantityAddImage";
        public static string QuantitySubsImagePropertyName = "QuantitySubsImage";
        public static string CurrentSelectModePropertyName = "CurrentSelectModeImg";
        public static string AddToBasketCommandCanExecutePropertyName = "AddToBasketCommandCanExecute";
        public static string BackCommandCanExecutePropertyName = "BackCommandCanExecute";
		#endregion

		#region Commands

		private Command addToBasketCommand;
		private Command<Photo> selectionChangeCommand;
        private Command selectAllCommand;

		#endregion

		#region Events

		/// <summary>
		/// Raised after several photos change selection at once, so the view can redraw its grid.
		/// </summary>
		public EventHandler OnRefreshGrid;
		/// <summary>
		/// Raised when the view has to supply a position name for LastSelectedPhoto, which it
		/// passes back through SetPositionName.
		/// </summary>
		public EventHandler OnGetCurrentMultiPosition;

		#endregion

		#region ViewModel

		public PhotosViewModel()
		{

            DefaultQuantity = 1;
            SelectAllMode = true;
            fillMultiPhotoPositions();
		}

        /// <summary>
        /// Rebuilds multiPositions from the product's comma-separated list: positions that no photo
        /// holds are inserted at the front in their listed order, and used ones are appended. For
        /// "A,B,C" with B taken, A goes to index 0, B is appended and C is inserted at index 1,
        /// giving [A,C,B]. While Photos is null, as in the constructor, every entry is appended in
        /// listed order. Blank text returns early and keeps the previous list.
        /// </summary>
        private void fillMultiPhotoPositions()
        {
            var text = Basket.Instance.CurrentProduct.MultiPhotoPositions;
            if(string.IsNullOrWhiteSpace(text)) return;

            var temp = text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            multiPositions = new List<string>();
            int i = 0;
            foreach (var p in temp)
            {
                if (Photos == null || Photos.Any(p1 => p1.PositionNameIfNeeded == p.Trim())) multiPositions.Add(p.Trim());
                else multiPositions.Insert(i++, p.Trim());
            }
            RaisePropertyChanged(() => MultiPositions);
        }

        /// <summary>
        /// Clears the position name on every photo of the album and does nothing while no album is
        /// set.
        /// </summary>
        private void clearAllOldPositionNames()
        {
            if (Photos == null) return;
            foreach (var p in Photos)
            {
                p.PositionNameIfNeeded = string.Empty;
            }
        }

        private List<string> multiPositions;

		#endregion

        #region Public methods
        /// <summary>
        /// Undoes the last selection made through SelectionChangeCommand by deselecting that photo
        /// and freeing its position, then refreshes the counters, position order and grid.
        /// </summary>
        public void CancelSelection()
        {
            if (this.LastSelectedPhoto != null)
            {
                this.LastSelectedPhoto.PositionNameIfNeeded = string.Empty;
                this.LastSelectedPhoto.IsSelected = false;
                this.RaisePropertyChanged("SelectedQuantity");
                this.SelectAllMode = this.Photos.Any(p => !p.IsSelected);
                this.fillMultiPhotoPositions();
                if (this.OnRefreshGrid != null)
                    this.OnRefreshGrid(this, new EventArgs());
            }
        }

        /// <summary>
        /// Assigns positionName to LastSelectedPhoto. Blank names are ignored, so an empty
        /// MultiPositions during automatic naming leaves the photo unnamed.
        /// </summary>
        public async void SetPositionName(string positionName)
        {
            if (string.IsNullOrWhiteSpace(positionName)) return;

            // The name is already held by another photo, so the user is asked whether to move it.
            if (this.Photos.Any(p => p.PositionNameIfNeeded == positionName))
            { //freeing of position
                bool no = true;
                // A null task leaves `no` set to true, which takes the same path as a true answer.
                Task<bool> mess = ShowQuestion(LocalLng.Photos.ReplacePositionTitile, string.Format(LocalLng.Photos.ReplacePositionQuestion, positionName));
                if(mess != null) {
                    no = await mess;
                }
                if (!no)
                {
                    // SingleOrDefault throws if more than one photo holds the same name, so that
                    // name must stay unique per album.
                    var old = this.Photos.SingleOrDefault(p => p.PositionNameIfNeeded == positionName);
                    if (old != null)
                    {
                        old.PositionNameIfNeeded = string.Empty;
                        old.IsSelected = false;
                        this.RaisePropertyChanged("SelectedQuantity");
                        this.SelectAllMode = this.Photos.Any(p => !p.IsSelected);
                        if (this.OnRefreshGrid != null)
                            this.OnRefreshGrid(this, new EventArgs());
                    }
                    this.LastSelectedPhoto.PositionNameIfNeeded = positionName;
                }
                else
                {
                    // When the answer is not false, the view is asked again for a different
                    // position.
                    if (this.OnGetCurrentMultiPosition != null)
                        this.OnGetCurrentMultiPosition(this, new EventArgs());
                }
            }
            else this.LastSelectedPhoto.PositionNameIfNeeded = positionName;
            // Re-sorts the positions so the newly used name moves behind the free ones.
            fillMultiPhotoPositions();
        }

        #endregion

		#region Properties

        /// <summary>
        /// Null until ParentAlbum is set; callers that read it directly need an album first.
        /// </summary>
        [DependsOn("ParentAlbum")]
        public ObservableCollection<Photo> Photos
        {
            get
            {
                if (this.ParentAlbum == null)
                    return null;
                return this.ParentAlbum.Photos;
            }
        }

		public Album ParentAlbum
		{
			get
			{
				return this.parentAlbum;
			}
			set
			{
				this.Set(ref parentAlbum, value, () => this.ParentAlbum);
			}
		}

        private int defaultQuantity;
        public int DefaultQuantity
        {
            get
            {
                return this.defaultQuantity;
            }
            set
            {
                this.Set(ref defaultQuantity, value, () => this.DefaultQuantity);
            }
        }

        private bool selectAllMode;
        /// <summary>
        /// True while at least one photo is unselected, so the select-all action selects
        /// everything; after all photos are selected it flips to false and the action clears them.
        /// </summary>
        public bool SelectAllMode
        {
            get
            {
                return this.selectAllMode;
            }
            set
            {
                this.Set(ref selectAllMode, value, () => this.SelectAllMode);
            }
        }
        [DependsOn("SelectAllMode")]
        public ImageSource CurrentSelectModeImg
        {
            get
            {
                return ImageSourceManager.GetImageSource(SelectAllMode ? "checkAll.png" : "uncheckAll.png");
            }
        }
		public Photo LastSelectedPhoto { get; set; }

        /// <summary>
        /// A new Command is built on each read. It writes the current SelectAllMode into every
        /// photo, refreshes the grid and count, and then inverts the mode.
        /// </summary>
        public Command SelectAllCommand
        {
            get
            {
                return selectAllCommand = new Command(() =>
                   {
                       foreach (var p in Photos)
                       {
                           p.IsSelected = SelectAllMode;
                       }
                       if (OnRefreshGrid != null)
                           OnRefreshGrid(this, new EventArgs());
                       RaisePropertyChanged("SelectedQuantity");
                       SelectAllMode = !SelectAllMode;
                   });
            }
        }

        /// <summary>
        /// Quantities below 10 use quantityN_singleAdd.png. From 10 upward only the last digit is
        /// used, so 12 gives quantity2_add.png.
        /// </summary>
        [DependsOn("DefaultQuantity")]
        public ImageSource QuantityAddImage
        {
            get
            {
                if(DefaultQuantity<10) return ImageSourceManager.GetImageSource(string.Format("quantity{0}_singleAdd.png",DefaultQuantity));
                else return ImageSourceManager.GetImageSource(string.Format("quantity{0}_add.png",DefaultQuantity%10));
            }
        }
        /// <summary>
        /// Quantities from 10 upward use the tens digit, so 12 gives quantity1_subs.png and 25
        /// gives quantity2_subs.png.
        /// </summary>
        [DependsOn("DefaultQuantity")]
        public ImageSource QuantitySubsImage
        {
            get
            {
                if (DefaultQuantity < 10) return ImageSourceManager.GetImageSource(string.Format("quantity{0}_singleSubs.png", DefaultQuantity));
                else return ImageSourceManager.GetImageSource(string.Format("quantity{0}_subs.png", DefaultQuantity/10));
            }
        }
        public string AddToBasketButtonText
        {
            get { return LocalLng.Photos.AddToBasketButton; }
        }

        /// <summary>
        /// Counts the selected photos live and gives 0 without an album.
        /// </summary>
        public int SelectedQuantity
        {
            get
            {
                var all = this.Photos;
                return all==null? 0 : all.Count(b => b.IsSelected);
            }
        }

		[DependsOn("ParentAlbum")]
		public string Title
		{
			get
			{
				return this.parentAlbum != null ? this.parentAlbum.Name : LocalLng.Photos.UnknownAlbumTitle;
			}
		}

		[CalculatedFrom("SelectedQuantity")]
		public string SelectedQuantityInfo
		{
			get
			{
				return string.Format (LocalLng.Photos.SelectedImages, this.SelectedQuantity);
			}
		}

		[CalculatedFrom("SelectedQuantity", "Busy")]
		public bool AddToBasketCommandCanExecute
		{
			get
			{
                // Adding needs a non-busy view and at least one selected photo.
                return !this.Busy && this.SelectedQuantity > 0;
			}
		}
		[DependsOn("Busy", "RemoveViewBehindAfterShown")]
		public bool BackCommandCanExecute
		{
			get
			{
                return !this.Busy && !this.RemoveViewBehindAfterShown;
			}
		}
        /// <summary>
        /// Free positions come first, which SelectionChangeCommand relies on when it takes
        /// FirstOrDefault for automatic naming.
        /// </summary>
        public List<string> MultiPositions
        {
            get
            {
                return multiPositions;
            }
        }
		#region Commands

		public Command AddToBasketCommand
		{
			get
			{
				return this.addToBasketCommand ?? (this.addToBasketCommand = new Command(async() =>
				                                                                         {
					// Taps with nothing selected, or while busy, only show a message.
					if (!AddToBasketCommandCanExecute)
					{
						await ShowMessage(LocalLng.Photos.NoPhotoTitle, LocalLng.Photos.NoPhotoMess);
						return;
					}
                    // On an empty basket, each obligatory item of the workstation is either
                    // un-hidden, if a hidden element with the same Id exists, or added with
                    // quantity 1.
                    if(Basket.Instance.GetTotalQuantity()==0)
                    {
                        foreach(var obliItem in Basket.Instance.CurrentWorkstation.ItemsObligatory)
                        {
                            var existed = Basket.Instance.GetAllHiddenNonPhotosElement().FirstOrDefault(e => ((Item)e.Product).Id == obliItem.Id);
                            if (existed != null)
                                existed.HideInBasket = false;
                            else Basket.Instance.AddNewNoPhotosItem((Product)obliItem, 1, true);
                        }
                    }

                    bool allMultiPhotosSelected = true;
                    // Fewer selected photos than the product needs: the positions still missing
                    // are gathered for the message.
                    if(Basket.Instance.CurrentProduct.PhotosInProduct > 1 && Basket.Instance.CurrentProduct.PhotosInProduct > Photos.Count(p => p.IsSelected))
                    {
                        var tempPositions = new List<string>();
                        tempPositions.AddRange(MultiPositions);

                        foreach (var photo in Photos.Where(p => p.IsSelected && !string.IsNullOrWhiteSpace(p.PositionNameIfNeeded)))
                        {
                            if(tempPositions.Contains(photo.PositionNameIfNeeded)) tempPositions.Remove(photo.PositionNameIfNeeded);
                        }
                        // Joins the missing names with ';' and trims the trailing separator, so
                        // [B,D] becomes "B;D".
                        string list = tempPositions.Aggregate(string.Empty, (current, position) => current + position + ";");
                        list = list.Trim(';');

                        // A null flag counts as required, so the user can only go back and select
                        // more.
                        if (Basket.Instance.CurrentProduct.AllMultiPhotoElementsAreRequired ?? true)
                        {
                            await ShowMessage(LocalLng.Photos.NotAllPositionSelectedTitle, string.Format(LocalLng.Photos.NotAllPositionSelectedMessage, Basket.Instance.CurrentProduct.PhotosInProduct)+list);
                            return;
                        }

                        bool result = await ShowQuestion(LocalLng.Photos.NotAllPositionSelectedTitle, string.Format(LocalLng.Photos.NotAllPositionSelectedIgnoreMessage, Basket.Instance.CurrentProduct.PhotosInProduct)+list);

                        // A true answer aborts; only a false answer continues with the incomplete
                        // set.
                        if (result)
                            return;
                        allMultiPhotosSelected = false;
                    }

                    if (Basket.Instance.CurrentProduct.PhotosInProduct > 1)
                    {
                        // Groups the selected photos by position name. An empty name, or a name
                        // held by more than one photo, stops the add with a message.
                        var allGroups = Photos.Where(p => p.IsSelected).ToLookup(p => p.PositionNameIfNeeded, p => p.PositionNameIfNeeded);
                        foreach(var item in allGroups)
                        {
                            if (string.IsNullOrWhiteSpace(item.Key))
                            {
                                await ShowMessage(LocalLng.Photos.EmptyPositionTitle, LocalLng.Photos.EmptyPositionMessage);
                                return;
                            }
                            if (item.Count() > 1)
                            {
                                await ShowMessage(LocalLng.Photos.DoubledPositionTitle, string.Format(LocalLng.Photos.DoubledPositionMessage, item.Key, item.Count()));
                                return;
                            }
                        }
                    }
                    // A single group id ties together all items added in this pass.
                    Guid groupId = Guid.NewGuid();

                    // Option codes are joined with commas, or null when the product has no enabled
                    // options.
                    string optionCodes = Basket.Instance.CurrentProduct.EnabledOptions?.Count > 0 ? string.Join(",", Basket.Instance.CurrentProduct.EnabledOptions.Select(o => o.CurrentItem.Code)) : null;
                    bool firstFounded = false;
                    foreach (var photo in Photos.Where(p => p.IsSelected))
					{
						// Both LoadSources flags are passed before the photo is added to the
						// basket.
						photo.LoadSources (false, true);

                        if (Basket.Instance.CurrentProduct.IsMultiPhotoProduct)
                        {
                            // With a complete set, the item whose position equals the first entry
                            // of MultiPositions is marked as the first one of the group.
                            if (allMultiPhotosSelected)
                            {
                                var isFirst = MultiPositions.First() == photo.PositionNameIfNeeded;
                                Basket.Instance.AddNewMultiPhotoItem(photo, groupId, photo.PositionNameIfNeeded, isFirst, optionCodes, DefaultQuantity);
                                // Position names are cleared once the photo is added, so they can
                                // be used again on the next pass.
                                photo.PositionNameIfNeeded = string.Empty;
                                firstFounded |= isFirst;
                            }
                            else
                            {
                                // With an incomplete set, the first photo processed is marked
                                // first instead, since the first position may be missing.
                                Basket.Instance.AddNewMultiPhotoItem(photo, groupId, photo.PositionNameIfNeeded, !firstFounded, optionCodes, DefaultQuantity);
                                photo.PositionNameIfNeeded = string.Empty;
                                firstFounded = true;
                            }

                        }
                        else Basket.Instance.AddNewItem(photo, optionCodes, DefaultQuantity);
						// Counts how often this photo has been put in the basket and deselects it,
						// so the grid starts empty on return.
						photo.InBasketUsed++;
						photo.IsSelected = false;
					}
                    base.onNavigationPushAsync(new BasketPreviewView(false));
				}));
			}
		}

		#endregion

		/// <summary>
		/// Allows going to the basket only when it is not empty and the product either uses at most
		/// one photo or exactly PhotosInProduct photos are selected. For example, with
		/// PhotosInProduct 3 and 2 selected, it returns false.
		/// </summary>
		public override async Task<bool> NavigateToBasketRequest()
		{
            if (Basket.Instance.GetTotalQuantity() == 0)
                return false;
            if (Basket.Instance.CurrentProduct.PhotosInProduct <= 1)
                return true;
            if (Basket.Instance.CurrentProduct.PhotosInProduct > 1 && Basket.Instance.CurrentProduct.PhotosInProduct == Photos.Count(p=>p.IsSelected))
                return true;
            return false;
		}

        public override void OnViewShow ()
		{
			base.OnViewShow ();
		}

        /// <summary>
        /// Calls ForceGC on the gallery before the base back action runs.
        /// </summary>
        public override Task<bool> DefaultBackAction()
		{
            Factory.GalleryInstance.ForceGC (false, true);

			return base.DefaultBackAction ();
		}
        private void refreshFinished()
        {
        }		

		#region Commands

		/// <summary>
		/// The photo's IsSelected has already changed when this runs, so the command handles the
		/// new state.
		/// </summary>
		public Command<Photo> SelectionChangeCommand
		{
			get
			{
				return selectionChangeCommand ?? (selectionChangeCommand = new Command<Photo>(photo => 
                                                                                              {
                                   this.RaisePropertyChanged("SelectedQuantity");
                                   this.SelectAllMode = this.Photos.Any(p=>!p.IsSelected);
                                   if (photo.IsSelected)
                                   {
                                       // Newly selected photos become LastSelectedPhoto, which
                                       // SetPositionName and CancelSelection act on.
                                       this.LastSelectedPhoto = photo;
                                       if (Basket.Instance.CurrentProduct.IsMultiPhotoProduct)
                                       {
                                           if (Basket.Instance.CurrentProduct.UseAutoNameForMultiPhotoElements)
                                           {
                                               // Automatic naming takes the first free position.
                                               this.SetPositionName(multiPositions.FirstOrDefault());
                                           }
                                           else
                                           {
                                               // Without automatic naming, the view is asked to
                                               // pick the position.
                                               if (this.OnGetCurrentMultiPosition != null)
                                                   this.OnGetCurrentMultiPosition(this, new EventArgs());
                                           }
                                       }
                                   }
                                   else
                                   {
                                       // Deselecting frees the photo's position and puts it back
                                       // among the free ones.
                                       photo.PositionNameIfNeeded = string.Empty;
                                       this.fillMultiPhotoPositions();
                                   }
                               }));
			}
		}

		#endregion

        #endregion
	}
}
