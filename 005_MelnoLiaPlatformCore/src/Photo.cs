/*
 * Base photo model that loads in stages: first the header and thumbnail, then optional full-screen
 * images and their ImageSources. Reading Thumbnail or FullScreenImage, or setting FullScreenMain
 * or FullScreenNeighborhood, starts the abstract LoadHeader or LoadFullScreenImage once, guarded
 * by loadHeaderRaised and IsCurrentlyFullScreenLoading. LoadSources marks which ImageSources are
 * wanted, and the Required setters then call LoadImageAndThumbnailSources. The dispose methods
 * free images and reset the flags so a later access reloads them.
 */
using System;
using MelnoLia.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class Photo : ObservableObject, IEquatable<Photo>, IComparable<Photo>
    {
        public DateTime Date { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string OriginalName { get; set; }
        public long Size { get; set; }
        public Album Album { get; set; }

        private uint indexInAlbum;

        public uint IndexInAlbum
        {
            set { this.indexInAlbum = value; }
        }

        /// <summary>
        /// Cleanup frees a photo only when this count is zero, unless Gallery.ForceGC is told not
        /// to keep basket items.
        /// </summary>
        public int InBasketUsed { get; set; }

        public bool IsSelected { get; set; }

        public string PositionNameIfNeeded { get; set; }

        /// <summary>
        /// Representative photos are never freed by the ForceGC methods in Album or Gallery.
        /// </summary>
        public bool IsRepresentativePhoto { get; set; }

        private bool fullScreenNeighborhood;
        /// <summary>
        /// Turning this on for a photo with no full-screen image starts loading one; turning it off
        /// frees nothing.
        /// </summary>
        public bool FullScreenNeighborhood
        {
            get
            {
                return this.fullScreenNeighborhood;
            }
            set
            {
                this.fullScreenNeighborhood = value;

                if (value && this.fullScreenImage == null)
                    this.initalizeFullScreenImage();
            }
        }

        private bool fullScreenMain;
        public bool FullScreenMain
        {
            get
            {
                return this.fullScreenMain;
            }
            set
            {
                this.fullScreenMain = value;
                if (value && this.fullScreenImage == null)
                    this.initalizeFullScreenImage();
            }
        }

        private Image thumbnail;
        /// <summary>
        /// The first read before the header is loaded starts LoadHeader and may still return null
        /// until the derived class assigns a thumbnail. Later reads do not start loading again
        /// until DisposeThumbnail clears loadHeaderRaised.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                if (!this.IsLoaded && !loadHeaderRaised)
                {
                    this.loadHeaderRaised = true;
                    LoadHeader();
                }
                return this.thumbnail;
            }
            set
            {
                this.Set(ref thumbnail, value);
            }
        }

        protected Image fullScreenImage;
        /// <summary>
        /// Returns the full-screen image only when it is both loaded and assigned. Otherwise it
        /// starts loading and returns the thumbnail instead, so callers get the thumbnail, or null,
        /// until the full image is ready.
        /// </summary>
        public Image FullScreenImage
        {
            get
            {
                if (this.IsFullScreenLoaded && this.fullScreenImage != null)
                    return this.fullScreenImage;
                this.initalizeFullScreenImage();
                return this.thumbnail;
            }
            set
            {
                this.Set(ref this.fullScreenImage, value);
            }
        }

        private bool isFullScreenLoaded;
        public bool IsFullScreenLoaded
        {
            get
            {
                return this.isFullScreenLoaded;
            }
            set
            {
                this.Set(ref this.isFullScreenLoaded, value);
            }
        }

        protected bool IsCurrentlyFullScreenLoading { get; set; }

        protected bool IsWaitingForFullScreenImage { set; private get; }

        private bool isLoaded;
        public bool IsLoaded
        {
            get
            {
                return this.isLoaded;
            }
            set
            {
                this.Set(ref this.isLoaded, value);
            }
        }

        protected bool loadHeaderRaised;

        /// <summary>
        /// If the header has not been requested yet, requests it, records that a full-screen image
        /// is waiting, and returns. Otherwise starts LoadFullScreenImage unless one is already
        /// loading or loaded. A second call while the header is still loading therefore goes
        /// straight to LoadFullScreenImage.
        /// </summary>
        private void initalizeFullScreenImage()
        {
            if (!IsLoaded && !this.loadHeaderRaised)
            {
                this.loadHeaderRaised = true;
                this.IsWaitingForFullScreenImage = true;
                this.LoadHeader();
                return;
            }
            if (!this.IsCurrentlyFullScreenLoading && !this.IsFullScreenLoaded)
                this.LoadFullScreenImage();
        }

        private bool corrupted;

        public bool Corrupted
        {
            get
            {
                return this.corrupted;
            }
        }

        private bool isImageSourceLoaded;
        public bool IsImageSourceLoaded
        {
            get
            {
                return this.isImageSourceLoaded;
            }
            set
            {
                this.Set(ref this.isImageSourceLoaded, value);
            }
        }

        private bool isThumbnailSourceLoaded;
        public bool IsThumbnailSourceLoaded
        {
            get
            {
                return this.isThumbnailSourceLoaded;
            }
            set
            {
                this.Set(ref this.isThumbnailSourceLoaded, value);
            }
        }

        /// <summary>
        /// Sets each ImageSource only once, when it is required and not yet loaded. Reading
        /// FullScreenImage here can itself start full-screen loading and returns the thumbnail
        /// until that finishes, so SetImageSource may run on the thumbnail object.
        /// </summary>
        public void LoadImageAndThumbnailSources()
        {
            if (!IsImageSourceLoaded && this.IsImageSourceRequired)
            {
                if (this.FullScreenImage != null)
                {
                    this.FullScreenImage.SetImageSource();
                    this.IsImageSourceLoaded = true;
                }
            }

            if (!IsThumbnailSourceLoaded && this.IsThumbnailSourceRequired)
            {
                if (this.Thumbnail != null)
                {
                    this.Thumbnail.SetImageSource();
                    this.IsThumbnailSourceLoaded = true;
                }
            }
        }

        protected bool thumbnailDisposing;
        protected bool fullScreenlDisposing;

        public void LoadHeaderIfNotLoaded()
        {
            if (!this.IsLoaded && !this.loadHeaderRaised)
            {
                this.loadHeaderRaised = true;
                this.LoadHeader();
            }
        }

        /// <summary>
        /// The derived prepare hook runs first. Then the two Required setters start loading for
        /// each flag set to true whose source is not yet loaded. For example, (false, true), as
        /// used for a representative photo, loads only the thumbnail source.
        /// </summary>
        public void LoadSources(bool loadImage, bool loadThumbnail)
        {
            prepareForSourceLoading(loadImage, loadThumbnail);
            this.IsImageSourceRequired = loadImage;
            this.IsThumbnailSourceRequired = loadThumbnail;
        }

        protected abstract void prepareForSourceLoading(bool loadImage, bool loadThumbnail);

        public abstract void LoadHeader();
        public abstract void LoadFullScreenImage();

        /// <summary>
        /// The disposing flag makes re-entrant calls return early while the image's Dispose runs.
        /// Nothing happens unless the full-screen image is both loaded and assigned.
        /// </summary>
        public virtual void DisposeFullScreenImage(bool fullDisposing = true)
        {
            if (this.fullScreenlDisposing)
                return;
            if (this.IsFullScreenLoaded && this.fullScreenImage != null)
            {
                this.fullScreenlDisposing = true;
                this.fullScreenImage.Dispose();
                this.fullScreenlDisposing = false;
                this.fullScreenImage = null;
                this.IsFullScreenLoaded = false;
            }
        }

        /// <summary>
        /// Unlike the full-screen case, the reset runs even when there is no thumbnail: IsLoaded
        /// and loadHeaderRaised go false, so the next Thumbnail read loads the header again.
        /// </summary>
        public virtual void DisposeThumbnail(bool fullDisposing = true)
        {
            if (this.thumbnailDisposing)
                return;
            if (thumbnail != null)
            {
                thumbnailDisposing = true;
                thumbnail.Dispose();
                thumbnailDisposing = false;
            }
            this.thumbnail = null;
            this.IsLoaded = false;
            this.loadHeaderRaised = false;
        }

        public abstract bool Equals(Photo other);

        private bool isImageSourceRequired;
        public bool IsImageSourceRequired
        {
            get
            {
                return this.isImageSourceRequired;
            }
            // Setting true starts loading only while the source is not yet loaded; setting false
            // just clears the flag and frees nothing.
            set
            {
                if (value && !this.isImageSourceLoaded)
                {
                    this.isImageSourceRequired = true;
                    this.LoadImageAndThumbnailSources();
                }
                else
                {
                    this.isImageSourceRequired = value;
                }
            }
        }

        private bool isThumbnailSourceRequired;
        public bool IsThumbnailSourceRequired
        {
            get
            {
                return this.isThumbnailSourceRequired;
            }
            set
            {
                if (value && !this.isThumbnailSourceLoaded)
                {
                    this.isThumbnailSourceRequired = true;
                    this.LoadImageAndThumbnailSources();
                }
                else
                {
                    this.isThumbnailSourceRequired = value;
                }
            }
        }

        public virtual int? Width { get; set; }
        public virtual int? Height { get; set; }

        /// <summary>
        /// Orders photos by Date, oldest first.
        /// </summary>
        public int CompareTo(Photo other)
        {
            return this.Date.CompareTo(other.Date);
        }
    }
}
