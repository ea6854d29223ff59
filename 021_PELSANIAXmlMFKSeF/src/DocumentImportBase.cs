/*
 * Base for importers whose constructor casts the given object to T, throwing InvalidCastException
 * on a mismatch.
 */
namespace PELSANIA.Xml.MF.KSeF
{
    public abstract class DocumentImportBase<T> : IDocumentImport where T : class
    {
        public abstract void Import();
        public T Faktura { get; }

        public DocumentImportBase(object faktura)
        {
            Faktura = (T)faktura;
        }
    }
}
