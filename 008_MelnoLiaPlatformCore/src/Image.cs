/*
 * Base for a displayable image with a size and a last-access time; its ImageSource is requested
 * lazily through the subclass's SetImageSource.
 */
using System;
using MelnoLia.Forms;
using Xamarin.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class Image : ObservableObject, IDisposable
    {
        private ImageSource imageSource;

        public int Width { get; set; }
        public int Height { get; set; }
        public long LastAccess { get; set; }

        public ImageSource ImageSource
        {
            get
            {
                // SetImageSource is called only while there is no source and the flag is false.
                // Assigning a source clears the flag, so a later null value can trigger a new
                // request.
                if (imageSource == null && !IsImageSourceRequested)
                {
                    SetImageSource();
                }

                return imageSource;
            }
            set
            {
                IsImageSourceRequested = false;
                Set(ref imageSource, value);
            }
        }


        public abstract void Dispose();

        protected bool IsImageSourceRequested;

        public abstract void SetImageSource();
    }
}
