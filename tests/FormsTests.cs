/*
 * Checks that an ObservableObject setter raises PropertyChanged for its own property and for the
 * DependsOn property Total, and raises nothing when the new value equals the old one.
 */
using System.Collections.Generic;
using MelnoLia.Forms;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	public class FormsTests
	{
		class Priced : ObservableObject
		{
			int quantity;
			public int Quantity { get { return quantity; } set { Set(ref quantity, value); } }
			[DependsOn("Quantity")]
			public int Total { get { return quantity * 2; } }
		}

		[Fact]
		public void SettingASourceRaisesItsDependentsOnlyOnChange()
		{
			var item = new Priced();
			var raised = new List<string>();
			item.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
			item.Quantity = 3;
			// Assigning the same value again must add nothing, so the list holds exactly one pair.
			item.Quantity = 3;
			Assert.Equal(new[] { "Quantity", "Total" }, raised);
		}
	}
}
