/*
 * An album backed by a folder on the device and identified by that folder's path.
 */
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    public class AlbumDroid : Album
    {
        public AlbumDroid(string name, string path, Gallery gallery)
        {
            Name = name;
            Path = path;
            MyGallery = gallery;
        }

        public string Path { get; private set; }

        /// <summary>
        /// Equal only to another AlbumDroid with the same path; name and gallery are ignored.
        /// </summary>
        public override bool Equals(Album other)
        {
            return other is AlbumDroid album && album.Path == Path;
        }

        public override int GetHashCode()
        {
            // A null path hashes to 0, which stays consistent with Equals, where two null paths
            // compare equal.
            return Path?.GetHashCode() ?? 0;
        }
    }
}
