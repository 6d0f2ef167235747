/*
 * Builds a menu screen with a header and a menu below it. The header holds a back button and a
 * bound title. The menu shows items from the view model, and selecting one runs
 * ItemSelectedCommand. When there are more items than TotalRowsCount, two MenuScreenView instances
 * are stacked in a scroll view and linked to each other, and the scroll handler jumps between the
 * two ends. The view model's Question and Message events are answered with platform alerts, and
 * the finished grid is inserted just above the base view's background layers.
 */
using MobilePhotoKiosk.ViewModels;
using MobilePhotoKiosk.MvvmHelper;
using Xamarin.Forms;
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Views.Behavior;

using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.View.MenuViewElements;

namespace MobilePhotoKiosk.Views
{
    [ViewModel(typeof(MenuViewModel))]
    public class MenuView : BaseView
    {
        #region CONSTS
        /// <summary>
        /// These are fractions of the screen size: HEADER_HEIGHT, FOOTER_HEIGHT and STAR_HEIGHT
        /// scale ScreenUIHeight, and STAR_WIDTH scales ScreenUIWidth.
        /// </summary>
        private const float HEADER_HEIGHT = 0.15f;
        private const float FOOTER_HEIGHT = 0.15f;
        private const float STAR_HEIGHT = 0.7f;
        private const float STAR_WIDTH = 1.0f;
        #endregion

        #region Protected Properties

        protected MenuViewModel ViewModel
        {
            get
            {
                return (MenuViewModel)BaseViewModel;
            }
        }
        #endregion

        #region MenuView

        public MenuView(bool removeViewBehind = false) : base(removeViewBehind, true)
        {
            ViewModel.Question += delegate (string t, string mess){
               // DisplayAlert's task yields true when the accept button is tapped; here the accept
               // button carries the Base.No text and the cancel button the Base.Yes text.
               return DisplayAlert(t,mess,Base.No,Base.Yes);
            };

            ViewModel.Message += delegate (string t, string mess)
            {
                return DisplayAlert(t, mess, "OK");
            };


            var bBack = UIManager.BackButton();
            bBack.Source = ViewModel.BackButtomImageSource;
            bBack.Clicked += delegate (object sender, System.EventArgs e)
            {
               // The back button only forwards to the view model's BackCommand with a null
               // parameter; the navigation itself happens there.
               ViewModel.BackCommand.Execute(null);
            };

            var label = UIManager.BaseTitleLabel();
            label.SetBinding(Label.TextProperty, BaseViewModel.TitlePropertyName);


            var headerGrid = UIManager.BaseHeaderGrid(UIManager.HeaderType.OnlyHeaderLine, ScreenUIWidth, (int)(HEADER_HEIGHT * ScreenUIHeight), true);
            headerGrid.Children.AddWithSpan(label,0,0,1,2);
            headerGrid.Children.Add(bBack, 0, 0);

            // With ScreenUIHeight 1000 and TotalRowsCount 1, for example, the rows are 150, (1 -
            // 0.15) * 1000 * 0.7 = 595 and 1 * 0.15 * 1000 * 0.7 = 105 units.
            var mGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                 new RowDefinition { Height = HEADER_HEIGHT * ScreenUIHeight },
                 new RowDefinition { Height = (TotalRowsCount - FOOTER_HEIGHT) * ScreenUIHeight * STAR_HEIGHT },
                  new RowDefinition { Height = TotalRowsCount*(FOOTER_HEIGHT) * ScreenUIHeight * STAR_HEIGHT },
                 

                },
                ColumnDefinitions =
                {
                 new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth },

                },
                RowSpacing = 0,
                ColumnSpacing = 0

            };
            mGrid.Children.AddWithSpan(headerGrid,0, 0, 1, 3);

            Xamarin.Forms.View footerView;
            // The doubled, scrolling layout is used only when the items exceed TotalRowsCount;
            // otherwise a single MenuScreenView fills the row.
            if (ViewModel.MenuItems.Count > TotalRowsCount)
            {
                var grid = new Grid()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                     new RowDefinition { Height = (TotalRowsCount - FOOTER_HEIGHT) * ScreenUIHeight },
                     new RowDefinition { Height = TotalRowsCount*FOOTER_HEIGHT * ScreenUIHeight },
                    },
                    ColumnDefinitions =
                    {
                     new ColumnDefinition { Width = STAR_WIDTH * ScreenUIWidth },

                    },
                    RowSpacing = 0,
                    ColumnSpacing = 0

                };

                var mainView = new MenuScreenView(ViewModel.MenuItems, ViewModel.ItemSelectedCommand)
                { VerticalOptions = LayoutOptions.FillAndExpand };


                // The second copy gets the first as its RefMenuScreenView and takes the first
                // copy's own RefMenuScreenView as IsYOffsetChangedOn, which links the two copies.
                var secondView = new MenuScreenView(ViewModel.MenuItems, ViewModel.ItemSelectedCommand)
                {

                    VerticalOptions = LayoutOptions.FillAndExpand,
                    IsYOffsetChangedOn = mainView.RefMenuScreenView,
                    RefMenuScreenView = mainView
                };

                grid.Children.Add(mainView, 0, 0);
                grid.Children.Add(secondView, 0, 1);
                footerView = new ScrollView { Content = grid,VerticalScrollBarVisibility = ScrollBarVisibility.Never };
                // Only this scroll view gets the wrap-around handler, because the single-view case
                // has no scroll view.
                HeaderBeahviors(((ScrollView)footerView));
            }
            else
            {
                footerView = new MenuScreenView(ViewModel.MenuItems, ViewModel.ItemSelectedCommand);
            }

            // The footer view goes into row 1, and no child is added to row 2 of mGrid.
            mGrid.Children.Add(footerView, 0, 1);

            // Later grid children draw over earlier ones, so inserting at LastBacgroundLayerIndex
            // + 1 places the menu directly above the background layers.
            MainGrid.Children.Insert(LastBacgroundLayerIndex + 1 ,mGrid) ;
        }

        public void HeaderBeahviors(ScrollView scrollView)
        {
            scrollView.Scrolled += ScrollViewScrolled;
        }

        void ScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            // When the scroll offset equals the content height, the view jumps back to the start
            // without animation; when the offset reaches 0, it jumps to the end. The returned
            // tasks are not awaited.
            if(((ScrollView)sender).ContentSize.Height == e.ScrollY)
            {
                ((ScrollView)sender).ScrollToAsync(((ScrollView)sender).Content,(ScrollToPosition.Start),false);
            }
            else if(e.ScrollY == 0)
            {
                ((ScrollView)sender).ScrollToAsync(((ScrollView)sender).Content, (ScrollToPosition.End), false);
            }
        }



        #endregion
    }
}
