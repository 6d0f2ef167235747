// Stands in for ProgressRingControl.Forms.Plugin.ProgressRing: a ProgressBar that carries the ring's colours and thickness.
using Xamarin.Forms;

namespace ProgressRingControl.Forms.Plugin
{
	public class ProgressRing : ProgressBar
	{
		public Color RingBaseColor { get; set; }
		public Color RingProgressColor { get; set; }
		public double RingThickness { get; set; }
	}
}
