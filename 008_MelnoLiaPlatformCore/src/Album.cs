/*
 * Holds a named, ordered collection of photos that raises change notifications, tracks a
 * representative photo and the album's position in a list, and frees photo thumbnails on request.
 * Gallery sets IndexOnList through RefreshOrderOfAlbums and handles the parameterless ForceGC,
 * while the range overloads release thumbnails here directly. Subclasses define equality, and
 * ordering compares names.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MelnoLia.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class Album : ObservableObject, IEquatable<Album>, IComparable<Album>
    {
        readonly TrulyObservableCollection<Photo> photos = new TrulyObservableCollection<Photo>();


        private Photo repesentativePhoto;
        private bool representativePhotoFrame;
        private string name;
        private int indexOnList;


        protected Gallery MyGallery { get; set; }

        public abstract bool Equals(Album other);

        /// <summary>
        /// Orders by Name using ordinal comparison and puts blank or whitespace names first. Two
        /// blank names, or a blank name compared with a null album, compare equal.
        /// </summary>
        public int CompareTo(Album other)
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return string.IsNullOrWhiteSpace(other?.Name) ? 0 : -1;
            }

            if (string.IsNullOrWhiteSpace(other?.Name))
            {
                return 1;
            }

            return string.Compare(Name, other.Name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so instances of two different subclasses are
            // never equal; only then does the subclass Equals run.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Album) obj);
        }

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        public ObservableCollection<Photo> Photos => photos;

        public Photo RepresentativePhoto
        {
            get => repesentativePhoto;
            set
            {
                Set(ref repesentativePhoto, value);
                // Setting a photo turns the frame flag on, and setting null turns it off.
                RepresentativePhotoFrame = value != null;
            }
        }

        public bool RepresentativePhotoFrame
        {
            set => Set(ref representativePhotoFrame, value);
        }

        public int IndexOnList
        {
            get => indexOnList;
            set => Set(ref indexOnList, value);
        }


        [DependsOn(nameof(IndexOnList))]
        public bool NotFirstOnTheList => IndexOnList > 0;


        /// <summary>
        /// Does nothing when index is out of range, the photo is null, or its header marks it
        /// corrupted; otherwise it loads the photo's sources and makes it the representative.
        /// </summary>
        public void InitializeRepresentativePhoto(int index = 0)
        {
            if (photos != null && photos.Count > index)
            {
                var p = photos[index];
                if (p == null)
                {
                    return;
                }

                p.LoadHeaderIfNotLoaded();
                if (p.Corrupted)
                {
                    return;
                }

                p.LoadSources(false, true);
                p.IsRepresentativePhoto = true;
                RepresentativePhoto = p;
            }
        }

        public void OrderByDate()
        {
            // ToList builds the sorted copy before Clear because the lazy query reads Photos and
            // would otherwise see an empty collection; newest dates come first.
            var photosOrdered = Photos.OrderByDescending(p => p.Date).ToList();
            Photos.Clear();
            photosOrdered.ForEach(q => Photos.Add(q));
        }

        public void ForceGC()
        {
            MyGallery?.ForceGC(true, false);
        }

        public void ForceGC(int at)
        {
            this.ForceGC(at, at);
        }

        /// <summary>
        /// The range is inclusive. It returns early for fewer than two photos or bounds outside the
        /// list, and from greater than to does nothing.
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

        public string ViewType { get; set; }
    }
}
