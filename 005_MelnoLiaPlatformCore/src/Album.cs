/*
 * Base album model. It holds an observable list of photos, the representative photo shown for the
 * album, and the album's position in the gallery list, and it frees thumbnail memory for photos
 * that are not in use. InitializeRepresentativePhoto loads a photo's header and thumbnail source,
 * then flags the photo so later cleanup passes skip it. The range form of ForceGC works on this
 * album alone, while the parameterless form passes the job to the owning Gallery, which sorts
 * candidates across all albums.
 */
using MelnoLia.Forms;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MelnoLia.Platform.Core
{
    public abstract class Album : ObservableObject, IEquatable<Album>, IComparable<Album>
    {
        private readonly TrulyObservableCollection<Photo> photos = new TrulyObservableCollection<Photo>();

        public abstract bool Equals(Album other);

        /// <summary>
        /// Orders albums by name using ordinal comparison. A blank name on this album sorts first,
        /// and a blank or null other sorts last. For example, "Beach" comes before "beach" because
        /// uppercase letters have lower code points.
        /// </summary>
        public int CompareTo(Album other)
        {
            if (string.IsNullOrWhiteSpace(this.Name))
                return string.IsNullOrWhiteSpace(other?.Name) ? 0 : -1;
            if (string.IsNullOrWhiteSpace(other?.Name))
                return 1;
            return string.Compare(this.Name, other.Name, StringComparison.Ordinal);
        }

        /// <summary>
        /// Requires the exact same runtime type before calling the abstract typed Equals, so albums
        /// of two different derived classes are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (object.ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != this.GetType())
                return false;

            return this.Equals((Album)obj);
        }

        /// <summary>
        /// Does nothing when the index is past the end, the slot is null or the header marks the
        /// photo corrupted. Otherwise it requests only the thumbnail source and makes the photo the
        /// album's representative, which also turns on the frame flag.
        /// </summary>
        public void InitializeRepresentativePhoto(int index = 0)
        {
            if (this.photos != null && this.photos.Count > index)
            {
                Photo photo = null;

                photo = this.photos[index];
                if (photo == null)
                    return;

                photo.LoadHeaderIfNotLoaded();

                if (photo.Corrupted)
                    return;

                photo.LoadSources(false, true);
                photo.IsRepresentativePhoto = true;
                this.RepresentativePhoto = photo;
            }
        }

        private Photo repesentativePhoto;

        protected Gallery MyGallery { get; set; }

        public void ForceGC(int at)
        {
            this.ForceGC(at, at);
        }

        /// <summary>
        /// Disposes thumbnails, with fullDisposing false, for photos in the inclusive range that
        /// are loaded, not representative, not selected and not used in the basket. Albums with
        /// fewer than two photos and out-of-range requests are left alone; for example, from 2 to 5
        /// on a list of 4 photos returns at once.
        /// </summary>
        public void ForceGC(int from, int to)
        {
            if (Photos == null || Photos.Count < 2)
                return;
            if (from < 0 || to > Photos.Count - 1)
                return;

            for (int i = from; i <= to; i++)
            {
                Photo ph = Photos[i];
                if (!ph.IsRepresentativePhoto && ph.IsLoaded && !ph.IsSelected && ph.InBasketUsed == 0)
                {
                    ph.DisposeThumbnail(false);
                }
            }
        }

        /// <summary>
        /// Does nothing when no gallery has been set.
        /// </summary>
        public void ForceGC() => this.MyGallery?.ForceGC(true, false);

        private bool representativePhotoFrame;
        private string name;

        public string Name
        {
            get { return this.name; }
            set { this.Set(ref this.name, value); }
        }

        public ObservableCollection<Photo> Photos => photos;

        public Photo RepresentativePhoto
        {
            get { return this.repesentativePhoto; }
            set
            {
                this.Set(ref this.repesentativePhoto, value);
                this.RepresentativePhotoFrame = value != null;
            }
        }

        public bool RepresentativePhotoFrame
        {
            set { this.Set(ref this.representativePhotoFrame, value); }
        }

        private int indexOnList;

        public int IndexOnList
        {
            get
            {
                return this.indexOnList;
            }
            set
            {
                this.Set(ref this.indexOnList, value);
            }
        }

        /// <summary>
        /// True for every album except the one at index 0; Gallery.RefreshOrderOfAlbums assigns
        /// these indices.
        /// </summary>
        [DependsOn(nameof(IndexOnList))]
        public bool NotFirstOnTheList
        {
            get
            {
                return this.IndexOnList > 0;
            }
        }
    }
}
