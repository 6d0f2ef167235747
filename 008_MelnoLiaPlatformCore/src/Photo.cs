/*
 * Holds one photo's selection, order quantity and image cache state, and leaves cache filling,
 * header loading and source preparation to derived classes through abstract members. The
 * CachePath, CacheFullScreenPath and Thumbnail getters start those loads lazily whenever their
 * value is still missing, and flags stop some of these requests from repeating. LoadSources lets
 * the derived class prepare first, then marks the thumbnail source as required, which sets the
 * thumbnail's image source once a thumbnail exists. DisposeThumbnail clears the thumbnail and its
 * flags, so the next Thumbnail read loads the header again.
 */
using System;
using System.Threading.Tasks;
using MelnoLia.Forms;

namespace MelnoLia.Platform.Core
{
	public abstract class Photo : ObservableObject, IEquatable<Photo>, IComparable<Photo>
	{
		private bool isLoaded;
		private Image thumbnail;
		/// <summary>
		/// Set before LoadHeader runs, so repeated Thumbnail reads or LoadHeaderIfNotLoaded calls
		/// start header loading once; DisposeThumbnail resets it.
		/// </summary>
		protected bool loadHeaderRaised = false;
		/// <summary>
		/// Limits FillCache to one call from CachePath reads while the path stays empty; nothing
		/// here resets it.
		/// </summary>
		protected bool cacheFillRaised = false;
		private bool fullScreenNeighborhood = false;
		private bool fullScreenMain = false;
		/// <summary>
		/// True while the thumbnail is being disposed, so a reentrant DisposeThumbnail call returns
		/// at once.
		/// </summary>
		protected bool thumbnailDisposing = false;
		private bool isThumbnailSourceLoaded = false;
		private bool isThumbnailSourceRequired;
		private bool corrupted = false;
		private string cachePath;
		private bool isSelected;
		private int temporaryQuantity;
		private string cacheFullScreenPath;
		private long size;
		private uint indexInAlbum;
		private bool currentlyFullScreenLoading = false;

		public event EventHandler SelectionChanged;
		public event EventHandler QuantityChanged;

		public DateTime Date { get; set; }
		public string Path { get; set; }
		public string Name { get; set; }
		public string OriginalName { get; set; }
		public long Size { set { size = value; } }
		public Album Album { get; set; }
		public uint IndexInAlbum { set { indexInAlbum = value; } }

		public int InBasketUsed { get; set; }

		public bool IsSelected
		{
			get { return this.isSelected; }
			set
			{
				// The old value is taken before Set, so SelectionChanged fires on false to true
				// but not on true to true.
				var wasSelected = this.isSelected;
				this.Set(ref this.isSelected, value);

				if (wasSelected != value)
				{
					SelectionChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public int TemporaryQuantity
		{
			get { return this.temporaryQuantity; }
			set
			{
				var before = this.temporaryQuantity;
				this.Set(ref this.temporaryQuantity, value);

				if (before != value)
				{
					QuantityChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public string PositionNameIfNeeded { get; set; }

		public bool IsRepresentativePhoto { get; set; }

		public bool FullScreenNeighborhood
		{
			set
			{
				fullScreenNeighborhood = value;

				// Setting true fills the full-screen cache only when no path is cached yet;
				// setting false just records the flag.
				if (value && string.IsNullOrEmpty(cacheFullScreenPath))
				{
					FillFullScreenCache();
				}
			}
		}

		public bool FullScreenMain
		{
			set
			{
				fullScreenMain = value;

				if (value && string.IsNullOrEmpty(cacheFullScreenPath))
				{
					FillFullScreenCache();
				}
			}
		}

		public string CachePath
		{
			get
			{
				if (string.IsNullOrEmpty(cachePath) && !cacheFillRaised)
				{
					cacheFillRaised = true;
					FillCache();
				}

				return cachePath;
			}
			set { this.Set(ref this.cachePath, value); }
		}

		public string CacheFullScreenPath
		{
			get
			{
				// No flag guards this, so every read with an empty path calls FillFullScreenCache
				// again.
				if (string.IsNullOrEmpty(cacheFullScreenPath))
				{
					FillFullScreenCache();
				}

				return cacheFullScreenPath;
			}
			set { this.Set(ref this.cacheFullScreenPath, value); }
		}

		public Image Thumbnail
		{
			get
			{
				// The first read of an unloaded photo starts header loading and returns the
				// current thumbnail, which may still be null.
				if (!IsLoaded && !loadHeaderRaised)
				{
					loadHeaderRaised = true;
					LoadHeader();
				}

				return thumbnail;
			}
			set { this.Set(ref this.thumbnail, value); }
		}

		public bool IsLoaded
		{
			get { return this.isLoaded; }
			set { this.Set(ref this.isLoaded, value); }
		}

		public bool Corrupted => corrupted;

		public bool IsThumbnailSourceLoaded
		{
			get { return this.isThumbnailSourceLoaded; }
			set { this.Set(ref this.isThumbnailSourceLoaded, value); }
		}

		protected bool IsCurrentlyFullScreenLoading => currentlyFullScreenLoading;

		public bool IsThumbnailSourceRequired
		{
			get { return isThumbnailSourceRequired; }
			set
			{
				// Requiring the source while it is not loaded yet starts loading at once; any
				// other assignment only stores the value.
				if (value == true && isThumbnailSourceLoaded == false)
				{
					isThumbnailSourceRequired = true;
					LoadImageAndThumbnailSources();
				}
				else
				{
					isThumbnailSourceRequired = value;
				}
			}
		}

		public abstract void FillFullScreenCache();
		public abstract void FillCache();
		public abstract void LoadHeader();

		public virtual int? Width { get; set; }
		public virtual int? Height { get; set; }

		public abstract bool Equals(Photo other);
		protected abstract void prepareForSourceLoading(bool loadImage, bool loadThumbnail);

		public void LoadImageAndThumbnailSources()
		{
			// Reading Thumbnail here may itself start header loading; with no thumbnail yet,
			// IsThumbnailSourceLoaded stays false so a later call can try again.
			if (!IsThumbnailSourceLoaded && IsThumbnailSourceRequired
				&& Thumbnail != null)
			{
				Thumbnail.SetImageSource();
				IsThumbnailSourceLoaded = true;
			}
		}

		public void LoadHeaderIfNotLoaded()
		{
			if (!IsLoaded && !loadHeaderRaised)
			{
				loadHeaderRaised = true;
				LoadHeader();
			}
		}

		const int TIMEOUT = 5000;

		public async Task WaitForHeaderLoading()
		{
			// if already ok, return
			if (IsLoaded || (!IsLoaded && !loadHeaderRaised))
				return;

			// otherwise, wait for timeout
			var begin = Environment.TickCount;

			// Polls every 50 ms and stops once about 5000 ms have passed since begin, which is
			// roughly 100 rounds.
			do
			{
				await Task.Delay(50);

				// if finished before timeout, break
				if (IsLoaded || Corrupted)
					break;
			}
			while ((Environment.TickCount - begin) < TIMEOUT);
		}

		public void LoadSources(bool loadImage, bool loadThumbnail)
		{
			// The derived class prepares first, because setting IsThumbnailSourceRequired may set
			// the thumbnail's image source right away.
			prepareForSourceLoading(loadImage, loadThumbnail);
			IsThumbnailSourceRequired = loadThumbnail;
		}

		public virtual void DisposeThumbnail(bool fullDisposing = true)
		{
			if (thumbnailDisposing)
				return;

			if (thumbnail != null)
			{
				// The flag is held around Dispose so that a reentrant call made from inside it
				// returns early.
				thumbnailDisposing = true;
				thumbnail.Dispose();
				thumbnailDisposing = false;
			}

			thumbnail = null;
			IsLoaded = false;
			loadHeaderRaised = false;
		}

		public int CompareTo(Photo other)
		{
			// Orders photos by Date only, so two photos with equal dates compare as 0; other must
			// not be null.
			return this.Date.CompareTo(other.Date);
		}
	}
}
