/*
 * Holds a photo cell's layout and print-format values: logical content size, the print format in
 * millimetres, and minimum and optimum DPI.
 */
namespace MobilePhotoKiosk.Standard.Models
{
    public class PhotoCellData
    {
        private int _photoWidth, _photoHeight;
        private bool _disableCrop;

        public int ContentLogicalWidth { get; set; }
        public int ContentLogicalHeight { get; set; }

        /// <summary>
        /// Photo size and the crop flag are write-only: callers can set them, but the stored fields
        /// can be read only inside this class.
        /// </summary>
        public int PhotoWidth
        {
            set => _photoWidth = value;
        }

        public int PhotoHeight
        {
            set => _photoHeight = value;
        }

        public decimal FormatWidthMm { get; set; }
        public decimal FormatHeightMm { get; set; }
        public int MinimumDpi { get; set; }
        public int OptimumDpi { get; set; }

        public bool DisableCrop
        {
            set => _disableCrop = value;
        }
    }
}
