using System;
using System.Threading.Tasks;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{

    public class PhotoDroid : Photo
    {        
        protected volatile bool IsCurrentyLoadingThumbnail = false;
        protected volatile bool IsCurrentySaveToCache = false;
        protected volatile bool IsCurrentySaveToFullImageCache = false;

        public static Core.Image ThumbnailPlaceholder { get; set; }

        private int? width, height;

        public long ID { get; private set; }
        public int Rotation { get; private set; }

        public PhotoDroid(long id, string name, string path, Album album, DateTime date, long size, int rotation)
        {
            this.IndexInAlbum = (uint)album.Photos.Count;

            this.Name = name;
            this.OriginalName = name;
            this.Path = path;
            this.Album = album;
            this.Date = date;
            this.Size = size;
            this.ID = id;
            this.Rotation = rotation;
        }
        private void setImageSize()
        {
            #if !NO_UI
            System.Drawing.Size imageSize = BitmapHelper.GetBitmapSize(Path);

            if (Rotation == 90 || Rotation == 270)
            {
                this.Width = imageSize.Height;
                this.Height = imageSize.Width;
            }
            else
            {
                this.Width = imageSize.Width;
                this.Height = imageSize.Height;
            }
            #endif
        }

        public override bool Equals(Photo other)
        {
            if (!IsLoaded)
                return false;

            if (other == null)
                return false;

            if (!other.IsLoaded)
                return false;

            return Path.Equals(other.Path);
        }


        protected override void prepareForSourceLoading(bool loadImage, bool loadThumbnail)
        {
        }
        private static readonly object syncRoot = new object();

        public override void FillFullScreenCache()
        {
            if (IsCurrentlyFullScreenLoading)
                return;

            if (IsCurrentySaveToFullImageCache)
                return;

            if (Album == null)
                throw new NullReferenceException("Album");

            IsCurrentySaveToFullImageCache = true;

            {
            Task<bool> task = new Task<bool>(() =>
            {
                string cacheId = Core.LocalCache.PathToId(Path, Date) + "_full";
                string cachePath = LocalCacheDroid.GetCachePath(cacheId);


                if (System.IO.File.Exists(cachePath))
                {
                    CacheFullScreenPath = cachePath;
                }
                else
                {
                    Android.Graphics.Bitmap fullScreenBitmap = BitmapHelper.DecodeBitmap(Path, ID, GlobalsDroid.RequestedImageScreenWidth,
                        GlobalsDroid.RequestedImageScreenHeight, Rotation);

                    CacheFullScreenPath = LocalCacheDroid.SaveToCachedAndDispose(fullScreenBitmap, cacheId, false, GlobalsDroid.RequestedImageScreenWidth, false);
                }

                return true;
            });

            task.ContinueWith(t => IsCurrentySaveToFullImageCache = false);

            task.Start();
            }
        }
        public override void FillCache()
        {
            if (IsCurrentyLoadingThumbnail)
                return;

            if (IsCurrentySaveToCache)
                return;

            if (Album == null)
                throw new NullReferenceException("Album");

            IsCurrentySaveToCache = true;

            {

            Task<bool> task = new Task<bool>(() =>
            {
                string cacheId = Core.LocalCache.PathToId(Path, Date);
                string cachePath = LocalCacheDroid.GetCachePath(cacheId);


                if (System.IO.File.Exists(cachePath))
                {
                    CachePath = cachePath;
                }
                else
                {
                    Android.Graphics.Bitmap thumbnail = BitmapHelper.DecodeBitmap(Path, ID, GlobalsDroid.RequestedThumbnailWidth, GlobalsDroid.RequestedThumbnailHeight, Rotation);
                    CachePath = LocalCacheDroid.SaveToCachedAndDispose(thumbnail, cacheId, false, GlobalsDroid.RequestedThumbnailWidth, false);
                }

                return true;
            });

            task.ContinueWith(t => IsCurrentySaveToCache = false);

            task.Start();
            }
        }
        public override void LoadHeader()
        {
            if (IsCurrentyLoadingThumbnail)
                return;

            if (Album == null)
                throw new NullReferenceException("Album");

            Thumbnail = ThumbnailPlaceholder;

            IsCurrentyLoadingThumbnail = true;

            {


            Task<Android.Graphics.Bitmap> task = new Task<Android.Graphics.Bitmap>(() =>
            {
                string cacheId = Core.LocalCache.PathToId(Path, Date);
                CachePath = LocalCacheDroid.GetCachePath(cacheId);

                Core.Image thumbnail = LocalCacheDroid.GetImage(cacheId, false);

                if (thumbnail != null)
                {
                    return ((ImageDroid)thumbnail).Bitmap;
                }

                Android.Graphics.Bitmap bitmap = BitmapHelper.DecodeBitmap(Path, ID, GlobalsDroid.RequestedThumbnailWidth, GlobalsDroid.RequestedThumbnailHeight, Rotation);

                thumbnail = LocalCacheDroid.ConvertToCached(bitmap, cacheId, false, GlobalsDroid.RequestedThumbnailWidth, false);

                return ((ImageDroid)thumbnail)?.Bitmap;
            });

            task.ContinueWith(t =>
            {
                if (t.Result == null)
                {
                    // There is not enough memory to load thumbnail
                    Album.ForceGC();
                    return;
                }

                    Thumbnail = new ImageDroid(t.Result);
                    IsLoaded = true;
                }, TaskContinuationOptions.OnlyOnRanToCompletion);

            task.ContinueWith(t => IsCurrentyLoadingThumbnail = false);

            task.Start();
            }
        }

        public override void DisposeThumbnail(bool fullDisposing = true)
        {
            // Until the photo is loaded its thumbnail is the placeholder that all photos share.
            if (!IsLoaded)
                Thumbnail = null;
            base.DisposeThumbnail(fullDisposing);
        }

        public override int? Width
        {
            get
            {
                if (!width.HasValue)
                    setImageSize();
                return width;
            }
            set
            {
                width = value;
            }
        }
        public override int? Height
        {
            get
            {
                if (!height.HasValue)
                    setImageSize();
                return height;
            }
            set
            {
                height = value;
            }
        }
    }
}
