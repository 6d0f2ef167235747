/*
 * Builds albums from the public Pictures folder: a quick scan creates one album per subfolder with
 * photos, seeded with its newest photo, and Enumerate then adds an album's remaining photos.
 * Photos get process-wide increasing ids, and their EXIF orientation is read so they can be turned
 * upright. Errors go to the notice callback, and the finished callback runs in every case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    /// <summary>
    /// The phone's picture library: each folder in it is an album, its JPEG and PNG files are the
    /// album's photos, newest first.
    /// </summary>
    public class GalleryDroid : Gallery
    {
        /// <summary>
        /// Compared after lowercasing, so .JPG also matches.
        /// </summary>
        static readonly string[] extensions = { ".jpg", ".jpeg", ".png" };
        /// <summary>
        /// Shared by all instances and bumped with Interlocked, so ids stay unique across threads;
        /// the first photo gets 1.
        /// </summary>
        static long lastId;

        /// <summary>
        /// Points at the most recently constructed gallery.
        /// </summary>
        public static GalleryDroid Instance { get; private set; }

        public GalleryDroid(NoticeException noticeExc) : base(noticeExc)
        {
            Instance = this;
            ForceRefresh = true;
        }

        static string LibraryPath => Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).Path;

        static List<FileInfo> ListPhotos(string folder)
        {
            // Only files directly in the folder are listed, newest write time first.
            return new DirectoryInfo(folder).EnumerateFiles()
                .Where(f => extensions.Contains(f.Extension.ToLowerInvariant()))
                .OrderByDescending(f => f.LastWriteTime)
                .ToList();
        }

        /// <summary>
        /// A missing tag reads as 1 and an unreadable file throws; both, like any other value, give
        /// 0.
        /// </summary>
        static int GetRotation(string path)
        {
            try
            {
                // EXIF orientation values 6, 3 and 8 mean the picture is turned by 90, 180 and 270 degrees.
                switch (new Android.Media.ExifInterface(path).GetAttributeInt(Android.Media.ExifInterface.TagOrientation, 1))
                {
                    case 6: return 90;
                    case 3: return 180;
                    case 8: return 270;
                    default: return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static PhotoDroid CreatePhoto(FileInfo file, Album album)
        {
            return new PhotoDroid(Interlocked.Increment(ref lastId), file.Name, file.FullName, album, file.LastWriteTime, file.Length, GetRotation(file.FullName));
        }

        public override async Task Enumerate(Album album, RefreshFinisedCallbackDelegate finised)
        {
            try
            {
                // A non-AlbumDroid album throws here and is reported like any other error.
                var albumDroid = (AlbumDroid)album;
                // Listing runs off the calling thread; photos already in the album, matched by
                // full path, are skipped, so repeated calls only append new files.
                List<FileInfo> files = await Task.Run(() => ListPhotos(albumDroid.Path));
                var known = new HashSet<string>(album.Photos.Select(p => p.Path));
                foreach (var file in files.Where(f => !known.Contains(f.FullName)))
                    album.Photos.Add(CreatePhoto(file, album));
            }
            catch (Exception ex)
            {
                NoticeExc?.Invoke(ex, "Gallery album enumeration error");
            }
            // Runs after both success and failure.
            finised?.Invoke();
        }

        public override void EnumerateAlbums(RefreshFinisedCallbackDelegate finised)
        {
            try
            {
                string library = LibraryPath;
                if (Directory.Exists(library))
                {
                    foreach (var folder in new DirectoryInfo(library).EnumerateDirectories().OrderBy(d => d.Name, StringComparer.Ordinal))
                    {
                        // Folders already held as albums are skipped, so repeated scans add only
                        // new folders.
                        if (Albums.Any(a => ((AlbumDroid)a).Path == folder.FullName))
                            continue;
                        FileInfo first = ListPhotos(folder.FullName).FirstOrDefault();
                        // Folders without any JPEG or PNG file produce no album.
                        if (first == null)
                            continue;
                        var album = new AlbumDroid(folder.Name, folder.FullName, this);
                        // Only the newest photo is added, enough for
                        // InitializeRepresentativePhoto; Enumerate skips it by path later.
                        album.Photos.Add(CreatePhoto(first, album));
                        album.InitializeRepresentativePhoto();
                        Albums.Add(album);
                    }
                }
                RefreshOrderOfAlbums();
            }
            catch (Exception ex)
            {
                NoticeExc?.Invoke(ex, "Gallery enumeration error");
            }
            finised?.Invoke();
        }
    }
}
