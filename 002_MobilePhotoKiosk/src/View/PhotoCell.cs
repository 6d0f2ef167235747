/*
 * Shows one photo as a tile in a grid. Tapping the picture passes the photo to the view model's
 * ShowBigPhoto command, and tapping the checkbox toggles its selection. While the photo is
 * selected, the picture switches from filling the tile to fitting inside it, and a SkiaSharp
 * overlay draws the print quantity as a badge; on Android only, the overlay also shades the area
 * outside the print format's crop window. Binding a Photo subscribes the cell to its selection and
 * quantity events. Each paint calls prepareCropImage, which caches the fitted image rectangle, the
 * crop rectangle and the resolution warning for each canvas size and bound photo.
 */
using System;
using FFImageLoading;
using FFImageLoading.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Standard.Models;
using MobilePhotoKiosk.ViewModels;
using MelnoLia.Platform.Core;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MobilePhotoKiosk.View
{
    public class PhotoCell : Grid
    {
        private PhotosViewModel viewModel;
        /// <summary>
        /// Supplies the content size, the print format in millimetres and the DPI limits; the cell
        /// writes the bound photo's pixel size into it.
        /// </summary>
        private readonly PhotoCellData element;
        private readonly Image selectCheckBox;
        private readonly SkiaSharp.Views.Forms.SKCanvasView cropOverlay;

        private readonly CachedImage image;
        private readonly Image warningIcon;

        /// <summary>
        /// Crop window in canvas pixels; it is computed on every platform, but only Android paints
        /// it.
        /// </summary>
        public SkiaSharp.SKRect CropRect { get; set; }
        /// <summary>
        /// Fitted photo area on Android and the whole canvas elsewhere; the quantity badge is
        /// positioned from it.
        /// </summary>
        public SkiaSharp.SKRect ImageRect { get; set; }
        private bool cropPrepared = false;
        /// <summary>
        /// Replaced on every binding change, so it is null, with no handlers attached, whenever the
        /// context is not a Photo.
        /// </summary>
        private Photo boundPhoto;
        /// <summary>
        /// Canvas size last passed to prepareCropImage, recorded even when the computation stops
        /// early.
        /// </summary>
        private int preparedWidth;
        private int preparedHeight;
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The old photo's handlers are detached so that a reused tile stops reacting to a
            // photo it no longer shows.
            if (boundPhoto != null)
            {
                boundPhoto.SelectionChanged -= Ph_SelectionChanged;
                boundPhoto.QuantityChanged -= Ph_QuantityChanged;
            }
            boundPhoto = BindingContext as Photo;

            if (BindingContext is Photo photo)
            {
                // Falls back to the thumbnail size when the photo has no dimensions, so Thumbnail
                // must be set in that case.
                element.PhotoWidth = photo.Width ?? photo.Thumbnail.Width;
                element.PhotoHeight = photo.Height ?? photo.Thumbnail.Height;

                selectCheckBox.Source = photo.IsSelected ? HelperClass.ImageSourceManager.GetImageSource("photoChecked.png") : HelperClass.ImageSourceManager.GetImageSource("photoUnchecked.png");
                // Selected photos are shown whole, matching the fit that prepareCropImage computes
                // for the overlay; unselected ones fill the tile and may be trimmed by it.
                image.Aspect = photo.IsSelected ? Aspect.AspectFit : Aspect.AspectFill;
                photo.SelectionChanged += Ph_SelectionChanged;
                photo.QuantityChanged += Ph_QuantityChanged;
                // The cache belongs to the previous photo, so it is cleared and the warning hidden
                // until the next paint.
                cropPrepared = false;
                warningIcon.IsVisible = false;
                cropOverlay.InvalidateSurface();
            }

        }

        /// <summary>
        /// Repaints so the badge shows the new quantity.
        /// </summary>
        private void Ph_QuantityChanged(object sender, EventArgs e)
        {
            cropOverlay.InvalidateSurface();
        }

        public PhotoCell(PhotosViewModel viewModel, PhotoCellData element)
        {
            this.viewModel =viewModel;
            this.element = element;



            // Loads the smaller CachePath file, filling the tile by default; the aspect is
            // switched later to follow the selection.
            var ph = new CachedImage
            {
                HeightRequest = element.ContentLogicalHeight,
                WidthRequest = element.ContentLogicalWidth,
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                DownsampleUseDipUnits = false,
                LoadingPlaceholder = HelperClass.ImageSourceManager.GetImageSource("image_placeholder.png")
            };
            ph.SetBinding(CachedImage.SourceProperty, new Binding(nameof(Photo.CachePath)));
            image = ph;

            // The same recognizer is also attached to the overlay, which covers the image whenever
            // the photo is selected, so taps on the picture open the large view in either state.
            TapGestureRecognizer tg = new TapGestureRecognizer
            {
                Command = new Command(
                      () => {
                              var p = (Photo)this.BindingContext;
                              viewModel?.ShowBigPhoto.Execute(p);
                            }
                        )
            };
            image.GestureRecognizers.Add(tg);

            warningIcon = new Image
            {
                HeightRequest = element.ContentLogicalHeight / 5,
                WidthRequest = element.ContentLogicalHeight / 5,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(5, 5, 0, 0),
                IsVisible = false
            };

            selectCheckBox = new Image
            {
                HeightRequest = element.ContentLogicalHeight / 2.5,
                WidthRequest = element.ContentLogicalHeight / 2.5,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 5, 5, 0),
                Source = HelperClass.ImageSourceManager.GetImageSource("photoUnchecked.png")
        };
              TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer
                {
                 Command = new Command(
                       () => {
                                var photo = (Photo)this.BindingContext;
                                photo.IsSelected = !photo.IsSelected;
                                // Selecting and deselecting both set the quantity to the view
                                // model's default as it stands.
                                photo.TemporaryQuantity = viewModel.DefaultQuantity;
                                viewModel?.SelectionChangeCommand.Execute(photo);
                              }
                         )
                };
                selectCheckBox.GestureRecognizers.Add(tapGestureRecognizer);
      

            cropOverlay = new SkiaSharp.Views.Forms.SKCanvasView();
            cropOverlay.PaintSurface += CropOverlayPaintSurface;

            // The overlay is shown only for selected photos, so neither the badge nor the shading
            // appears otherwise.
            cropOverlay.SetBinding(IsVisibleProperty, new Binding(nameof(Photo.IsSelected)));
            cropOverlay.GestureRecognizers.Add(tg);

            this.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition
                {
                    Height = new GridLength(1, GridUnitType.Star)
                }

            };

            this.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                }
            };

            // The padding over a light grey background leaves a 2-unit grey frame around each
            // tile.
            this.Padding = new Thickness(2, 2, 2, 2);
            this.BackgroundColor = Color.FromRgba(200, 200, 200, 240);

            // Children stack in the order they are added, so the checkbox is drawn topmost and the
            // overlay above the image.
            this.Children.Add(image, 0, 0);

            this.Children.Add(cropOverlay, 0, 0);
            this.Children.Add(warningIcon, 0, 0);
            this.Children.Add(selectCheckBox, 0, 0);
        }

        void CropOverlayPaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var canvas = args.Surface.Canvas;
            // Skips hidden overlays and surfaces smaller than 10 pixels on a side.
            if (!cropOverlay.IsVisible || info.Width<10 || info.Height<10)
                return;
            prepareCropImage(info.Width, info.Height);
            canvas.Clear();
            // Only Android draws the shading; Save and Restore confine the two clips to this step,
            // so the badge can be drawn anywhere on the surface afterwards.
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                canvas.Save();
                canvas.ClipRect(ImageRect, SkiaSharp.SKClipOperation.Intersect);
                // Src replaces the pixels: first a translucent shade over the fitted image, then
                // fully transparent pixels inside the crop window, which leaves a clear window in
                // a dark frame.
                canvas.DrawColor(SkiaSharp.SKColors.Black.WithAlpha(0x30), SkiaSharp.SKBlendMode.Src);
                canvas.ClipRect(CropRect, SkiaSharp.SKClipOperation.Intersect);
                canvas.DrawColor(SkiaSharp.SKColors.Black.WithAlpha(0x00), SkiaSharp.SKBlendMode.Src);
                canvas.Restore();
                canvas.ClipRect(info.Rect, SkiaSharp.SKClipOperation.Intersect);
            }
                
            // The badge appears only for selected photos whose quantity is above 1.
            if (this.BindingContext is Photo photo && photo.TemporaryQuantity > 1 && photo.IsSelected)
            {
               var textToDraw = $"{photo.TemporaryQuantity}";

               var paint = new SkiaSharp.SKPaint
                   {
                       Style = SkiaSharp.SKPaintStyle.Fill,
                       StrokeWidth = 0.3f,
                       FakeBoldText = true,
                       Color = UIManager.FirstBaseFontSkColor               
                   };
                    
                var textWidth = paint.MeasureText(textToDraw);
                // Scales the font so the text spans 20% of the width of ImageRect, since the
                // measured width grows in proportion to the text size. Example: text measuring 20
                // at size 12 in a 300-wide ImageRect gets size 12 * 60 / 20 = 36. A zero-width
                // measurement keeps the size unchanged.
                paint.TextSize = textWidth>0?(((float)0.2 * ImageRect.Width) * paint.TextSize / textWidth):paint.TextSize;

               SkiaSharp.SKRect textBounds;
               textBounds = new SkiaSharp.SKRect();
               paint.MeasureText(textToDraw, ref textBounds);
               // Right-aligns the text 15 pixels inside the right edge of ImageRect; the baseline
               // sits 15 pixels above its bottom, and on Android it is raised by the text height
               // as well.
               var xText = (ImageRect.Left + ImageRect.Width) - 5 - 10 - textBounds.Width;
               var yText = ImageRect.Top + ImageRect.Height - 5-10 - (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android? textBounds.Height:0);
                canvas.DrawText(textToDraw, xText, yText, paint);
                // The text is drawn filled in the theme colour first and then stroked in white
                // over it to outline it; the paint is disposed once both passes are drawn.
                paint.Style = SkiaSharp.SKPaintStyle.Stroke;
                paint.Color = SkiaSharp.SKColors.White;
                canvas.DrawText(textToDraw, xText, yText, paint);
                paint.Dispose();

            }

    }

    /// <summary>
    /// Keeps the checkbox image and the picture's fit in step with the selection, then repaints the
    /// overlay.
    /// </summary>
    void Ph_SelectionChanged(object sender, EventArgs e)
        {
            var ph = (Photo)sender;
            selectCheckBox.Source = ph.IsSelected ? HelperClass.ImageSourceManager.GetImageSource("photoChecked.png") : HelperClass.ImageSourceManager.GetImageSource("photoUnchecked.png");
            image.Aspect = ph.IsSelected ? Aspect.AspectFit : Aspect.AspectFill;
            cropOverlay.InvalidateSurface();
        }


        /// <summary>
        /// Records the size and clears cropPrepared before computing, so a run that stops early is
        /// repeated on the next paint, even at the same size.
        /// </summary>
        private void prepareCropImage(int width, int height)
        {
            if (cropPrepared && width == preparedWidth && height == preparedHeight)
                return;
            cropPrepared = false;
            preparedWidth = width;
            preparedHeight = height;
            if (this.BindingContext is Photo photo)
            {
                // Uses the photo's own dimensions, so it is false when they are missing, even
                // though the fit below falls back to the thumbnail size.
                var isHorizontal = photo.Width < photo.Height;

                decimal newWidth = 0;
                decimal newHeight = 0;
                var photoWidth = photo.Width ?? photo.Thumbnail.Width;
                var photoHeight = photo.Height ?? photo.Thumbnail.Height;
                // A zero canvas size or zero photo height leaves ImageRect unchanged and both
                // fitted sizes at 0.
                if (height != 0 && width != 0 && photoHeight!=0)
                {
                    var relation = (decimal)photoWidth / (decimal)photoHeight;

                    newWidth = (decimal)width;
                    newHeight = (decimal)width / relation;

                    // Fits to the width, then to the height if that overflows. Example: a
                    // 3000x2000 photo on a 300x300 canvas has relation 1.5 and height 200, so on
                    // Android ImageRect spans 0 to 300 horizontally and 50 to 250 vertically.
                    if (newHeight > height)
                    {
                        newHeight = (decimal)height;
                        newWidth = (int)((decimal)height * relation);
                    }
                    if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        ImageRect = new SkiaSharp.SKRect((float)(((decimal)width - newWidth) / 2), (float)(((decimal)height - newHeight) / 2), (float)(((decimal)width - newWidth) / 2) + (float)newWidth, (float)(((decimal)height - newHeight) / 2) + (float)newHeight);

                    }
                    else
                    {
                        // On other platforms the whole canvas is used, so there only the badge
                        // position depends on it.
                        ImageRect = new SkiaSharp.SKRect(0, 0, width, height);
                    }
                }

                // The vertical extent is newWidth times formatRelation, capped at the fitted
                // height with the horizontal extent shrunk to match. Example, continued: the photo
                // is not taller than wide, so formatRelation is the short side over the long side;
                // at 0.5 the window is 300 wide and 150 tall.
                if (element.FormatWidthMm != 0 && element.FormatHeightMm != 0)
                {
                     decimal formatRelation = new decimal(0);
                    if (isHorizontal)
                    {
                        var localMin = Math.Min(element.FormatWidthMm, element.FormatHeightMm);
                        formatRelation = Math.Max(element.FormatWidthMm, element.FormatHeightMm) / localMin;
                    }
                    else
                    {
                        var localMax = Math.Max(element.FormatWidthMm, element.FormatHeightMm);
                        formatRelation = Math.Min(element.FormatWidthMm, element.FormatHeightMm) / localMax;
                    }
                    
                    var cropSelectionWidth = newWidth * formatRelation;
                    var cropSelectionHeight = newWidth;
                    if (cropSelectionWidth > newHeight)
                    {
                        cropSelectionWidth = newHeight;
                        cropSelectionHeight = cropSelectionWidth / formatRelation;
                    }
                    var cropVerticalMargin = width - cropSelectionHeight;
                    var cropHorizontalMargin = height - cropSelectionWidth;

                    // Centres the window in the canvas; in the example it spans 0 to 300
                    // horizontally and 75 to 225 vertically.
                    CropRect = new SkiaSharp.SKRect((float)(cropVerticalMargin / 2), (float)(cropHorizontalMargin / 2), (float)(cropVerticalMargin / 2) + (float)cropSelectionHeight, (float)(cropHorizontalMargin / 2) + (float)cropSelectionWidth);
                    // The resolution check and the cache flag run only when the photo's dimensions
                    // and the format are positive.
                    if (photo.Width > 0 && photo.Height > 0)
                    {
                        if (element.FormatWidthMm > 0 && element.FormatHeightMm > 0)
                        {
                            var m = Math.Max(photo.Width.Value, photo.Height.Value);
                            var mf = Math.Max(element.FormatWidthMm, element.FormatHeightMm);

                            var minimal_dpi = false;
                            var optimal_dpi = false;
                            if (element.OptimumDpi > 0)
                            {
                                // Pixels needed along the format's long side at the target DPI,
                                // with a flag when the photo's long side is under 80% of that.
                                // Example: 100 mm at 250 DPI needs 984 pixels, so a long side
                                // under 787.2 pixels is flagged.
                                var i = (int)((decimal)mf / 25.4M * element.OptimumDpi);
                                optimal_dpi = m < 0.8 * i;
                            }

                            if (element.MinimumDpi > 0)
                            {
                                var i = (int)((decimal)mf / 25.4M * element.MinimumDpi);
                                minimal_dpi = m < 0.8 * i;
                            }



                            if (minimal_dpi || optimal_dpi)
                            {
                                // A minimum-DPI shortfall picks its own icon ahead of an
                                // optimum-DPI one.
                                warningIcon.Source = minimal_dpi ? HelperClass.ImageSourceManager.GetImageSource("Warning2.png") : HelperClass.ImageSourceManager.GetImageSource("Warning.png");
                                warningIcon.IsVisible = true;
                            }
                            else
                            {
                                warningIcon.IsVisible = false;
                            }

                            // Only here is the cache marked valid; preparedWidth and
                            // preparedHeight were already set on entry.
                            cropPrepared = true;
                        }
                    }
                }

            }

        }
    }
}
