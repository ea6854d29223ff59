using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace PELSANIA.RALSAVEL.RD.Base
{
    public static class SynchronizationContextExtensions
    {
        /// <summary>
        ///     Synchroniczne Send, które wyjątek zgłoszony w wątku kontekstu przekazuje wywołującemu.
        /// </summary>
        public static void SendEx(this SynchronizationContext context, SendOrPostCallback callback, object state)
        {
            ExceptionDispatchInfo error = null;
            // Send blocks until the callback has run on the context's thread. The exception is
            // captured there, not thrown across the context.
            context.Send(s =>
            {
                try { callback(s); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            }, state);
            // Rethrown on the calling thread with its original stack trace kept.
            error?.Throw();
        }
    }
}
