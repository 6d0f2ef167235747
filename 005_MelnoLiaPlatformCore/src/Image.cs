/*
 * Base image wrapper that creates its Xamarin.Forms ImageSource lazily. The first read of
 * ImageSource while it is null asks the derived SetImageSource to produce one. LastAccess is the
 * value Gallery.ForceGC sorts on when it frees the least recently used thumbnails.
 */
using System;
using Xamarin.Forms;
using MelnoLia.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class Image : ObservableObject, IDisposable
    {
        private ImageSource imageSource;
        protected bool IsImageSourceRequested = false;

        public abstract void Dispose();
        public abstract void SetImageSource();

        private int width;

        public int Width
        {
            set { this.width = value; }
        }

        private int height;

        public int Height
        {
            set { this.height = value; }
        }

        public long LastAccess { get; set; }

        /// <summary>
        /// Derived classes set IsImageSourceRequested to stop repeated SetImageSource calls while a
        /// source is pending; assigning a source clears that flag.
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                if (this.imageSource == null && !this.IsImageSourceRequested)
                {
                    this.SetImageSource();
                }
                return this.imageSource;
            }
            set
            {
                this.IsImageSourceRequested = false;
                this.Set(ref imageSource, value);
            }
        }
    }
}
