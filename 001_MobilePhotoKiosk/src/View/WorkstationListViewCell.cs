using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.ViewModels;
using Platform.Plugin.Core;
using Platform.Service;
using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.View
{
    [Android.Runtime.Preserve(AllMembers = true)]
    class WorkstationListViewCell : ViewCell
    {
        public static int ImageSize = 60;
        public static int BorderWidth = 1;
        public static Color BorderColor = Color.White;
        public static int RowDistance = 5;

        public static Color BackgroundColor = Color.Transparent;

        protected override void OnTapped()
        {
            base.OnTapped();
            View.BackgroundColor = WorkstationListViewCell.BackgroundColor;
        }

        private void OnClearBackground(object sender,EventArgs e)
        {
            (View).BackgroundColor=Color.Transparent;;
        }

    }
}
