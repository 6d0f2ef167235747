/*
 * Retries a call that throws TimeoutException, waiting 250 ms between attempts, and rethrows once
 * the attempt counter reaches the limit. One overload returns the call's result and the other runs
 * an action. Any other exception passes straight to the caller.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace MobilePhotoKiosk.HelperClass
{
    public static class RequestRepeater
    {
        public static T TryToSendRequest<T>(Func<T> funct, int iteration, int max, [CallerMemberName] string senderName = null)
        {
            try
            {
                return funct();
            }
            catch (System.TimeoutException)
            {
                // The count starts at the caller's iteration. For example, iteration 1 and max 3
                // allows up to three calls with two 250 ms pauses, and the third timeout is
                // rethrown.
                if (iteration == max)
                    throw;

                System.Threading.Thread.Sleep(250);

                return TryToSendRequest(funct, ++iteration, max, senderName);
            }
        }

        public static void TryToSendRequest(Action action, int iteration, int max, [CallerMemberName] string senderName = null)
        {
            try
            {
                action();
            }
            catch (System.TimeoutException)
            {
                if (iteration == max)
                    throw;

                System.Threading.Thread.Sleep(250);

                TryToSendRequest(action, ++iteration, max, senderName);
            }
        }
    }
}
