/*
 * Enumerates create, read, update and delete operations, with None as the zero default.
 */
namespace PELSANIA.RALSAVEL.Common.Base.Enumerators
{
    public enum CRUD
    {
        None,
        Create,
        Read,
        Update,
        Delete

    }
}
