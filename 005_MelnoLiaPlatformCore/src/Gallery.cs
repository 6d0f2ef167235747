/*
 * Owns the album list and the cross-album memory cleanup. Derived galleries fill the albums
 * through the abstract enumerate methods and signal completion through the callback. Errors can be
 * reported through the NoticeExc delegate passed to the constructor.
 */
using System;
using System.Collections.Generic;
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

        public abstract Task Enumerate(Album album, RefreshFinisedCallbackDelegate finised);
        public abstract void EnumerateAlbums(RefreshFinisedCallbackDelegate finised);

        protected Gallery(NoticeException noticeExc)
        {
            NoticeExc = noticeExc;
        }

        /// <summary>
        /// Frees the full-screen image and thumbnail of every photo before emptying each album,
        /// then empties the album list.
        /// </summary>
        public void ClearAlbums()
        {
            foreach (Album al in this.Albums)
            {
                foreach (Photo ph in al.Photos)
                {
                    ph.DisposeFullScreenImage();
                    ph.DisposeThumbnail();
                }
                al.Photos.Clear();
            }
            this.albums.Clear();
        }

        /// <summary>
        /// Numbers albums from 0 in their current collection order; run it again after albums are
        /// added or reordered so NotFirstOnTheList stays right.
        /// </summary>
        public void RefreshOrderOfAlbums()
        {
            int od = 0;
            foreach (Album al in this.Albums)
            {
                al.IndexOnList = od++;
            }
        }

        public ObservableCollection<Album> Albums => this.albums;
        public bool ForceRefresh { get; set; }

        /// <summary>
        /// Gathers loaded photos from all albums that are neither representative nor selected.
        /// Basket-used photos are dropped only when keepBasketItems is true. The rest are sorted by
        /// thumbnail LastAccess, oldest first, and the older half is disposed; for example, 7
        /// candidates free 3. The collect, wait-for-finalizers, collect sequence lets the second
        /// pass reclaim objects released by finalizers.
        /// </summary>
        public void ForceGC(bool calledFromPlatform, bool keepBasketItems)
        {
            var fromAlbums = new List<Photo>();

            foreach (List<Photo> fromAlbum in this.Albums.Select(album => album.Photos.Where(a => (!a.IsRepresentativePhoto) && (a.IsLoaded) && (!a.IsSelected)).ToList()))
                fromAlbums.AddRange(fromAlbum);

            var res = fromAlbums.Where(i => i.InBasketUsed == 0 || !keepBasketItems).OrderBy(i => i.Thumbnail.LastAccess).ToList();
            int r = res.Count / 2;
            for (int i = 0; i < r; i++)
            {
                res[i].DisposeThumbnail();
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
