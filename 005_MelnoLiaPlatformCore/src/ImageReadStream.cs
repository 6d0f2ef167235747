/*
 * Base stream for reading a photo's data. Derived classes bind it to a photo and gallery with
 * Initialize, implement Stream's reading members, and report progress through
 * ReportReadingProgress, which does nothing when no handler is attached.
 */
using System.IO;

namespace MelnoLia.Platform.Core
{
    public abstract class ImageReadStream : Stream
    {
        public abstract void Initialize(Photo photo, Gallery gallery);

        public delegate void ReadingProgress(
            float preProgress,
            long position,
            long size, bool force);

        public event ReadingProgress OnReadingProgress;
        protected void ReportReadingProgress(float preProgress, long position, long size, bool force)
        {
            if (this.OnReadingProgress != null)
                this.OnReadingProgress(preProgress, position, size, force);
        }

        #region Stream abstract class pass

        public override long Position { get; set; }
        #endregion
    }
}
