/*
 * Base for a stream that reads a photo's image data. Initialize sets it up with the photo and its
 * gallery, and it reports reading progress through an event.
 */
using System;
using System.IO;

namespace MelnoLia.Platform.Core
{
    public abstract class ImageReadStream : Stream
    {
        public delegate void ReadingProgress(float preProgress, long position, long size, bool force);

        public abstract void Initialize(Photo photo, Gallery gallery);

        public event ReadingProgress OnReadingProgress;

        /// <summary>
        /// Raises the event only when a handler is subscribed, passing the values through
        /// unchanged.
        /// </summary>
        protected void ReportReadingProgress(float preProgress, long position, long size, bool force)
        {
            if (OnReadingProgress != null)
            {
                OnReadingProgress(preProgress, position, size, force);
            }
        }


        #region Stream members

        /// <summary>
        /// Every Stream member here throws NotImplementedException except the auto-implemented
        /// Position, so a subclass must override each member its callers use.
        /// </summary>
        public override void Flush()
        {
            throw new NotImplementedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotImplementedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotImplementedException();
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotImplementedException();
        }

        public override bool CanRead => throw new NotImplementedException();

        public override bool CanSeek => throw new NotImplementedException();

        public override bool CanWrite => throw new NotImplementedException();

        public override long Length => throw new NotImplementedException();

        public override long Position { get; set; }

        #endregion
    }
}
