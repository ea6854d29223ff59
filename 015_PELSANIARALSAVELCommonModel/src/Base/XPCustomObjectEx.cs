using DevExpress.Xpo;

namespace PELSANIA.RALSAVEL.Common.Model.Base
{
    /// <summary>
    /// Common XPO base of the buffer and import classes: an XPCustomObject (optimistic-lock column,
    /// deferred deletion unless the class says [DeferredDeletion(false)]).
    /// </summary>
    public abstract class XPCustomObjectEx : XPCustomObject
    {
        protected XPCustomObjectEx(Session session) : base(session) { }
    }
}
