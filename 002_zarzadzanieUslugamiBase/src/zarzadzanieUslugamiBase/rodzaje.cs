/*
 * Declares five kinds with fixed integer values seven through eleven.
 */
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase
{
    public enum rodzaje 
    {
        /// <summary>
        /// No member is zero, so default(rodzaje) matches none.
        /// </summary>
        businesslink=7,
        busienssbank_transakcje=8,
        busienssbank_przelewy=9,
        busienssbank_saldo=10,
        businessgenius = 11
    }
}
