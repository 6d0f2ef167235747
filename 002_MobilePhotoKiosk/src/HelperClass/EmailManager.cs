/*
 * EmailException accepts an exception and a message, then returns without doing anything.
 */
using System;

namespace MobilePhotoKiosk.HelperClass
{
    public class EmailManager
	{
		public async void EmailException(Exception e, string message)
		{
		}
	}
}
