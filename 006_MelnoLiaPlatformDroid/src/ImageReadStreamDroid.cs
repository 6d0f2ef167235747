/*
 * Wraps a read-only FileStream opened on a photo's file path and exposes it as an ImageReadStream.
 * Initialize must run before any read, and it may run again to switch photos, which closes the
 * previous file first. Read, Seek, Length and Position pass through to that file stream, and Read
 * reports progress after each call. Dispose(true) closes the file and clears Photo, after which
 * Read, Seek, Length and Position throw ObjectDisposedException.
 */
using System;
using System.IO;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    public class ImageReadStreamDroid : ImageReadStream
    {
        /// <summary>
        /// Set by Initialize and cleared by Dispose; Read treats a null Photo as a closed stream.
        /// </summary>
        public Photo Photo { get; private set; }

        Gallery gallery;
        private Gallery Gallery
        {
            set
            {
                gallery = value;
            }
        }

        /// <summary>
        /// Null until Initialize runs and again after Dispose; Seek, Length and Position test it to
        /// detect a closed stream.
        /// </summary>
        Stream stream = null;

        public override void Initialize(Photo photo, Gallery gallery)
        {
            Photo = photo;
            Gallery = gallery;

            // Re-initializing closes the prior file handle before the new one is opened.
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }


            // FileMode.Open throws if the file is missing; FileShare.Read still lets other readers
            // open the same file.
            stream = new FileStream(Photo.Path, FileMode.Open, FileAccess.Read, FileShare.Read);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");
            if (offset < 0)
                throw new ArgumentOutOfRangeException("offset", offset, "offset is negative");
            if (count < 0)
                throw new ArgumentOutOfRangeException("count", count, "count is negative");

            if (Photo == null)
                throw new ObjectDisposedException("ImageReadStreamDroid", "Can not call methods on the stream after it is closed");

            int read;


            read = stream.Read(buffer, offset, count);

            // Progress is taken after the read, so reading 4096 bytes from the start of a
            // 10000-byte file reports position 4096 of length 10000.
            ReportReadingProgress(0, this.Position, Length, false);

            return read;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (stream == null)
                throw new ObjectDisposedException("ImageReadStreamDroid", "Can not call methods on the stream after it is closed");

            stream.Seek(offset, origin);

            return this.Position;
        }

        public override bool CanRead
        {
            get
            {
                return stream.CanRead;
            }
        }
        public override bool CanSeek
        {
            get
            {
                return stream.CanSeek;
            }
        }
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }
        public override long Length
        {
            get
            {
                if (stream == null)
                    throw new ObjectDisposedException("ImageReadStreamDroid", "Can not access the stream after it is closed");
                return stream.Length;
            }
        }
        public override long Position
        {
            get
            {
                if (stream == null)
                    throw new ObjectDisposedException("ImageReadStreamDroid", "Can not access the stream after it is closed");

                return stream.Position;
            }
            set
            {
                if (stream == null)
                    throw new ObjectDisposedException("ImageReadStreamDroid", "Can not access the stream after it is closed");

                stream.Position = value;
            }
        }

        /// <summary>
        /// Only the disposing path closes the file and clears Photo; the base class is disposed in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && stream != null)
            {
                stream.Dispose();
                stream = null;
                Photo = null;
            }
            base.Dispose(disposing);
        }

    }
}
