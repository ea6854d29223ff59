/*
 * Declares the delegate signature for handlers of FilterExceptionEventArgs with a sender.
 */
using System;
using PELSANIA.RALSAVEL;

namespace PELSANIA.RALSAVEL.RD.Base
{
    [Serializable]
    public delegate void FilterExceptionEventHandler(object sender, FilterExceptionEventArgs e);
}
