/*
 * Stands in for the device's main looper and the renderer's hold on the app: one queue that the
 * console screen runs on its main thread (with a SynchronizationContext that posts to it), and the
 * application that LoadApplication handed over.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
	public static class ScreenHost
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

		public static Thread MainThread { get; private set; }
		public static Xamarin.Forms.Application Application { get; set; }
		public static bool Quitting { get; set; }

		public static void Post(Action action)
		{
			queue.Add(action);
		}

		/// <summary>Makes the calling thread the main thread, with a context that posts to the queue.</summary>
		public static void BecomeMainThread()
		{
			MainThread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
		}

		public static bool TryTake(out Action action, int millisecondsTimeout)
		{
			return queue.TryTake(out action, millisecondsTimeout);
		}

		public static bool IsMainThread => Thread.CurrentThread == MainThread;

		class MainThreadContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				ScreenHost.Post(() => d(state));
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				if (IsMainThread)
				{
					d(state);
					return;
				}
				using (var done = new ManualResetEventSlim())
				{
					ScreenHost.Post(() => { try { d(state); } finally { done.Set(); } });
					done.Wait();
				}
			}

			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
