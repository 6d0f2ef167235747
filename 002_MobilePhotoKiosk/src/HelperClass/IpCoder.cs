/*
 * Nests a NetworkType enum whose values are Any (0) and None (1).
 */
namespace MobilePhotoKiosk.HelperClass
{
    public static class IpCoder
    {

        public enum NetworkType : int
        {
            Any = 0,

            None,
        }
    }
}
