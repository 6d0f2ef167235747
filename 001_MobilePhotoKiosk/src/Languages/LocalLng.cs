/*
 * Holds the program's user-facing strings as read-only static properties, grouped into nested
 * static classes by screen or topic. Each nested class carries an LngSection attribute naming its
 * section, and each localized property returns Lng.RefText with an English default text first and
 * a key second. Nothing is cached here: every read of a property makes a fresh Lng.RefText call.
 * Texts with {0} or {1} slots need their arguments supplied by the caller in that index order, and
 * some texts also carry {program_name} or {link} tokens in the text itself.
 */
using MelnoLia.Lng;

namespace MobilePhotoKiosk.Languages
{
	/// <summary>
	/// The outer class has no members of its own, and the nested classes hold no fields, so adding
	/// a string means adding one getter to the matching section.
	/// </summary>
	public static class LocalLng
	{
		/// <summary>
		/// The section name given to the attribute equals the class name, here and in every section
		/// below; the key Title appears again in Basket, ConnError, Checkout, FinishedP, Online and
		/// Products, each time under a different section name.
		/// </summary>
		[LngSection("Album")]
		public static class Album
		{
			/// <summary>
			/// The first argument is the default English text and the second the key; in each
			/// Lng.RefText call in this class the key repeats the property name exactly, so
			/// renaming a property without its key string splits the two apart.
			/// </summary>
			public static LngText Title { get { return Lng.RefText ("Albums", "Title"); } }
			public static LngText PrintButton { get { return Lng.RefText ("Next", "PrintButton"); } }
			/// <summary>
			/// One slot, {0}, for the number of selected photos; with composite formatting, 3 gives
			/// 'Selected Photos: 3'. Photos.SelectedImages has the same default and key, but under
			/// the Photos section.
			/// </summary>
			public static LngText SelectedImages { get { return Lng.RefText ("Selected Photos: {0}", "SelectedImages"); } }
			public static LngText NoPhotosMessage { get { return Lng.RefText ("There are no photos on this device.", "NoPhotosMessage"); } }
			public static LngText GalleryScanningInfo { get { return Lng.RefText ("Photo gallery refreshing...", "GalleryScanningInfo"); } }
		}

		[LngSection ("Base")]
		public static class Base
		{
			/// <summary>
			/// Products.DemoMode has the same default and key under another section; the two are
			/// separate literals, so editing one default leaves the other unchanged.
			/// </summary>
			public static LngText DemoMode { get { return Lng.RefText ("Demo Mode", "DemoMode"); } }
			/// <summary>
			/// The trailing '&gt;' is part of the default text itself; no code here appends it.
			/// </summary>
			public static LngText HistoryButton { get { return Lng.RefText ("History >", "HistoryButton"); } }
			public static LngText Cancel { get { return Lng.RefText ("Cancel", "Cancel"); } }
			public static LngText Yes { get { return Lng.RefText ("Yes", "Yes"); } }
			public static LngText No { get { return Lng.RefText ("No", "No"); } }
			public static LngText Retry { get { return Lng.RefText ("Retry", "Retry"); } }
			public static LngText Help { get { return Lng.RefText ("Help", "Help"); } }
		}

		[LngSection ("Basket")]
		public static class Basket
		{
			public static LngText CommunicationProblemTitle { get { return Lng.RefText ("Communication Problem", "CommunicationProblemTitle"); } }
			/// <summary>
			/// Takes one argument in slot {0}, the expected local network SID, which ends the
			/// sentence.
			/// </summary>
			public static LngText UnableToConnectLocalFtp { get { return Lng.RefText ("Unable to connect to Local FTP. Expected local network SID: {0}", "UnableToConnectLocalFtp"); } }
			public static LngText UnableToConnectRemoteFtp { get { return Lng.RefText ("Unable to connect to Remote FTP.", "UnableToConnectRemoteFtp"); } }
			public static LngText Title { get { return Lng.RefText ("Basket", "Title"); } }
			public static LngText SendButton { get { return Lng.RefText ("Send", "SendButton"); } }
			public static LngText AddPhotosButton { get { return Lng.RefText ("Add product", "AddPhotosButton"); } }
			public static LngText MinimalOrderTitle { get { return Lng.RefText ("Minimum order value", "MinimalOrderTitle"); } }
			/// <summary>
			/// Two slots in index order: {0} is the rounded-up order value and {1} the added amount
			/// the customer can spend. With .NET composite formatting, passing only one argument
			/// would throw a FormatException on {1}.
			/// </summary>
			public static LngText MinimalOrderQuestion { get { return Lng.RefText ("Your order value will be rounded up to {0}. Use added {1} to order additional products.", "MinimalOrderQuestion"); } }
			/// <summary>
			/// {0} is the fee name, which the text itself wraps in single quotes, and {1} is the
			/// basket value needed to drop that fee.
			/// </summary>
			public static LngText RemoveObligatoryElement { get { return Lng.RefText ("Your order includes '{0}' fee. Add photo products to your basket for {1} to remove/avoid this fee.", "RemoveObligatoryElement"); } }
			public static LngText ContinueOrder { get { return Lng.RefText ("Continue", "ContinueOrder"); } }
			public static LngText OrderIt { get { return Lng.RefText ("Order", "OrderIt"); } }
		}

		[LngSection ("ConnError")]
		public static class ConnError
		{
			public static LngText Title { get { return Lng.RefText ("Upsss...", "Title"); } }
			public static LngText RestartButton { get { return Lng.RefText ("Restart", "RestartButton"); } }
			/// <summary>
			/// {program_name} is a named token, not a numeric format item; handing this text
			/// straight to string.Format would throw a FormatException, so the token has to be
			/// replaced before any composite formatting or instead of it.
			/// </summary>
			public static LngText TimeoutMessage { get { return Lng.RefText ("Connection to the {program_name} server is taking longer than usual. The server is busy or not responding.", "TimeoutMessage"); } }
			/// <summary>
			/// Ends with a colon; the server's own message is not part of this text and has to be
			/// shown after it.
			/// </summary>
			public static LngText UnableToConnect { get { return Lng.RefText ("The {program_name} server rejected your request with the message:", "UnableToConnect"); } }
		}

		[LngSection ("Checkout")]
		public static class Checkout
		{
			/// <summary>
			/// Title and SendButton reuse key names that also exist in Basket; the Checkout section
			/// keeps them apart, and the default texts happen to match only for SendButton.
			/// </summary>
			public static LngText Title { get { return Lng.RefText ("Checkout", "Title"); } }
			public static LngText SendButton { get { return Lng.RefText ("Send", "SendButton"); } }
			public static LngText TermsAndConditionTitle { get { return Lng.RefText ("Consents", "TermsAndConditionTitle"); } }
			/// <summary>
			/// Mixes three brace forms in one string: {link} and {/link} mark the words meant as a
			/// link, and {0} takes a name that the text quotes in single quotes. The same
			/// string.Format caution applies as for {program_name}.
			/// </summary>
			public static LngText TermsAndConditionCheck { get { return Lng.RefText ("*I hereby declare that I have read the {link}Terms and Conditions{/link} of '{0}' and I accept them.", "TermsAndConditionCheck"); } }
			/// <summary>
			/// Differs from TermsAndConditionCheck by naming the {program_name} service instead of
			/// taking a {0} argument, so the caller passes nothing for it.
			/// </summary>
			public static LngText TermsAndConditionALVARIXCheck { get { return Lng.RefText ("*I hereby declare that I have read the {link}Terms and Conditions{/link} of {program_name} service and I accept them.", "TermsAndConditionALVARIXCheck"); } }
			/// <summary>
			/// One slot, {0}, for the name quoted in single quotes, as in TermsAndConditionCheck.
			/// </summary>
			public static LngText CommercialCheck { get { return Lng.RefText ("I agree to receive commercial information by email from '{0}'", "CommercialCheck"); } }
			public static LngText ContactDetailsTitle { get { return Lng.RefText ("Contact details", "ContactDetailsTitle"); } }
			public static LngText Delivery { get { return Lng.RefText ("Delivery", "Delivery"); } }
			public static LngText Payment { get { return Lng.RefText ("Payment", "Payment"); } }
			public static LngText Address { get { return Lng.RefText ("Address", "Address"); } }
			public static LngText City { get { return Lng.RefText ("City", "City"); } }
			public static LngText Country { get { return Lng.RefText ("Country", "Country"); } }
			public static LngText PostCode { get { return Lng.RefText ("Post code", "PostCode"); } }
			public static LngText FirstName { get { return Lng.RefText ("First name", "FirstName"); } }
			public static LngText LastName { get { return Lng.RefText ("Last name", "LastName"); } }
			public static LngText Phone { get { return Lng.RefText ("Phone", "Phone"); } }
			public static LngText Email { get { return Lng.RefText ("Email", "Email"); } }
			/// <summary>
			/// Comments and the two labels below are short field captions; Required and Optional
			/// are general markers rather than tied to one field.
			/// </summary>
			public static LngText Comments { get { return Lng.RefText ("Comments", "Comments"); } }
			public static LngText Required { get { return Lng.RefText ("Required", "Required"); } }
			public static LngText Optional { get { return Lng.RefText ("Optional", "Optional"); } }
			public static LngText FillRequiredElementsTitle { get { return Lng.RefText ("Required information", "FillRequiredElementsTitle"); } }
			/// <summary>
			/// Covers both unmet conditions in one text: empty required fields and unchecked
			/// consent.
			/// </summary>
			public static LngText FillRequiredElementsMessage { get { return Lng.RefText ("Please fill in required fields and confirm your consent to the Terms and Conditions.", "FillRequiredElementsMessage"); } }
			public static LngText DeliveryMethodError { get { return Lng.RefText ("Something went wrong with a delivery and/or payment method. Please select proper values or contact with your Photo Lab.", "DeliveryMethodError"); } }
			public static LngText InvalidEmailError { get { return Lng.RefText ("Invalid email address", "InvalidEmailError"); } }
		}

		[LngSection ("Delivery")]
		public static class Delivery
		{
			/// <summary>
			/// Delivery and Payment sections hold only method names; the headings Delivery and
			/// Payment are separate keys in the Checkout section.
			/// </summary>
			public static LngText InStorePickup { get { return Lng.RefText ("In-store pickup", "InStorePickup"); } }
			public static LngText Post { get { return Lng.RefText ("Send via post", "Post"); } }
			public static LngText Courier { get { return Lng.RefText ("Send via courier", "Courier"); } }
		}

		[LngSection ("Payment")]
		public static class Payment
		{
			/// <summary>
			/// The key is Cash but the default wording is 'Pay on pickup'; translations are stored
			/// under the key, so changing the wording does not require a new key.
			/// </summary>
			public static LngText Cash { get { return Lng.RefText ("Pay on pickup", "Cash"); } }
			public static LngText Online { get { return Lng.RefText ("Online payment", "Online"); } }
			public static LngText CashOnDelivery { get { return Lng.RefText ("Cash on delivery", "CashOnDelivery"); } }
		}

		[LngSection ("FinishedP")]
		public static class FinishedP
		{
			public static LngText ThanksTitle { get { return Lng.RefText ("Thank you!", "ThanksTitle"); } }
			public static LngText Title { get { return Lng.RefText ("Order completed", "Title"); } }
			/// <summary>
			/// Ends with a colon; the order number itself is not part of this text and has to
			/// follow it.
			/// </summary>
			public static LngText ThanksForUsing { get { return Lng.RefText ("Thank you for using {program_name}. Your photo(s) has(ve) just been transferred and your order number is:", "ThanksForUsing"); } }
			public static LngText PleaseContact { get { return Lng.RefText ("We may be in touch with you for additional details while your order is being processed", "PleaseContact"); } }
			public static LngText NextPrintsButton { get { return Lng.RefText ("Next Photos", "NextPrintsButton"); } }
			/// <summary>
			/// Takes the total cost in {0}; everything after the first sentence matches
			/// PleaseContact word for word, so edits to one may need copying to the other.
			/// </summary>
			public static LngText PleaseContactWithPayment { get { return Lng.RefText ("Your total cost is: {0}. We may be in touch with you for additional details while your order is being processed", "PleaseContactWithPayment"); } }
		}

		[LngSection ("History")]
		public static class History
		{
			public static LngText HistoryTitle { get { return Lng.RefText ("History", "HistoryTitle"); } }
		}

		[LngSection ("HistoryItem")]
		public static class HistoryItem
		{
			public static LngText OrderInfo { get { return Lng.RefText ("Order #{0}", "OrderInfo"); } }
			/// <summary>
			/// {0:f02} is a composite-format item with a fixed-point specifier of precision 2, and
			/// {1} follows as plain text; with composite formatting, 12.5 and 'EUR' give 'Paid:
			/// 12.50 EUR'.
			/// </summary>
			public static LngText PaidFormatted { get { return Lng.RefText ("Paid: {0:f02} {1}", "PaidFormatted"); } }
			/// <summary>
			/// Takes the same two arguments as PaidFormatted; only the leading label differs.
			/// </summary>
			public static LngText NotPaidFormatted { get { return Lng.RefText ("To Pay: {0:f02} {1}", "NotPaidFormatted"); } }
			/// <summary>
			/// One slot, {0}, for the photo count of the order.
			/// </summary>
			public static LngText PhotosInfo { get { return Lng.RefText ("Photos: {0}", "PhotosInfo"); } }
		}

		[LngSection ("Main")]
		public static class Main
		{
			public static LngText PleaseWait { get { return Lng.RefText ("Please wait", "PleaseWait"); } }
			public static LngText EstablishingCommunication { get { return Lng.RefText ("Establishing communication with the {program_name} server.", "EstablishingCommunication"); } }
			public static LngText ScannerTitle { get { return Lng.RefText ("Hold your camera in front of your Photo Lab QR code to scan it", "ScannerTitle"); } }
			public static LngText ScannerOrLabel { get { return Lng.RefText ("OR", "ScannerOrLabel"); } }
			/// <summary>
			/// Starts in lower case, so the default reads as the tail of a sentence rather than a
			/// standalone line; ScannerPicker below is written the same way.
			/// </summary>
			public static LngText ScannerDetails { get { return Lng.RefText ("enter your Photo Lab code.", "ScannerDetails"); } }
			public static LngText ScannerPicker { get { return Lng.RefText ("choose a code from the list.", "ScannerPicker"); } }
			/// <summary>
			/// Manual-entry instruction that names the Connect button; ConnectButton below holds
			/// that button's own text, so the two defaults share the word Connect.
			/// </summary>
			public static LngText ScannerManual { get { return Lng.RefText ("Please enter the code provided by your Photo Lab and click the Connect button", "ScannerManual"); } }
			public static LngText ScannerPickerManual { get { return Lng.RefText ("Please choose your Photo Lab code from the list below.", "ScannerPickerManual"); } }
			public static LngText EnableTorchButton { get { return Lng.RefText ("Toggle Torch", "EnableTorchButton"); } }
			/// <summary>
			/// {0} is placed inside single quotes in the text; UnrecognizedLinkTitle is the shorter
			/// form without the scanned value.
			/// </summary>
			public static LngText UnrecognizedLinkError { get { return Lng.RefText ("Wrong QR code '{0}'", "UnrecognizedLinkError"); } }
			public static LngText UnrecognizedLinkTitle { get { return Lng.RefText ("Wrong QR code", "UnrecognizedLinkTitle"); } }
			public static LngText WelcomeTitle { get { return Lng.RefText ("Your Photo Lab", "WelcomeTitle"); } }
			public static LngText ChangeShopText { get { return Lng.RefText ("Change", "ChangeShopText"); } }
			public static LngText MentenanceTitle { get { return Lng.RefText ("Maintenance", "MentenanceTitle"); } }
			public static LngText ConnectButton { get { return Lng.RefText ("Connect", "ConnectButton"); } }
			public static LngText ScannerCodePlaceholder { get { return Lng.RefText ("Photo Lab code", "ScannerCodePlaceholder"); } }
			public static LngText OrderTapMess { get { return Lng.RefText ("Start", "OrderTapMess"); } }
			public static LngText LockedTitle { get { return Lng.RefText ("The sales channel is locked", "LockedTitle"); } }
			public static LngText LockedMessage { get { return Lng.RefText ("The selected sales channel is currently unavailable. Please contact the Photo Lab for details", "LockedMessage"); } }
			public static LngText ChangeTitle { get { return Lng.RefText ("Change Photo Lab", "ChangeTitle"); } }
			public static LngText ChangeMessage { get { return Lng.RefText ("Are you sure that you want to change your Photo Lab?", "ChangeMessage"); } }
			public static LngText ShopNumber { get { return Lng.RefText ("Photo Lab:", "ShopNumber"); } }
		}

		[LngSection ("Message")]
		public static class Message
		{
			/// <summary>
			/// A full instruction with no slots; TitleConnectionStatus is the matching heading.
			/// </summary>
			public static LngText NoWiFiConnection { get { return Lng.RefText ("The WiFi connection has been lost. Please navigate to your device settings and reconnect to the WiFi network.", "NoWiFiConnection"); } }
			public static LngText TitleConnectionStatus { get { return Lng.RefText ("Connection status", "TitleConnectionStatus"); } }
		}

		[LngSection ("NoNet")]
		public static class NoNet
		{
			public static LngText ConnectTitle { get { return Lng.RefText ("Connection", "ConnectTitle"); } }
			/// <summary>
			/// Despite the key name, the default talks about failing to reach the {program_name}
			/// server; MakeSure holds the follow-up advice as a separate key.
			/// </summary>
			public static LngText NaviageToDevSettings { get { return Lng.RefText ("Sorry, we are unable to establish a connection with the {program_name} server.", "NaviageToDevSettings"); } }
			public static LngText MakeSure { get { return Lng.RefText ("Make sure that you are connected to the Internet and try again.", "MakeSure"); } }
		}

		[LngSection ("Online")]
		public static class Online
		{
			public static LngText Title { get { return Lng.RefText ("Online payment", "Title"); } }
			public static LngText CancelTitle { get { return Lng.RefText ("Canceling payment?", "CancelTitle"); } }
			/// <summary>
			/// A yes/no question with no slots, worded for the moment after the photos have been
			/// sent.
			/// </summary>
			public static LngText CancelQuestion { get { return Lng.RefText ("Your photos have been sent. If you do not make a payment, the order will not be processed. Cancel?", "CancelQuestion"); } }
		}

		[LngSection ("ProductDetails")]
		public static class ProductDetails
		{
			public static LngText PriceList { get { return Lng.RefText ("Price list", "PriceList"); } }
			public static LngText Variants { get { return Lng.RefText ("Product options:", "Variants"); } }
			public static LngText SelectPhotoButton { get { return Lng.RefText ("Choose photos", "SelectPhotoButton"); } }
			/// <summary>
			/// Unit abbreviation text, kept as its own key so it can be translated apart from any
			/// number shown next to it.
			/// </summary>
			public static LngText Pcs { get { return Lng.RefText ("pcs", "Pcs"); } }
		}

		[LngSection ("Products")]
		public static class Products
		{
			public static LngText DemoMode { get { return Lng.RefText ("Demo Mode", "DemoMode"); } }
			public static LngText NoProductMessage { get { return Lng.RefText ("There are no products defined for this category/sales channel.", "NoProductMessage"); } }
			public static LngText LostBasketTitle { get { return Lng.RefText ("What to do?", "LostBasketTitle"); } }
			public static LngText LostBasket { get { return Lng.RefText ("There are some items in your basket. Do you want to discard your basket?", "LostBasket"); } }
			/// <summary>
			/// Both Price and PriceFrom end with a trailing space in the default, so a value can be
			/// appended directly; trimming the text would glue the value to the colon.
			/// </summary>
			public static LngText Price { get { return Lng.RefText ("Price: ", "Price"); } }
			public static LngText PriceFrom { get { return Lng.RefText ("Price from: ", "PriceFrom"); } }
			public static LngText Title { get { return Lng.RefText ("Products", "Title"); } }
		}

		[LngSection ("Printing")]
		public static class Printing
		{
			public static LngText PrintingTitle { get { return Lng.RefText ("Sending...", "PrintingTitle"); } }
			/// <summary>
			/// \r\n is a CR LF pair inside the default, so the text spans two lines when shown.
			/// </summary>
			public static LngText PleaseWait { get { return Lng.RefText ("Please wait,\r\nPhotos are being transferred to the Photo Lab", "PleaseWait"); } }
			public static LngText CancelButton { get { return Lng.RefText ("Cancel", "CancelButton"); } }
			/// <summary>
			/// {0} sits alone on the line after the colon, and the doubled \r\n leaves a blank line
			/// before the closing advice.
			/// </summary>
			public static LngText UploadProblemMessage { get { return Lng.RefText ("An error occurred while uploading the file:\r\n{0}\r\n\r\nPlease try again later or contact your Photo Lab.", "UploadProblemMessage"); } }
			public static LngText UploadProblemTitle { get { return Lng.RefText ("Transfer Error", "UploadProblemTitle"); } }
			public static LngText TotalProblemTitle { get { return Lng.RefText ("Something went wrong...", "TotalProblemTitle"); } }
			public static LngText TotalProblemMessage { get { return Lng.RefText ("An error occurred while registering your order. Please try again later or contact your Photo Lab.", "TotalProblemMessage"); } }
			/// <summary>
			/// Two slots: {0} is the current file number and {1} the total; 2 and 5 give 'File 2 of
			/// 5'.
			/// </summary>
			public static LngText TotalProgressInfo { get { return Lng.RefText ("File {0} of {1}", "TotalProgressInfo"); } }
			public static LngText Initialize { get { return Lng.RefText ("Preparing to send...", "Initialize"); } }
			public static LngText Finishing { get { return Lng.RefText ("Finalizing...", "Finishing"); } }
			public static LngText FinishingProblemTitle { get { return Lng.RefText ("Finalization problem", "FinishingProblemTitle"); } }
			/// <summary>
			/// Covers the case where the upload itself succeeded but a later step failed;
			/// TotalProblemMessage covers the failure to register the order.
			/// </summary>
			public static LngText FinishingProblemMessage { get { return Lng.RefText ("Your photos are on the server but some problems occurred while notifying the Photo Lab. Please contact your Photo Lab", "FinishingProblemMessage"); } }
			public static LngText MinimumOrderValueBaseCharge { get { return Lng.RefText ("Minimum value", "MinimumOrderValueBaseCharge"); } }
			public static LngText CheckInternetConnection { get { return Lng.RefText ("Something went wrong. Check Internet connection and try again.", "CheckInternetConnection"); } }
		}

		[LngSection ("Photos")]
		public static class Photos
		{
			/// <summary>
			/// Unlike its neighbours this getter returns a plain string, not LngText, and does not
			/// call Lng.RefText, so it has no key and always yields string.Empty.
			/// </summary>
			public static string UnknownAlbumTitle { get { return string.Empty; } }
			public static LngText SelectedImages { get { return Lng.RefText ("Selected Photos: {0}", "SelectedImages"); } }
			public static LngText AddToBasketButton { get { return Lng.RefText ("Add to basket", "AddToBasketButton"); } }
			public static LngText NoPhotoMess { get { return Lng.RefText ("Please select at least one photo", "NoPhotoMess"); } }
			public static LngText NoPhotoTitle { get { return Lng.RefText ("No photo selected", "NoPhotoTitle"); } }
			/// <summary>
			/// {0} is the position name, quoted in single quotes by the text itself.
			/// </summary>
			public static LngText ReplacePositionQuestion { get { return Lng.RefText ("A photo for '{0}' has already been selected. Do you want to replace it?", "ReplacePositionQuestion"); } }
			public static LngText ReplacePositionTitile { get { return Lng.RefText ("Replace?", "ReplacePositionTitile"); } }
			/// <summary>
			/// {0} is the required photo count; the default ends with a colon, and the list of
			/// positions is not part of the text.
			/// </summary>
			public static LngText NotAllPositionSelectedMessage { get { return Lng.RefText ("This product requires {0} photos. Please select photos for:", "NotAllPositionSelectedMessage"); } }
			/// <summary>
			/// Takes the same count slot as NotAllPositionSelectedMessage; this variant asks
			/// whether to skip, and its default ends with a colon followed by a space.
			/// </summary>
			public static LngText NotAllPositionSelectedIgnoreMessage { get { return Lng.RefText("This product requires {0} photos. Do you want to skip photos for: ", "NotAllPositionSelectedIgnoreMessage"); } }
			public static LngText NotAllPositionSelectedTitle { get { return Lng.RefText ("Not enough photos", "NotAllPositionSelectedTitle"); } }
			public static LngText DoubledPositionTitle { get { return Lng.RefText ("Doubled positions", "DoubledPositionTitle"); } }
			/// <summary>
			/// Two slots: the position name and a count; 'Front' and 2 give "Position 'Front' has
			/// been selected 2 times".
			/// </summary>
			public static LngText DoubledPositionMessage { get { return Lng.RefText ("Position '{0}' has been selected {1} times", "DoubledPositionMessage"); } }
			public static LngText EmptyPositionTitle { get { return Lng.RefText ("Unassigned position", "EmptyPositionTitle"); } }
			public static LngText EmptyPositionMessage { get { return Lng.RefText ("One of the selected photos does not have an assigned position. Please deselect this photo, select it again and assign the proper position.", "EmptyPositionMessage"); } }
		}

		[LngSection ("Terms")]
		public static class Terms
		{
			public static LngText Continue { get { return Lng.RefText ("Continue", "Continue"); } }
			/// <summary>
			/// Spells the service name out in full instead of using the {program_name} token, so
			/// replacing that token leaves this text unchanged.
			/// </summary>
			public static LngText CheckAcceptance { get { return Lng.RefText ("Please confirm your consent to the Terms and Conditions of Photo Lab and the Mobile Photo Kiosk service", "CheckAcceptance"); } }
		}

		[LngSection ("Welcome")]
		public static class Welcome
		{
			public static LngText Description { get { return Lng.RefText ("Welcome to {program_name}. Choose from your favorite smartphone photos and order high quality photo products. Send an order to your preferred Photo Lab directly from your smartphone.", "Description"); } }
			public static LngText TapToStart { get { return Lng.RefText ("Tap to start", "TapToStart"); } }
			/// <summary>
			/// {program_name} occurs twice here, so whatever replaces the token has to replace
			/// every occurrence, not only the first.
			/// </summary>
			public static LngText ObligatoryInstallMess { get { return Lng.RefText ("A new version of {program_name} is available. To run the {program_name} you must download and install it first.", "ObligatoryInstallMess"); } }
			/// <summary>
			/// The optional counterpart of ObligatoryInstallMess, phrased as a question;
			/// InstallButton and SkipButton hold the answer texts.
			/// </summary>
			public static LngText OptionalInstallMess { get { return Lng.RefText ("A new version of {program_name} is available. Do you want to download and install it now?", "OptionalInstallMess"); } }
			public static LngText InstallTitle { get { return Lng.RefText ("Update Available", "InstallTitle"); } }
			public static LngText InstallButton { get { return Lng.RefText ("Download and Install", "InstallButton"); } }
			public static LngText SkipButton { get { return Lng.RefText ("Skip", "SkipButton"); } }
			public static LngText StorageAccessTitle { get { return Lng.RefText ("Requires storage", "StorageAccessTitle"); } }
			public static LngText StorageAccessMessage { get { return Lng.RefText ("{program_name} requires access to your photos if you want to order photo products from your Photo Lab.", "StorageAccessMessage"); } }
			/// <summary>
			/// Same default text as LocationAccessDenied but a separate key, so a translation can
			/// change one without the other.
			/// </summary>
			public static LngText SorageAccessDenied { get { return Lng.RefText ("Can't continue without this permission. Try again.", "SorageAccessDenied"); } }
			public static LngText CameraAccessTitle { get { return Lng.RefText ("Requires camera", "CameraAccessTitle"); } }
			public static LngText CameraAccessMessage { get { return Lng.RefText ("{program_name} requires access to your camera in order to scan the QR code provided by your Photo Lab.", "CameraAccessMessage"); } }
			/// <summary>
			/// Unlike the storage and location denials, this text says the user can go on by
			/// entering the code manually.
			/// </summary>
			public static LngText CameraAccessDenied { get { return Lng.RefText ("Without this permission you will have to enter the code manually", "CameraAccessDenied"); } }
			public static LngText AccessDeniedTitle { get { return Lng.RefText ("Access denied", "AccessDeniedTitle"); } }
			public static LngText LocationAccessTitle { get { return Lng.RefText ("Requires location", "LocationAccessTitle"); } }
			public static LngText LocationAccessMessage { get { return Lng.RefText ("{program_name} requires access to your location in order to get your WiFi information.", "LocationAccessMessage"); } }
			public static LngText LocationAccessDenied { get { return Lng.RefText ("Can't continue without this permission. Try again.", "LocationAccessDenied"); } }
		}

		/// <summary>
		/// The property names match the iOS Info.plist usage-description keys, so each text pairs
		/// with the permission prompt for that key.
		/// </summary>
		[LngSection ("Manifest")]
		public static class Manifest
		{
			public static LngText NSCameraUsageDescription { get { return Lng.RefText ("{program_name} needs access to your camera to use it as a QR code scanner", "NSCameraUsageDescription"); } }
			public static LngText NSPhotoLibraryUsageDescription { get { return Lng.RefText ("{program_name} needs access to your photos to choose product(s) for order", "NSPhotoLibraryUsageDescription"); } }
			/// <summary>
			/// Its wording says calendar access is not mandatory, unlike the camera and photo texts
			/// above it.
			/// </summary>
			public static LngText NSCalendarsUsageDescription { get { return Lng.RefText ("{program_name} needs access to your calendars but this is not mandatory to get it", "NSCalendarsUsageDescription"); } }
		}
	}
}
