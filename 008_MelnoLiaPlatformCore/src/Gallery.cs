/*
 * Owns the album list for a photo source; subclasses fill it through the abstract enumeration
 * methods and signal completion through the callback. It clears albums together with their
 * thumbnails, renumbers IndexOnList, and frees memory by disposing the least recently accessed
 * half of the eligible thumbnails before forcing garbage collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace MelnoLia.Platform.Core
{
    public abstract class Gallery
    {
        public delegate void NoticeException(Exception ex, string message);

        public delegate void RefreshFinisedCallbackDelegate();

        public NoticeException NoticeExc;


        private readonly ObservableCollection<Album> albums = new ObservableCollection<Album>();


        protected Gallery(NoticeException noticeExc)
        {
            NoticeExc = noticeExc;
        }

        public void ClearAlbums()
        {
            foreach (var album in Albums)
            {
                foreach (var photo in album.Photos)
                {
                    photo.DisposeThumbnail(true);
                }

                album.Photos.Clear();
            }

            albums.Clear();
        }

        public void RefreshOrderOfAlbums()
        {
            var i = 0;
            foreach (var album in Albums)
            {
                // Positions are zero-based in Albums order, so only the first album has
                // NotFirstOnTheList false.
                album.IndexOnList = i++;
            }
        }

        public ObservableCollection<Album> Albums => albums;

        public bool ForceRefresh { get; set; }


        public abstract Task Enumerate(Album album, RefreshFinisedCallbackDelegate finised);

        public abstract void EnumerateAlbums(RefreshFinisedCallbackDelegate finised);


        public void ForceGC(bool calledFromPlatform, bool keepBasketItems)
        {
            var allPhotos = new System.Collections.Generic.List<Photo>();
            foreach (var list in Albums.Select(album => album.Photos.Where(a => !a.IsRepresentativePhoto && a.IsLoaded && !a.IsSelected).ToList()))
            {
                allPhotos.AddRange(list);
            }

            // Basket-used photos stay candidates only when keepBasketItems is false. The oldest
            // LastAccess sorts first and the half is rounded down, so 7 candidates dispose the 3
            // oldest.
            var llTresh = allPhotos.Where(i => i.InBasketUsed == 0 || !keepBasketItems).OrderBy(i => i.Thumbnail.LastAccess).ToList();

            var l = llTresh.Count / 2;
            for (var i = 0; i < l; i++)
            {
                llTresh[i].DisposeThumbnail(true);
            }

            GC.Collect();
            // Waiting for finalizers and collecting again reclaims objects that became free only
            // after their finalizers ran.
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
