// Stand-in for the browser's UI thread under Silverlight: the host installs it on its own thread before it
// creates the view model, and pumps it; completed service calls and callbacks run there, one at a time.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows.Threading
{
    public class DispatcherSynchronizationContext : SynchronizationContext
    {
        private BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public static DispatcherSynchronizationContext Install()
        {
            DispatcherSynchronizationContext context = new DispatcherSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            return context;
        }
        public override void Post(SendOrPostCallback d, object state)
        {
            this.queue.Add(() => d(state));
        }
        /// <summary>
        /// Runs what was posted, until the condition holds or the timeout passes; returns the condition.
        /// </summary>
        public bool PumpUntil(Func<bool> condition, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            Action action;
            while (!condition() && DateTime.UtcNow < end)
            {
                TimeSpan left = end - DateTime.UtcNow;
                if (this.queue.TryTake(out action, left > TimeSpan.Zero ? left : TimeSpan.Zero))
                    action();
            }
            return condition();
        }
    }
}
