/*
 * Holds an Android bitmap as a shared Image. It copies the bitmap's width and height when
 * constructed, and sets LastAccess to the tick count on every get or set of the bitmap.
 * SetImageSource builds the ImageSource only once, from a factory that encodes the bitmap as
 * full-quality JPEG. Dispose frees the native bitmap and clears the reference, so later
 * SetImageSource calls return early.
 */
using Android.Graphics;
using MelnoLia.Platform.Core;
using System;
using System.IO;
using Xamarin.Forms;

namespace MelnoLia.Platform.Droid
{
    public class ImageDroid : MelnoLia.Platform.Core.Image
    {

        private bool disposed;
        private Bitmap bitmap;
        /// <summary>
        /// A null bitmap, or one whose size throws when read, leaves the bitmap reference null.
        /// </summary>
        public ImageDroid(Bitmap bitmap) : base()
        {
            if (bitmap != null)
            {
                try
                {
                    Bitmap = bitmap;
                    Width = Bitmap.Width;
                    Height = Bitmap.Height;
                }
                catch (Exception)
                {
                    Bitmap = null;
                }
            }
        }
        
        public Bitmap Bitmap { 
            get
            {
                LastAccess = Environment.TickCount;
                return this.bitmap;
            }    
                
            set
            {
                LastAccess = Environment.TickCount;
                this.bitmap = value;
            }    
        }

        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public override void SetImageSource()
        {
            if (Bitmap == null || IsImageSourceRequested)
                return;

            this.IsImageSourceRequested = true;

            ImageSource imageSource = ImageSource.FromStream(() =>
            {
                var memoryStream = new MemoryStream();
                Bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, memoryStream);
                // Rewinds the stream so the reader starts at the first JPEG byte instead of its
                // end.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return memoryStream;
            });
            ImageSource = imageSource;
        }
        

        /// <summary>
        /// The disposed flag makes repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (Bitmap is Bitmap bitmap)
                        bitmap.Dispose();
                }
                Bitmap = null;
                this.disposed = true;
            }
        }
    }
}
