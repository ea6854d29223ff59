/*
 * Holds product data as plain settable properties with no logic; id is the only numeric field, and
 * blad is a string field like the one on the other WU_ objects.
 */
using System.Runtime.Serialization.Json;

namespace WaproUpdateMain
{
    public class WU_product
    {
        public int id { get; set; }
        public string nazwa { get; set; }
        public string nazwarej { get; set; }
        public string nazwarej2 { get; set; }
        public string nazwaproc { get; set; }
        public string nazwaexe { get; set; }
        public string nazwaini { get; set; }
        public string wersja { get; set; }
        public string adres { get; set; }
        public string blad { get; set; }
    }
}
