/*
 * Shows one photo at full size with a selection checkbox, a low-resolution warning and, while the
 * photo is selected, a SkiaSharp overlay that darkens the parts of the picture lying outside the
 * print format's crop window. Binding a Photo subscribes the cell to its selection and quantity
 * events, and those events repaint the overlay. Each paint calls prepareCropImage, which fits the
 * photo into the canvas, derives the crop window from the format held in element, and shows or
 * hides the warning by comparing the photo's pixel size with the DPI limits. The computed
 * rectangles are cached until the canvas size or the bound photo changes.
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
    public class PhotoBigCell : Grid
    {
        private PhotosViewModel viewModel;
        /// <summary>
        /// Supplies the logical content size used to size the children, the print format in
        /// millimetres and the DPI limits; the cell also writes the bound photo's pixel size back
        /// into it.
        /// </summary>
        private readonly PhotoCellData element;
        private readonly Image selectCheckBox;
        /// <summary>
        /// The photo whose events this cell is subscribed to, kept so the handlers can be detached
        /// when the binding context changes.
        /// </summary>
        private Photo lastPhoto;
        private readonly SkiaSharp.Views.Forms.SKCanvasView cropCanvasView;

        private readonly CachedImage mainImage;
        private readonly Image warningIcon;

        /// <summary>
        /// Crop window in canvas pixels, recomputed by prepareCropImage; the area inside it is left
        /// unshaded.
        /// </summary>
        public SkiaSharp.SKRect CropRect { get; set; }
        /// <summary>
        /// Canvas-pixel area the photo occupies after being fitted and centred in the canvas; the
        /// shading is limited to it.
        /// </summary>
        public SkiaSharp.SKRect ImageRect { get; set; }
        /// <summary>
        /// Set only after a full computation; together with preparedWidth and preparedHeight it
        /// lets paints at an unchanged canvas size skip the work in prepareCropImage.
        /// </summary>
        private bool cropPrepared = false;
        private int preparedWidth, preparedHeight;
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The previous photo's handlers are detached first; otherwise a reused cell would keep
            // changing its checkbox and repainting for a photo it no longer shows.
            if (lastPhoto != null)
            {
                lastPhoto.SelectionChanged -= Ph_SelectionChanged;
                lastPhoto.QuantityChanged -= Ph_QuantityChanged;
            }

            lastPhoto = null;

            if (BindingContext is Photo photo)
            {

                // Falls back to the thumbnail's size when the photo has no dimensions, so
                // Thumbnail must be set in that case.
                element.PhotoWidth = photo.Width ?? photo.Thumbnail.Width;
                element.PhotoHeight = photo.Height ?? photo.Thumbnail.Height;

                selectCheckBox.Source = photo.IsSelected ? HelperClass.ImageSourceManager.GetImageSource("photoChecked.png") : HelperClass.ImageSourceManager.GetImageSource("photoUnchecked.png");
                photo.SelectionChanged += Ph_SelectionChanged;
                photo.QuantityChanged += Ph_QuantityChanged;
                lastPhoto = photo;
                // The cached rectangles belong to the previous photo, so they are invalidated and
                // the warning is hidden until the next paint recomputes them.
                cropPrepared = false;
                warningIcon.IsVisible = false;
                cropCanvasView.InvalidateSurface();
            }

        }

        /// <summary>
        /// A quantity change only needs the overlay repainted.
        /// </summary>
        private void Ph_QuantityChanged(object sender, EventArgs e)
        {
            cropCanvasView.InvalidateSurface();
        }

        public PhotoBigCell(PhotosViewModel viewModel, PhotoCellData element)
        {
            this.viewModel = viewModel;
            this.element = element;

            // AspectFit keeps the whole photo visible, which is the same fit that prepareCropImage
            // computes for ImageRect, so the shading lines up with the picture.
            var ph = new CachedImage
            {
                HeightRequest = element.ContentLogicalHeight,
                WidthRequest = element.ContentLogicalWidth,
                Aspect = Aspect.AspectFit,
                DownsampleUseDipUnits = false,
                DownsampleToViewSize = true,
                LoadingPlaceholder = HelperClass.ImageSourceManager.GetImageSource("image_placeholder.png")
            };
            ph.SetBinding(CachedImage.SourceProperty, new Binding(nameof(Photo.CacheFullScreenPath)));
            mainImage = ph;

            warningIcon = new Image
            {
                HeightRequest = element.ContentLogicalHeight/5,
                WidthRequest = element.ContentLogicalHeight / 5,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(5, 5, 0, 0),
                IsVisible = false
            };

            selectCheckBox = new Image
            {
                HeightRequest = element.ContentLogicalWidth/5d,
                WidthRequest = element.ContentLogicalWidth / 5d,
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
                              if (photo.IsSelected)
                              {
                                 // Selecting sets the quantity to the view model's default, or to
                                 // 1 when that default is zero or negative; deselecting sets it to
                                 // 0.
                                 photo.TemporaryQuantity = viewModel.DefaultQuantity>0? viewModel.DefaultQuantity:1;
                              }
                              else
                              {
                                 photo.TemporaryQuantity = 0;
                              }

                              // The view model receives the photo only after its flag and quantity
                              // have been updated.
                              viewModel?.SelectionChangeCommand.Execute(photo);
                            }
                        )
            };
            selectCheckBox.GestureRecognizers.Add(tapGestureRecognizer);

            cropCanvasView = new SkiaSharp.Views.Forms.SKCanvasView();
            // The overlay is visible only for selected photos, and its paint handler draws nothing
            // while it is hidden.
            cropCanvasView.SetBinding(IsVisibleProperty, new Binding(nameof(Photo.IsSelected)));
            cropCanvasView.PaintSurface += CropCanvasViewPaintSurface;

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



            // All children share the single grid cell and are stacked in the order they are added,
            // so the checkbox is drawn above the warning, the overlay and the image.
            this.Children.Add(mainImage, 0, 0);

            this.Children.Add(cropCanvasView, 0, 0);
            this.Children.Add(warningIcon, 0, 0);
            this.Children.Add(selectCheckBox, 0, 0);
        }

        private void CropCanvasViewPaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var canvas = args.Surface.Canvas;
            // Skips hidden overlays and surfaces smaller than 10 pixels on a side, for example a
            // canvas that layout has not yet sized.
            if (!cropCanvasView.IsVisible || info.Width<10 || info.Height<10)
                return;
            prepareCropImage(info.Width, info.Height);
            canvas.Clear();
      

            // Clips to the fitted image and fills it with translucent black; SKBlendMode.Src
            // replaces the pixels instead of blending, so the shade is uniform.
            canvas.ClipRect(ImageRect, SkiaSharp.SKClipOperation.Intersect);
            canvas.DrawColor(SkiaSharp.SKColors.Black.WithAlpha(0x40), SkiaSharp.SKBlendMode.Src);
            // Narrowing the clip to the crop window and writing fully transparent black with Src
            // erases the shade there, leaving a clear window inside a darkened frame.
            canvas.ClipRect(CropRect, SkiaSharp.SKClipOperation.Intersect);
            canvas.DrawColor(SkiaSharp.SKColors.Black.WithAlpha(0x00), SkiaSharp.SKBlendMode.Src);

        }

        /// <summary>
        /// Keeps the checkbox image in step with the photo's selection, whichever code changed it,
        /// and repaints the overlay.
        /// </summary>
        void Ph_SelectionChanged(object sender, EventArgs e)
        {
            var ph = (Photo)sender;
            selectCheckBox.Source = ph.IsSelected ? HelperClass.ImageSourceManager.GetImageSource("photoChecked.png") : HelperClass.ImageSourceManager.GetImageSource("photoUnchecked.png");
            cropCanvasView.InvalidateSurface();
        }


        /// <summary>
        /// Fits the photo into a canvas of the given pixel size. Example: a 4000x3000 photo on a
        /// 400x200 canvas gives relation 1.333 and a first height of 300, which exceeds 200, so the
        /// image becomes 266x200 and ImageRect spans 67 to 333 horizontally and 0 to 200
        /// vertically.
        /// </summary>
        private void prepareCropImage(int contentWidth, int contentHeight)
        {
            if (cropPrepared && preparedWidth == contentWidth && preparedHeight == contentHeight)
                return;
            if (this.BindingContext is Photo photo)
            {
                // True when the photo is taller than wide; false when either dimension is missing,
                // because lifted comparisons with null are false.
                var isHorizontal = photo.Width < photo.Height;

                decimal newWidth = 0;
                decimal newHeight = 0;
                // Without both photo dimensions, ImageRect keeps its previous value and newWidth
                // and newHeight stay 0, which collapses the crop window below to a point at the
                // canvas centre.
                if (contentHeight != 0 && contentWidth != 0 && photo.Width.HasValue && photo.Height.HasValue && photo.Height != 0)
                {
                    var relation = (decimal)photo.Width / (decimal)photo.Height;

                    newWidth = (decimal)contentWidth;
                    newHeight = (decimal)contentWidth / relation;

                    // Fits to the canvas width first; if the resulting height overflows, it fits
                    // to the height instead and truncates the width to whole pixels.
                    if (newHeight > contentHeight)
                    {
                        newHeight = (decimal)contentHeight;
                        newWidth = (int)((decimal)contentHeight * relation);
                    }
                    ImageRect = new SkiaSharp.SKRect((float)(((decimal)contentWidth - newWidth) / 2), (float)(((decimal)contentHeight - newHeight) / 2), (float)(((decimal)contentWidth - newWidth) / 2) + (float)newWidth, (float)(((decimal)contentHeight - newHeight) / 2) + (float)newHeight);

                }

                // The crop's vertical extent is newWidth times formatRelation and its horizontal
                // extent is newWidth; formatRelation is the format's long side over its short side
                // for a taller-than-wide photo, and short over long otherwise.
                if (element.FormatWidthMm != 0 && element.FormatHeightMm != 0)
                {
                    decimal formatRelation;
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
                    // When the vertical extent exceeds the fitted height, it is capped there and
                    // the horizontal extent shrinks by the same ratio. Example: a 3000x4000 photo
                    // on a 400x600 canvas fits as 400x533.33; with formatRelation 1.5 the vertical
                    // extent of 600 is capped to 533.33 and the horizontal extent becomes 355.56.
                    if (cropSelectionWidth > newHeight)
                    {
                        cropSelectionWidth = newHeight;
                        cropSelectionHeight = cropSelectionWidth / formatRelation;
                    }
                    var cropVerticalMargin = contentWidth - cropSelectionHeight;
                    var cropHorizontalMargin = contentHeight - cropSelectionWidth;

                    // Centres the crop window in the canvas; in the example above it runs from
                    // 22.22 to 377.78 horizontally and from 33.33 to 566.67 vertically.
                    CropRect = new SkiaSharp.SKRect((float)(cropVerticalMargin / 2), (float)(cropHorizontalMargin / 2), (float)(cropVerticalMargin / 2) + (float)cropSelectionHeight, (float)(cropHorizontalMargin / 2) + (float)cropSelectionWidth);
                    // The resolution check and the caching run only when the photo's dimensions
                    // and the format are positive; otherwise this work repeats on every paint.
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
                                // Pixels needed along the format's long side at the target DPI;
                                // the photo is flagged when its long side is below 80% of that.
                                // Example: 150 mm at 300 DPI needs 1771 pixels, so a long side
                                // under 1416.8 pixels is flagged.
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
                                // A shortfall against the minimum DPI takes precedence over one
                                // against the optimum DPI when the icon is chosen.
                                warningIcon.Source = minimal_dpi ? HelperClass.ImageSourceManager.GetImageSource("Warning2.png") : HelperClass.ImageSourceManager.GetImageSource("Warning.png");
                                warningIcon.IsVisible = true;
                            }
                            else
                            {
                                warningIcon.IsVisible = false;
                            }

                            // Recording the canvas size lets later paints at the same size return
                            // early.
                            cropPrepared = true;
                            preparedWidth = contentWidth;
                            preparedHeight = contentHeight;
                        }
                    }
                }
            }
        }

    }
}
