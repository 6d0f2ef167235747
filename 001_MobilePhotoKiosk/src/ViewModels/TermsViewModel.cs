/*
 * Terms acceptance screen: a toggle command flips the checked flag and the checkbox image follows
 * that flag. The accept command either asks the user to tick the box, or requests permissions and,
 * only when they are granted, records acceptance and opens the main view.
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;
using MobilePhotoKiosk.Views;
using MelnoLia.Forms;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class TermsViewModel : BaseViewModel
    {
        private bool termsAndConditionsChecked;

        Command termsAndConditionCheckCommand;
        Command acceptCommand;

        public bool TermsAndConditionsChecked
        {
            get => termsAndConditionsChecked;
            set => Set(ref termsAndConditionsChecked, value, nameof(TermsAndConditionsChecked));
        }

        /// <summary>
        /// Computed again on every read from the flag; the DependsOn mark ties it to
        /// TermsAndConditionsChecked.
        /// </summary>
        [DependsOn(nameof(TermsAndConditionsChecked))]
        public ImageSource TermsCheckedImageSource => ImageSourceManager.GetImageSource(TermsAndConditionsChecked ? "checkBox_checked.png" : "checkBox_unchecked.png");

        public static string TermsCheckedImageSourcePropertyName = "TermsCheckedImageSource";

        /// <summary>
        /// Created once on first access and reused afterwards, as is AcceptCommand.
        /// </summary>
        public Command TermsAndConditionCheckCommand => termsAndConditionCheckCommand ?? (termsAndConditionCheckCommand = new Command(() =>
        {
            TermsAndConditionsChecked = !TermsAndConditionsChecked;
        }));

        public Command AcceptCommand => acceptCommand ?? (acceptCommand = new Command(async () =>
        {
            if (!TermsAndConditionsChecked) await ShowMessage(LocalLng.Checkout.FillRequiredElementsTitle, LocalLng.Terms.CheckAcceptance);
            else
            {
                var reslut = await SetPermissions();

                // When permissions are refused, nothing is recorded and the user stays on this
                // screen, free to press accept again.
                if (reslut)
                {
                    TermsAndConditions.NoticeAcceptance();
                    onNavigationPushAsync(new MainView(true));
                }
            }
        }));

        public static string TermsAndConditionsCheckedPropertyName = "TermsAndConditionsChecked";
    }
}
