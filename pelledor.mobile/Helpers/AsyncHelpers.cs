using System;
using System.Threading.Tasks;

namespace pelledor.mobile.Helpers
{
    /// <summary>
    /// Runs asynchronous work to completion from synchronous code.
    /// </summary>
    public static class AsyncHelpers
    {
        /// <summary>
        /// The work runs on the thread pool, where no synchronization context waits for the
        /// blocked caller, so blocking a UI thread here cannot deadlock.
        /// </summary>
        public static void RunSync(Func<Task> task)
        {
            Task.Run(task).GetAwaiter().GetResult();
        }

        public static T RunSync<T>(Func<Task<T>> task)
        {
            return Task.Run(task).GetAwaiter().GetResult();
        }
    }
}
