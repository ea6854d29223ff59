// The sources import these two namespaces (the program's earlier root namespace and that of the configuration tools);
// nothing the program uses is left in them, so they only have to exist.
namespace WAPROERP_PELSANIA_Uslugi_KonfiguracjaTenanta { internal static class StaraNazwa { } }
namespace PELSANIAConfigZarzadzaj { internal static class StaraNazwa { } }
