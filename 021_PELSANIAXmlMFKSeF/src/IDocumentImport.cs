/*
 * Single-method contract for importers that DocumentImportBase implements.
 */
namespace PELSANIA.Xml.MF.KSeF
{
    public interface IDocumentImport
    {
        void Import();
    }
}
