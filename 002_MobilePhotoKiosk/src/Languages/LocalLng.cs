/*
 * Gathers the app's user-facing texts into nested static classes, one per screen or topic, and
 * tags each class with an LngSection attribute that names its section. Every text is an
 * expression-bodied property that calls Lng.RefText with an English default text first and a key
 * second, so the call runs again on each access and nothing is cached here. Callers read a text as
 * LocalLng.Section.Property. Some texts carry slots such as {0}, {1}, {program_name} or
 * {link}…{/link} that must be filled before display. Keys such as Title, SendButton and PleaseWait
 * repeat across classes, so a key alone does not single out a text; only the enclosing class's
 * section name tells them apart.
 */
using MelnoLia.Lng;

namespace MobilePhotoKiosk.Languages
{
    /// <summary>
    /// Has no fields or methods of its own, only nested classes. To add a screen's texts, add
    /// another nested static class with its own LngSection attribute, following the same pattern.
    /// </summary>
    public static class LocalLng
    {

        #region LngSection: Album
        /// <summary>
        /// The section name is a separate string literal that here matches the class name. Renaming
        /// the class therefore leaves the section name unchanged, and changing the literal leaves
        /// the class name unchanged.
        /// </summary>
        [LngSection("Album")]
        public static class Album
        {
            /// <summary>
            /// Pattern for every property in this file: the first argument is the default English
            /// text and the second is the key, here equal to the property name. The key is a
            /// literal rather than nameof, so renaming a property alone keeps its old key, and
            /// editing a key literal changes what is passed to Lng.RefText.
            /// </summary>
            public static LngText Title => Lng.RefText("Albums", "Title");
            public static LngText PrintButton => Lng.RefText("Next", "PrintButton");
            /// <summary>
            /// {0} is a composite-format slot for the value shown after the label.
            /// Photos.SelectedImages has the same text and key under another section, so editing
            /// one default leaves the other unchanged.
            /// </summary>
            public static LngText SelectedImages => Lng.RefText("Selected Photos: {0}", "SelectedImages");
            public static LngText NoPhotosMessage => Lng.RefText("There are no photos on this device.", "NoPhotosMessage");
            public static LngText GalleryScanningInfo => Lng.RefText("Photo gallery refreshing...", "GalleryScanningInfo");
        }
        #endregion

        #region LngSection: Base
        /// <summary>
        /// Short generic labels with no placeholders. Printing.CancelButton is a separate text from
        /// Cancel here, so changing one does not change the other.
        /// </summary>
        [LngSection("Base")]
        public static class Base
        {
            public static LngText DemoMode => Lng.RefText("Demo Mode", "DemoMode");
            /// <summary>
            /// The " &gt;" suffix is part of the default text itself, so any translation has to
            /// supply its own marker.
            /// </summary>
            public static LngText HistoryButton => Lng.RefText("History >", "HistoryButton");
            public static LngText Cancel => Lng.RefText("Cancel", "Cancel");
            public static LngText Yes => Lng.RefText("Yes", "Yes");
            public static LngText No => Lng.RefText("No", "No");
            public static LngText Retry => Lng.RefText("Retry", "Retry");
        }
        #endregion

        #region LngSection: Basket
        /// <summary>
        /// Basket texts mix plain labels with messages that take one or two ordered arguments.
        /// </summary>
        [LngSection("Basket")]
        public static class Basket
        {
            public static LngText CommunicationProblemTitle => Lng.RefText("Communication Problem", "CommunicationProblemTitle");
            /// <summary>
            /// {0} receives the expected local network SID that the message names. The remote-FTP
            /// text after it has no slot, so it takes no arguments.
            /// </summary>
            public static LngText UnableToConnectLocalFtp => Lng.RefText("Unable to connect to Local FTP. Expected local network SID: {0}",  "UnableToConnectLocalFtp");
            public static LngText UnableToConnectRemoteFtp => Lng.RefText("Unable to connect to Remote FTP.", "UnableToConnectRemoteFtp");
            public static LngText Title => Lng.RefText("Basket", "Title");
            public static LngText SendButton => Lng.RefText("Send", "SendButton");
            public static LngText AddPhotosButton => Lng.RefText("Add product", "AddPhotosButton");
            public static LngText MinimalOrderTitle => Lng.RefText("Minimum order value", "MinimalOrderTitle");
            /// <summary>
            /// Takes two ordered arguments: {0} is the rounded-up order value and {1} is the added
            /// amount. For example, arguments 20.00 and 5.00 give "…rounded up to 20.00. Use added
            /// 5.00 to order additional products." Swapping the argument order swaps the amounts in
            /// the sentence.
            /// </summary>
            public static LngText MinimalOrderQuestion => Lng.RefText("Your order value will be rounded up to {0}. Use added {1} to order additional products.", "MinimalOrderQuestion");
            /// <summary>
            /// {0} is the fee name, shown in quotes, and {1} is the value of products needed to
            /// drop it. Both must be supplied in that order.
            /// </summary>
            public static LngText RemoveObligatoryElement => Lng.RefText("Your order includes '{0}' fee. Add photo products to your basket for {1} to remove/avoid this fee.", "RemoveObligatoryElement");
            public static LngText ContinueOrder => Lng.RefText("Continue", "ContinueOrder");
            public static LngText OrderIt => Lng.RefText("Order", "OrderIt");
            public static LngText TextLabel => Lng.RefText("Text: ", "TextLabel");
        }
        #endregion

        #region LngSection: ConnError
        /// <summary>
        /// These texts use the named token {program_name} instead of a numeric slot. In .NET
        /// composite formatting a brace item that is not a number raises a FormatException, so the
        /// token has to be replaced by name before any string.Format call on such a text.
        /// </summary>
        [LngSection("ConnError")]
        public static class ConnError
        {
            public static LngText Title => Lng.RefText("Upsss...", "Title");
            public static LngText RestartButton => Lng.RefText("Restart", "RestartButton");
            public static LngText TimeoutMessage => Lng.RefText("Connection to the {program_name} server is taking longer than usual. The server is busy or not responding.", "TimeoutMessage");
            /// <summary>
            /// Ends with a colon and has no slot, so the server's message itself has to be shown by
            /// the caller next to this text.
            /// </summary>
            public static LngText UnableToConnect => Lng.RefText("The {program_name} server rejected your request with the message:", "UnableToConnect");
        }
        #endregion

        #region LngSection: Checkout
        /// <summary>
        /// The largest section. It holds consent checkboxes, contact form labels, order summary
        /// rows, coupon errors and pick-up point errors.
        /// </summary>
        [LngSection("Checkout")]
        public static class Checkout
        {
            public static LngText Title => Lng.RefText("Checkout", "Title");
            public static LngText SendButton => Lng.RefText("Send", "SendButton");
            public static LngText TermsAndConditionTitle => Lng.RefText("Consents", "TermsAndConditionTitle");
            /// <summary>
            /// Combines link markers {link} and {/link} with the numeric slot {0} for the quoted
            /// party name, so both the markers and the slot need handling before display. The next
            /// property follows the same shape but uses {program_name} in place of {0}.
            /// </summary>
            public static LngText TermsAndConditionCheck => Lng.RefText("*I hereby declare that I have read the {link}Terms and Conditions{/link} of '{0}' and I accept them.", "TermsAndConditionCheck");
            public static LngText TermsAndConditionALVARIXCheck => Lng.RefText("*I hereby declare that I have read the {link}Terms and Conditions{/link} of {program_name} service and I accept them.", "TermsAndConditionALVARIXCheck");
            /// <summary>
            /// {0} fills the quoted sender name. Unlike the two Terms texts, this one has no
            /// leading asterisk.
            /// </summary>
            public static LngText CommercialCheck => Lng.RefText("I agree to receive commercial information by email from '{0}'", "CommercialCheck");
            public static LngText ContactDetailsTitle => Lng.RefText("Contact details", "ContactDetailsTitle");
            public static LngText Delivery => Lng.RefText("Delivery", "Delivery");
            public static LngText Payment => Lng.RefText("Payment", "Payment");
            public static LngText Address => Lng.RefText("Address", "Address");
            public static LngText City => Lng.RefText("City", "City");
            public static LngText Country => Lng.RefText("Country", "Country");
            public static LngText PostCode => Lng.RefText("Post code", "PostCode");
            public static LngText FirstName => Lng.RefText("First name", "FirstName");
            public static LngText LastName => Lng.RefText("Last name", "LastName");
            public static LngText Phone => Lng.RefText("Phone", "Phone");
            public static LngText Email => Lng.RefText("Email", "Email");
            public static LngText Comments => Lng.RefText("Comments", "Comments");
            /// <summary>
            /// Required and Optional are a pair of field-state labels with no placeholders.
            /// </summary>
            public static LngText Required => Lng.RefText("Required", "Required");
            public static LngText Optional => Lng.RefText("Optional", "Optional");
            public static LngText FillRequiredElementsTitle => Lng.RefText("Required information", "FillRequiredElementsTitle");
            /// <summary>
            /// One message covers both missing required fields and missing consent, so it does not
            /// say which of the two failed.
            /// </summary>
            public static LngText FillRequiredElementsMessage => Lng.RefText("Please fill in required fields and confirm your consent to the Terms and Conditions.", "FillRequiredElementsMessage");
            public static LngText DeliveryMethodError => Lng.RefText("Something went wrong with a delivery and/or payment method. Please select proper values or contact with your Photo Lab.", "DeliveryMethodError");
            public static LngText InvalidEmailError => Lng.RefText("Invalid email address", "InvalidEmailError");
            public static LngText SummaryTitle => Lng.RefText("Summary:", "SummaryTitle");
            public static LngText ProductValueTitle => Lng.RefText("Products value", "ProductValueTitle");
            public static LngText BaseChargeTitle => Lng.RefText("Base charge", "BaseChargeTitle");
            public static LngText ShipmentCostTitle => Lng.RefText("Shipment cost", "ShipmentCostTitle");
            /// <summary>
            /// Three summary rows. The key TotalNoVatTitle has the plain default text "Total",
            /// while TotalIncVatTitle adds "incl. VAT".
            /// </summary>
            public static LngText TotalIncVatTitle => Lng.RefText("Total incl. VAT", "TotalIncVatTitle");
            public static LngText VatValueTitle => Lng.RefText("VAT value", "VatValueTitle");
            public static LngText TotalNoVatTitle => Lng.RefText("Total", "TotalNoVatTitle");
            public static LngText CouponCodeTitle => Lng.RefText("Coupon code", "CouponCodeTitle");
            public static LngText ApplyButton => Lng.RefText("Apply", "ApplyButton");
            public static LngText Discount => Lng.RefText("Discount", "Discount");
            /// <summary>
            /// The three coupon errors below each describe a separate reason: no such code, no
            /// matching product, and minimum value not reached.
            /// </summary>
            public static LngText NoCoupon => Lng.RefText("There is no Coupon for this code", "NoCoupon");
            public static LngText NoProductForCoupon => Lng.RefText("There is no Product for which this coupon can be applied", "NoProductForCoupon");
            public static LngText MinimumOrderValueForCoupon => Lng.RefText("Minimum order value hasn't been reached for this coupon", "MinimumOrderValueForCoupon");
            public static LngText ChangeButton => Lng.RefText("Change...", "ChangeButton");
            /// <summary>
            /// The two pick-up point errors differ only in the cause they state. Both ask the user
            /// to change the point and retry.
            /// </summary>
            public static LngText ParcelPointPaymentError => Lng.RefText("The selected pick up point doesn't support payment possibility. Please change the pick up point and try again.", "ParcelPointPaymentError");
            public static LngText ParcelPointNoExistError => Lng.RefText("The selected pick up point doesn't exist or is temporarily unavailable. Please change the pick up point and try again.", "ParcelPointNoExistError");
        }
        #endregion

        #region LngSection: Delivery
        /// <summary>
        /// Delivery method labels. Property names and default texts differ; for example, Own reads
        /// "Home delivery".
        /// </summary>
        [LngSection("Delivery")]
        public static class Delivery
        {
            public static LngText InStorePickup => Lng.RefText("In-store pickup", "InStorePickup");
            public static LngText Post => Lng.RefText("Send via post", "Post");
            public static LngText Courier => Lng.RefText("Send via courier", "Courier");
            public static LngText Own => Lng.RefText("Home delivery", "Own");
        }
        #endregion

        #region LngSection: Payment
        /// <summary>
        /// Payment method labels, followed by a title and message for a rejected payment.
        /// </summary>
        [LngSection("Payment")]
        public static class Payment
        {
            public static LngText Cash => Lng.RefText("Pay on pickup", "Cash");
            public static LngText Online => Lng.RefText("Online payment", "Online");
            public static LngText CashOnDelivery => Lng.RefText("Cash on delivery", "CashOnDelivery");
            public static LngText PaymentRejectedTitle => Lng.RefText("Payment failed", "PaymentRejectedTitle");
            public static LngText PaymentRejected => Lng.RefText("This transaction was UNSUCCESSFUL, and the payee has not received the payment. Please attempt to make your payment again or change your payment method.", "PaymentRejected");
        }
        #endregion

        #region LngSection: FinishedP
        /// <summary>
        /// Texts for the order-finished screen.
        /// </summary>
        [LngSection("FinishedP")]
        public static class FinishedP
        {
            public static LngText ThanksTitle => Lng.RefText("Thank you!", "ThanksTitle");
            public static LngText Title => Lng.RefText("Order completed", "Title");
            /// <summary>
            /// Ends with a colon and has no slot for the order number, so the number has to be
            /// displayed by the caller after this text.
            /// </summary>
            public static LngText ThanksForUsing => Lng.RefText("Thank you for using {program_name}. Your photo(s) has(ve) just been transferred and your order number is:", "ThanksForUsing");
            public static LngText PleaseContact => Lng.RefText("We may be in touch with you for additional details while your order is being processed", "PleaseContact");
            public static LngText NextPrintsButton => Lng.RefText("Next Photos", "NextPrintsButton");
            /// <summary>
            /// The same as PleaseContact, with "Your total cost is: {0}." placed before it. {0}
            /// takes the total value.
            /// </summary>
            public static LngText PleaseContactWithPayment => Lng.RefText("Your total cost is: {0}. We may be in touch with you for additional details while your order is being processed", "PleaseContactWithPayment");
        }
        #endregion

        #region LngSection: History
        [LngSection("History")]
        public static class History
        {
            public static LngText HistoryTitle => Lng.RefText("History", "HistoryTitle");
        }
        #endregion

        #region LngSection: HistoryItem
        /// <summary>
        /// Per-order history lines. Most take one or two ordered arguments.
        /// </summary>
        [LngSection("HistoryItem")]
        public static class HistoryItem
        {
            public static LngText OrderInfo => Lng.RefText("Order #{0}", "OrderInfo");
            /// <summary>
            /// {0:f02} uses the .NET fixed-point format with two decimals. When formatted with
            /// string.Format, 12.5 becomes 12.50, using the decimal separator of the formatting
            /// culture, and {1} is printed after it following a space. NotPaidFormatted below uses
            /// the same layout.
            /// </summary>
            public static LngText PaidFormatted => Lng.RefText("Paid: {0:f02} {1}", "PaidFormatted");
            public static LngText NotPaidFormatted => Lng.RefText("To Pay: {0:f02} {1}", "NotPaidFormatted");
            public static LngText PhotosInfo => Lng.RefText("Photos: {0}", "PhotosInfo");
            public static LngText PaymentInfo => Lng.RefText("Payment:", "PaymentInfo");
            public static LngText DeliveryInfo => Lng.RefText("Delivery:", "DeliveryInfo");
        }
        #endregion

        #region LngSection: Main
        /// <summary>
        /// Texts for the start screen: connecting, scanning or entering a lab code, lock and change
        /// dialogs.
        /// </summary>
        [LngSection("Main")]
        public static class Main
        {
            /// <summary>
            /// This PleaseWait has the same key as Printing.PleaseWait but a different default
            /// text; only the section differs.
            /// </summary>
            public static LngText PleaseWait => Lng.RefText("Please wait", "PleaseWait");
            public static LngText EstablishingCommunication => Lng.RefText("Establishing communication with the {program_name} server.", "EstablishingCommunication");
            public static LngText ScannerTitle => Lng.RefText("Hold your camera in front of your Photo Lab QR code to scan it", "ScannerTitle");
            public static LngText ScannerOrLabel => Lng.RefText("OR", "ScannerOrLabel");
            /// <summary>
            /// ScannerDetails and ScannerPicker begin in lower case and read as the end of a
            /// sentence rather than as full sentences.
            /// </summary>
            public static LngText ScannerDetails => Lng.RefText("enter your Photo Lab code.", "ScannerDetails");
            public static LngText ScannerPicker => Lng.RefText("choose a code from the list.", "ScannerPicker");
            public static LngText ScannerManual => Lng.RefText("Please enter the code provided by your Photo Lab and click the Connect button", "ScannerManual");
            public static LngText ScannerPickerManual => Lng.RefText("Please choose your Photo Lab code from the list below.", "ScannerPickerManual");
            public static LngText EnableTorchButton => Lng.RefText("Toggle Torch", "EnableTorchButton");
            /// <summary>
            /// {0} takes the unrecognized scanned value and shows it in quotes. The title below has
            /// no slot.
            /// </summary>
            public static LngText UnrecognizedLinkError => Lng.RefText("Wrong QR code '{0}'", "UnrecognizedLinkError");
            public static LngText UnrecognizedLinkTitle => Lng.RefText("Wrong QR code", "UnrecognizedLinkTitle");
            public static LngText WelcomeTitle => Lng.RefText("Your Photo Lab", "WelcomeTitle");
            public static LngText ChangeShopText => Lng.RefText("Change", "ChangeShopText");
            /// <summary>
            /// The key literal matches the property name exactly as written, so keep the two in
            /// step if either is renamed.
            /// </summary>
            public static LngText MentenanceTitle => Lng.RefText("Maintenance", "MentenanceTitle");
            public static LngText ConnectButton => Lng.RefText("Connect", "ConnectButton");
            public static LngText ScannerCodePlaceholder => Lng.RefText("Photo Lab code", "ScannerCodePlaceholder");
            public static LngText OrderTapMess => Lng.RefText("Start", "OrderTapMess");
            public static LngText LockedTitle => Lng.RefText("The sales channel is locked", "LockedTitle");
            public static LngText LockedMessage => Lng.RefText("The selected sales channel is currently unavailable. Please contact the Photo Lab for details", "LockedMessage");
            public static LngText ChangeTitle => Lng.RefText("Change Photo Lab", "ChangeTitle");
            public static LngText ChangeMessage => Lng.RefText("Are you sure that you want to change your Photo Lab?", "ChangeMessage");
            public static LngText ShopNumber => Lng.RefText("Photo Lab:", "ShopNumber");
        }
        #endregion

        #region LngSection: NoNet
        /// <summary>
        /// Texts shown when the server cannot be reached. The property named NaviageToDevSettings
        /// has an apology for the failed connection as its default text, and MakeSure follows it
        /// with advice.
        /// </summary>
        [LngSection("NoNet")]
        public static class NoNet
        {
            public static LngText ConnectTitle => Lng.RefText("Connection", "ConnectTitle");
            public static LngText NaviageToDevSettings => Lng.RefText("Sorry, we are unable to establish a connection with the {program_name} server.", "NaviageToDevSettings");
            public static LngText MakeSure => Lng.RefText("Make sure that you are connected to the Internet and try again.", "MakeSure");
        }
        #endregion

        #region LngSection: ParcelPointSelect
        /// <summary>
        /// Holds a single title for the pick-up point chooser.
        /// </summary>
        [LngSection("ParcelPointSelect")]
        public static class ParcelPointSelect
        {
            public static LngText Title => Lng.RefText("Select pick up point", "Title");
        }
        #endregion

        #region LngSection: Online
        /// <summary>
        /// Texts for the online payment view and its cancel confirmation.
        /// </summary>
        [LngSection("Online")]
        public static class Online
        {
            public static LngText Title => Lng.RefText("Online payment", "Title");
            public static LngText CancelTitle => Lng.RefText("Canceling payment?", "CancelTitle");
            /// <summary>
            /// Phrased as a yes/no question that ends in "Cancel?".
            /// </summary>
            public static LngText CancelQuestion => Lng.RefText("Your photos have been sent. If you do not make a payment, the order will not be processed. Cancel?", "CancelQuestion");
        }
        #endregion

        #region LngSection: ProductDetails
        /// <summary>
        /// Labels for the product detail view. Pcs is a short unit label with no placeholder.
        /// </summary>
        [LngSection("ProductDetails")]
        public static class ProductDetails
        {
            public static LngText PriceList => Lng.RefText("Price list", "PriceList");
            public static LngText Variants => Lng.RefText("Similar products", "Variants");
            public static LngText SelectPhotoButton => Lng.RefText("Choose photos", "SelectPhotoButton");
            public static LngText Pcs => Lng.RefText("pcs", "Pcs");
            public static LngText ProductOptions => Lng.RefText("Product options", "ProductOptions");
        }
        #endregion

        #region LngSection: Products
        /// <summary>
        /// Product list texts, including a confirmation before the basket is discarded.
        /// </summary>
        [LngSection("Products")]
        public static class Products
        {
            public static LngText NoProductMessage => Lng.RefText("There are no products defined for this category/sales channel.", "NoProductMessage");
            public static LngText LostBasketTitle => Lng.RefText("What to do?", "LostBasketTitle");
            public static LngText LostBasket => Lng.RefText("There are some items in your basket. Do you want to discard your basket?", "LostBasket");
            /// <summary>
            /// Price and PriceFrom end with a trailing space, so a value appended directly after
            /// them stays separated.
            /// </summary>
            public static LngText Price => Lng.RefText("Price: ", "Price");
            public static LngText PriceFrom => Lng.RefText("Price from: ", "PriceFrom");
            public static LngText Title => Lng.RefText("Products", "Title");
        }
        #endregion

        #region LngSection: Printing
        /// <summary>
        /// Texts for the order upload flow: progress, errors and finalizing.
        /// </summary>
        [LngSection("Printing")]
        public static class Printing
        {
            public static LngText PrintingTitle => Lng.RefText("Sending...", "PrintingTitle");
            /// <summary>
            /// Contains a CRLF, so the default text spans two lines.
            /// </summary>
            public static LngText PleaseWait => Lng.RefText("Please wait,\r\nPhotos are being transferred to the Photo Lab", "PleaseWait");
            public static LngText CancelButton => Lng.RefText("Cancel", "CancelButton");
            /// <summary>
            /// {0} sits on its own line between CRLFs, followed by a blank line and advice. The
            /// argument is the upload error detail.
            /// </summary>
            public static LngText UploadProblemMessage => Lng.RefText("An error occurred while uploading the file:\r\n{0}\r\n\r\nPlease try again later or contact your Photo Lab.", "UploadProblemMessage");
            public static LngText UploadProblemTitle => Lng.RefText("Transfer Error", "UploadProblemTitle");
            public static LngText TotalProblemTitle => Lng.RefText("Something went wrong...", "TotalProblemTitle");
            public static LngText TotalProblemMessage => Lng.RefText("An error occurred while registering your order. Please try again later or contact your Photo Lab.", "TotalProblemMessage");
            /// <summary>
            /// Takes the current file number first and the total second. For example, arguments 3
            /// and 10 give "File 3 of 10".
            /// </summary>
            public static LngText TotalProgressInfo => Lng.RefText("File {0} of {1}", "TotalProgressInfo");
            public static LngText Initialize => Lng.RefText("Preparing to send...", "Initialize");
            public static LngText Finishing => Lng.RefText("Finalizing...", "Finishing");
            public static LngText FinishingProblemTitle => Lng.RefText("Finalization problem", "FinishingProblemTitle");
            /// <summary>
            /// Separates the case where files reached the server but the later notification step
            /// failed.
            /// </summary>
            public static LngText FinishingProblemMessage => Lng.RefText("Your photos are on the server but some problems occurred while notifying the Photo Lab. Please contact your Photo Lab", "FinishingProblemMessage");
            public static LngText MinimumOrderValueBaseCharge => Lng.RefText("Minimum value", "MinimumOrderValueBaseCharge");
            public static LngText CheckInternetConnection => Lng.RefText("Something went wrong. Check the Internet connection and try again.", "CheckInternetConnection");
            public static LngText NoPhotoInOrderError => Lng.RefText("Something went wrong. There are no photos in your order. Please place your order again or contact your Photo Lab.", "NoPhotoInOrderError");
        }
        #endregion

        #region LngSection: Photos
        /// <summary>
        /// Texts for photo selection and the checks on assigning photos to product positions.
        /// </summary>
        [LngSection("Photos")]
        public static class Photos
        {
            /// <summary>
            /// Returns a fixed string instead of calling Lng.RefText, so it has no key, does not
            /// vary with language, and its type is string rather than LngText.
            /// </summary>
            public static string UnknownAlbumTitle => string.Empty;
            public static LngText SelectedImages => Lng.RefText("Selected Photos: {0}", "SelectedImages");
            public static LngText AddToBasketButton => Lng.RefText("Add to basket", "AddToBasketButton");
            public static LngText NoPhotoMess => Lng.RefText("Please select at least one photo", "NoPhotoMess");
            public static LngText NoPhotoTitle => Lng.RefText("No photo selected", "NoPhotoTitle");
            public static LngText ReplacePositionQuestion => Lng.RefText("A photo for '{0}' has already been selected. Do you want to replace it?", "ReplacePositionQuestion");
            public static LngText ReplacePositionTitile => Lng.RefText("Replace?", "ReplacePositionTitile");
            /// <summary>
            /// {0} is the number of photos the product requires. The message ends with a colon, so
            /// the missing positions have to be listed by the caller after it.
            /// </summary>
            public static LngText NotAllPositionSelectedMessage => Lng.RefText("This product requires {0} photos. Please select photos for:", "NotAllPositionSelectedMessage");
            /// <summary>
            /// Same argument as the previous text, but phrased as a skip question. It ends with a
            /// colon and a trailing space, so the appended positions stay separated.
            /// </summary>
            public static LngText NotAllPositionSelectedIgnoreMessage => Lng.RefText("This product requires {0} photos. Do you want to skip photos for: ", "NotAllPositionSelectedIgnoreMessage");
            public static LngText NotAllPositionSelectedTitle => Lng.RefText("Not enough photos", "NotAllPositionSelectedTitle");
            public static LngText DoubledPositionTitle => Lng.RefText("Doubled positions", "DoubledPositionTitle");
            /// <summary>
            /// {0} is the position name and {1} the repeat count. For example, arguments 'Front'
            /// and 2 give "Position 'Front' has been selected 2 times".
            /// </summary>
            public static LngText DoubledPositionMessage => Lng.RefText("Position '{0}' has been selected {1} times", "DoubledPositionMessage");
            public static LngText EmptyPositionTitle => Lng.RefText("Unassigned position", "EmptyPositionTitle");
            public static LngText EmptyPositionMessage => Lng.RefText("One of the selected photos does not have an assigned position. Please deselect this photo, select it again and assign the proper position.", "EmptyPositionMessage");
            /// <summary>
            /// One shared title for two levels of resolution warning: ToLowResolutionMess for very
            /// low resolution and NoOptimumResolutionMess for slightly low resolution. Both end by
            /// asking whether to continue.
            /// </summary>
            public static LngText ResolutionWarningTitle => Lng.RefText("Photo quality warning", "ResolutionWarningTitle");
            public static LngText ToLowResolutionMess => Lng.RefText("One of selected photos has a very low resolution and its quality will be very poor after printing. Continue?", "ToLowResolutionMess");
            public static LngText NoOptimumResolutionMess => Lng.RefText("One of selected photos has a little bit lower resolution and its quality can be worse after printing. Continue?", "NoOptimumResolutionMess");
        }
        #endregion

        #region LngSection: Terms
        /// <summary>
        /// Terms screen texts. CheckAcceptance has fixed wording with no placeholder.
        /// </summary>
        [LngSection("Terms")]
        public static class Terms
        {
            public static LngText Continue => Lng.RefText("Continue", "Continue");
            public static LngText CheckAcceptance => Lng.RefText("Please confirm your consent to the Terms and Conditions of Photo Lab and the Mobile Photo Kiosk service", "CheckAcceptance");
        }
        #endregion

        #region LngSection: Welcome
        /// <summary>
        /// Welcome, update and permission texts. Several use {program_name}, in some cases more
        /// than once.
        /// </summary>
        [LngSection("Welcome")]
        public static class Welcome
        {
            public static LngText Description => Lng.RefText("Welcome to {program_name}. Choose from your favorite smartphone photos and order high quality photo products. Send an order to your preferred Photo Lab directly from your smartphone.", "Description");
            public static LngText TapToStart => Lng.RefText("Tap to start", "TapToStart");
            /// <summary>
            /// {program_name} appears twice, so any substitution has to replace every occurrence,
            /// not only the first.
            /// </summary>
            public static LngText ObligatoryInstallMess => Lng.RefText("A new version of {program_name} is available. To run the {program_name} you must download and install it first.", "ObligatoryInstallMess");
            public static LngText OptionalInstallMess => Lng.RefText("A new version of {program_name} is available. Do you want to download and install it now?", "OptionalInstallMess");
            public static LngText InstallTitle => Lng.RefText("Update Available", "InstallTitle");
            public static LngText InstallButton => Lng.RefText("Download and Install", "InstallButton");
            public static LngText SkipButton => Lng.RefText("Skip", "SkipButton");
            /// <summary>
            /// Storage, camera and location each have a Title, Message and Denied text. Only the
            /// camera's denied text offers a way forward, manual code entry.
            /// </summary>
            public static LngText StorageAccessTitle => Lng.RefText("Requires storage", "StorageAccessTitle");
            public static LngText StorageAccessMessage => Lng.RefText("{program_name} requires access to your photos if you want to order photo products from your Photo Lab.", "StorageAccessMessage");
            /// <summary>
            /// The key literal is used exactly as spelled here. Its default text is identical to
            /// LocationAccessDenied, but the keys are separate, so the two can be translated
            /// differently.
            /// </summary>
            public static LngText SorageAccessDenied => Lng.RefText("Can't continue without this permission. Try again.", "SorageAccessDenied");
            public static LngText CameraAccessTitle => Lng.RefText("Requires camera", "CameraAccessTitle");
            public static LngText CameraAccessMessage => Lng.RefText("{program_name} requires access to your camera in order to scan the QR code provided by your Photo Lab.", "CameraAccessMessage");
            public static LngText CameraAccessDenied => Lng.RefText("Without this permission you will have to enter the code manually", "CameraAccessDenied");
            /// <summary>
            /// A single generic title with no placeholder, separate from the three specific
            /// permission titles.
            /// </summary>
            public static LngText AccessDeniedTitle => Lng.RefText("Access denied", "AccessDeniedTitle");            
            public static LngText LocationAccessTitle => Lng.RefText("Requires location", "LocationAccessTitle");
            /// <summary>
            /// {program_name} is the only slot. The text ties the location request to reading WiFi
            /// information.
            /// </summary>
            public static LngText LocationAccessMessage => Lng.RefText("{program_name} requires access to your location in order to get your WiFi information.", "LocationAccessMessage");
            public static LngText LocationAccessDenied => Lng.RefText("Can't continue without this permission. Try again.", "LocationAccessDenied");
        }
        #endregion

    }
}
