/*
 * Order history screen model: the orders kept on this device, newest first.
 */
using System.Collections.Generic;
using System.Linq;
using MobilePhotoKiosk.Languages;
using MobilePhotoKiosk.Models;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class HistoryViewModel : BaseViewModel
    {
        public static string HistoryItemsPropertyName = "HistoryItems";

        public HistoryViewModel()
        {
            Title = LocalLng.History.HistoryTitle;
        }

        public List<HistoryItem> HistoryItems => HistoryManager.Instance.Items.AsEnumerable().Reverse().ToList();
    }
}
