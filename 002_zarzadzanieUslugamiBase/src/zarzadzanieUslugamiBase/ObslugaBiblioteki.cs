/*
 * Runs one configured job step by calling an exported function from a native DLL, and records any
 * failure in a message row. WykonajMetode opens the database through Data, loads the action row
 * and the message row by id, and resolves the DLL path from the action's location setting. It then
 * turns the action's ordered parameters into name/value pairs, filling reserved names from the
 * call arguments and connection settings. The pairs are serialized to XML and passed as one BSTR
 * to the function, and any non-empty text it returns counts as an error. Failures after both rows
 * are found are written into the message row instead of being thrown, and the library is freed
 * after every call attempt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;
using System.Xml.Serialization;

namespace zarzadzanieUslugamiBase
{
    public static class ObslugaBiblioteki
    {
        /// <summary>
        /// Win32 loader bindings; SetLastError = true lets Marshal.GetLastWin32Error read the error
        /// code that each call leaves behind.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hReservedNull, LoadLibraryFlags dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr module);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr module, string proc);

        /// <summary>
        /// Sets the thread's Win32 last-error code directly; it is used only to reset the code to 0
        /// before each loader call.
        /// </summary>
        [DllImport("kernel32")]
        private static extern void SetLastError(uint dwErrCode);

        /// <summary>
        /// Signature the exported function must have: stdcall, one BSTR argument carrying the
        /// parameter XML, and a BSTR result that is null or empty on success and holds an error
        /// message otherwise.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        private delegate string AddDelegate([MarshalAs(UnmanagedType.BStr)] string a);

        /// <summary>
        /// Mirrors the Win32 LoadLibraryEx flag values; this class passes only
        /// LOAD_WITH_ALTERED_SEARCH_PATH.
        /// </summary>
        private enum LoadLibraryFlags : uint
        {
            None = 0,
            DONT_RESOLVE_DLL_REFERENCES = 0x00000001,
            LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010,
            LOAD_LIBRARY_AS_DATAFILE = 0x00000002,
            LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x00000040,
            LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x00000020,
            LOAD_LIBRARY_SEARCH_APPLICATION_DIR = 0x00000200,
            LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000,
            LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR = 0x00000100,
            LOAD_LIBRARY_SEARCH_SYSTEM32 = 0x00000800,
            LOAD_LIBRARY_SEARCH_USER_DIRS = 0x00000400,
            LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008
        }

        /// <summary>
        /// One name/value pair as XmlSerializer writes it into the text passed to the DLL; because
        /// value is typed object, the serializer tags each value with its runtime type, such as
        /// int, decimal, DateTime or string.
        /// </summary>
        public class parametr
        {
            public string name { get; set; }
            public object value { get; set; }
        }


        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets this method's catch blocks receive
        /// corrupted-state exceptions, such as an access violation inside the native function, and
        /// SecurityCritical goes with it. Errors from opening the database or from a missing action
        /// or message row reach the caller; later errors are stored in the message row with id
        /// _id_komunikacji.
        /// </summary>
        [ HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public static void WykonajMetode(string _serwer, bool _uwierzytelnienie, int _id_akcji, int _id_komunikacji)
        {
             // Runs before the Data instance is created and before the static Data.login,
             // password, encrypt and trustCert values are read for the parameters.
             Data.inicjuj_usluga(_serwer);
            Data baza = new Data(_serwer, _uwierzytelnienie, false);
            // The matching Close is in the outer finally; if Open itself throws, the exception
            // goes straight to the caller.
            baza.MainDB.Open();
            try
            {
               
                // The action and message rows are loaded in separate units of work, so committing
                // the message row later commits only that row's session. Reload drops any cached
                // contents, Load fetches the matching rows, and only the first match is used.
                DevExpress.Xpo.XPCollection<dbJOBSTEPS_ACTIONS> coll = new DevExpress.Xpo.XPCollection<dbJOBSTEPS_ACTIONS>(baza.MainDB.GetNewUnitOfWork());
                coll.CriteriaString = "id = " + _id_akcji.ToString();
                coll.Reload();
                coll.Load();
                if (coll.Count == 0)
                    throw new Exception("Nie znaleziono akcji w bazie danych");

                dbJOBSTEPS_ACTIONS akcja = coll[0];

                

                DevExpress.Xpo.XPCollection<WAPROERP_US_JOB_ACTIONS_COM> komn_coll = new DevExpress.Xpo.XPCollection<WAPROERP_US_JOB_ACTIONS_COM>(baza.MainDB.GetNewUnitOfWork());
                komn_coll.CriteriaString = "id = " + _id_komunikacji.ToString();
                komn_coll.Reload();
                komn_coll.Load();
                // Both lookups sit outside the inner try, so a missing action or message row is
                // thrown to the caller instead of being recorded.
                if (komn_coll.Count == 0)
                    throw new Exception("Nie znaleziono komunikatu w bazie danych");

                WAPROERP_US_JOB_ACTIONS_COM komunikat = komn_coll[0];

                try
                {
                    // From here on, every exception, including parse errors and DLL failures, ends
                    // in the catch that writes its message into the message row; details holds the
                    // DLL name or path and details2 the exported function name.
                    if (string.IsNullOrEmpty(akcja.details))
                        throw new Exception("Nie podano nazwy biblioteki dll");

                    if (string.IsNullOrEmpty(akcja.details2))
                        throw new Exception("Nie podano nazwy metody");

                    string path = "";
                    // czynnosci and any unlisted location use details unchanged;
                    // katalog_komponentow_wspolnych prefixes the CommonPath directory, and
                    // katalog_produktu prefixes the install folder of the product whose Id equals
                    // the step's prg_kod. Path.Combine returns details alone when it is rooted, so
                    // Combine("C:\Dir", "x.dll") gives C:\Dir\x.dll, but Combine("C:\Dir",
                    // "D:\y.dll") gives D:\y.dll.
                    if (akcja.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.czynnosci)
                        path = akcja.details;
                    else if (akcja.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_komponentow_wspolnych)
                    {

                        path = System.IO.Path.Combine(PELSANIA.RALSAVEL.WAPROProduct.CommonPath, akcja.details);
                    }
                    else if (akcja.location == dbJOBSTEPS_ACTIONS.typy_lokalizacji.katalog_produktu)
                    {
                        // Takes the first installed product with a matching code, then its first
                        // instance that has both an install location and a display version; if
                        // either is missing, the exception names this machine and is recorded in
                        // the message row.
                        PELSANIA.RALSAVEL.WAPROProductInstalled produkt = PELSANIA.RALSAVEL.WAPROProduct.Installed.ToList().Find(en => en.Id == akcja.step_id.prg_kod);
                        if (produkt == null)
                            throw new Exception("Brak zainstowanego produktu (1) " + akcja.step_id.prg_kod.ToString() + " na stanowsku " + Environment.MachineName);

                        PELSANIA.RALSAVEL.WAPROProductInstalled.Instance instancja = produkt.Instances.ToList().Find(en => !string.IsNullOrEmpty(en.InstallLocation) && !string.IsNullOrEmpty(en.DisplayVersion));
                        if (instancja == null)
                            throw new Exception("Brak zainstowanego produktu " + akcja.step_id.prg_kod.ToString() + " na stanowsku " + Environment.MachineName);

                        path = System.IO.Path.Combine(instancja.InstallLocation, akcja.details);
                    }
                    else
                        path = akcja.details;
                    
                    // Sorts ascending by lp, so parameters with lp 3, 1, 2 are passed in the order
                    // 1, 2, 3; List.Sort is unstable, so rows with equal lp may come out in either
                    // order.
                    List<dbJOBSTEPS_ACTIONS_PARAM> parametry_actions= akcja.dbJOBSTEPS_ACTIONS_PARAMs.ToList();
                    parametry_actions.Sort(delegate (dbJOBSTEPS_ACTIONS_PARAM x, dbJOBSTEPS_ACTIONS_PARAM y)
                    {
                        return ( x.lp>y.lp) ? 1 :  (x.lp== y.lp) ? 0 : -1;
                    });

                    List<parametr> lista = new List<parametr>();
                    if (parametry_actions.Count >0)
                    {
                        parametry_actions.ForEach(delegate (dbJOBSTEPS_ACTIONS_PARAM en)
                        {
                            parametr par = new parametr();
                            par.name = en.name;
                            // Names are compared trimmed and upper-cased, so " login" and "Login"
                            // both match LOGIN. Reserved names ignore the stored value and
                            // param_type and take values from the arguments, Data's static
                            // settings or the step row; for example, UWIERZYTELNIENIE becomes the
                            // text "True" or "False".
                            if (en.name.ToUpper().Trim() == "SERWER")
                            {
                                par.value = _serwer;
                            }
                            else if (en.name.ToUpper().Trim() == "UWIERZYTELNIENIE")
                            {
                                par.value = _uwierzytelnienie.ToString();
                            }
                            else if (en.name.ToUpper().Trim() == "LOGIN")
                            {
                                par.value = Data.login;
                            }
                            else if (en.name.ToUpper().Trim() == "HASLO")
                            {
                                par.value = Data.password;
                            }
                            else if (en.name.ToUpper().Trim() == "ENCRYPT")
                            {
                                par.value = Convert.ToInt32(Data.encrypt);
                            }
                            else if (en.name.ToUpper().Trim() == "TRUSTCERT")
                            {
                                par.value = Convert.ToInt32(Data.trustCert);
                            }
                            else if (en.name.ToUpper().Trim() == "BAZA")
                            {
                                par.value = akcja.step_id.database_guid.pobierz_nazwe_bazy();
                            }
                            else if (en.name.ToUpper().Trim() == "PRG_KOD")
                            {
                                par.value = (int)akcja.step_id.prg_kod;
                            }
                            else if (en.name.ToUpper().Trim() == "ID_FIRMY")
                            {
                                par.value = akcja.step_id.company_id;
                            }
                            else if (en.name.ToUpper().Trim() == "GUID_UZYTKOWNIKA")
                            {
                                par.value = "BRAKGUIDA";
                            }
                            else if (en.name.ToUpper().Trim() == "ID_KOMUNIKAT")
                            {
                                par.value = komunikat.id;
                            }
                            else if (en.param_type == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.data_czas)
                            {
                                if (!string.IsNullOrEmpty(en.value))
                                {
                                    DateTime dt = DateTime.Parse(en.value);
                                    par.value = dt;
                                }
                            }
                            else if (en.param_type == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_calkowita)
                            {
                                if (!string.IsNullOrEmpty(en.value))
                                {
                                    int wart = int.Parse(en.value);
                                    par.value = wart;
                                }
                            }
                            else if (en.param_type == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_dziesietna)
                            {
                                if (!string.IsNullOrEmpty(en.value))
                                {
                                    decimal wart = decimal.Parse(en.value);
                                    par.value = wart;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(en.value))
                                    par.value = en.value.ToString();
                            }
                            lista.Add(par);
                        });
                    }

                    // Makes sure LOGIN, HASLO, ENCRYPT and TRUSTCERT are always present: missing
                    // ones are appended after the sorted parameters, and ones the action already
                    // defines keep their position and value.
                    if (lista.Find(en => en.name.ToUpper().Trim() == "LOGIN") == null)
                    {
                        parametr par = new parametr();
                        par.name = "LOGIN";
                        par.value = Data.login;
                        lista.Add(par);
                    }
                    if (lista.Find(en => en.name.ToUpper().Trim() == "HASLO") == null)
                    {
                        parametr par = new parametr();
                        par.name = "HASLO";
                        par.value = Data.password;
                        lista.Add(par);
                    }
                    if (lista.Find(en => en.name.ToUpper().Trim() == "ENCRYPT") == null)
                    {
                        parametr par = new parametr();
                        par.name = "ENCRYPT";
                        par.value = Convert.ToInt32(Data.encrypt);
                        lista.Add(par);
                    }
                    if (lista.Find(en => en.name.ToUpper().Trim() == "TRUSTCERT") == null)
                    {
                        parametr par = new parametr();
                        par.name = "TRUSTCERT";
                        par.value = Convert.ToInt32(Data.trustCert);
                        lista.Add(par);
                    }

                    // The list is serialized into a root element holding one parametr element per
                    // entry, in list order, then loaded into an XmlDocument so that InnerXml
                    // yields the markup as a single string.
                    string param_list_string = "";
                    if (lista.Count > 0)
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(List<parametr>));
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                        {
                            ser.Serialize(stream, lista);
                            stream.Position = 0;
                            doc.Load(stream);
                            stream.Close();
                        }
                        param_list_string = doc.InnerXml;
                    }


                    // The error is cleared first so that the message shows this call's code, not a
                    // stale one.
                    SetLastError(0);
                    // LOAD_WITH_ALTERED_SEARCH_PATH makes the loader look for the DLL's own
                    // dependencies starting in the DLL's directory when path is absolute, so a
                    // library in a product folder can find the files beside it.
                    IntPtr module = LoadLibraryEx(path, IntPtr.Zero, LoadLibraryFlags.LOAD_WITH_ALTERED_SEARCH_PATH);
                    // Read immediately after the call, before any other call can overwrite the
                    // saved code.
                    int lastError = Marshal.GetLastWin32Error();
                    // Only a null handle fails the load; the last error is read for the message.
                    if (module == IntPtr.Zero)
                        throw new Exception(string.Format("Błąd podczas ładowania biblioteki dll {0}: błąd ({1}) {2}", path, lastError, new System.ComponentModel.Win32Exception(lastError).Message));
                    // The try/finally makes FreeLibrary run once per successful load, whether the
                    // lookup, the call or the result check fails.
                    try
                    {
                        try
                        {
                            SetLastError(0);
                            // GetProcAddress matches details2 case-sensitively against the DLL's
                            // export names.
                            IntPtr funcaddr = GetProcAddress(module, akcja.details2);
                            int err = Marshal.GetLastWin32Error();
                            if (funcaddr == IntPtr.Zero)
                                throw new Exception(string.Format("Błąd podczas ładowania metody {0} z biblioteki {1}: błąd ({2}) {3}", akcja.details2, akcja.details, err, new System.ComponentModel.Win32Exception(err).Message));
                            // The runtime cannot check that the native function really matches
                            // AddDelegate's stdcall BSTR-in, BSTR-out signature.
                            AddDelegate add = (AddDelegate)Marshal.GetDelegateForFunctionPointer(funcaddr, typeof(AddDelegate));
                            string wynik = add(param_list_string);
                            // Any non-empty returned text, trimmed, becomes the error message.
                            if (!string.IsNullOrEmpty(wynik))
                                throw new Exception(wynik.Trim());
                        }
                        catch (Exception er)
                        {
                            // Adds the function and library names to every failure from lookup,
                            // call or returned text, and keeps the original as InnerException.
                            throw new Exception("Wykonanie metody " +  akcja.details2 + " z biblioteki " + akcja.details + " zakończyło się błędem: " + er.Message, er);
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (module != IntPtr.Zero)
                            {
                                FreeLibrary(module);
                                module = System.IntPtr.Zero;
                            }
                            // After the library is freed, a full garbage collection runs and the
                            // thread waits for pending finalizers before the method continues.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                        catch
                        {
                            throw new Exception("Zwalnianie biblioteki " + akcja.details2 + " zakończyło się błędem: ");
                        }

                    }
                    
                }
                catch (Exception er)
                {
                    // The final message, including the wrapping added above, is saved into the
                    // message row and committed in that row's own unit of work, and the method
                    // then returns normally; on success the row is left unchanged.
                    komunikat.value = er.Message;
                    komunikat.Save();
                    komunikat.Session.CommitTransaction();
                }

            }
            finally
            {
                // Runs whether the step succeeded, its error was recorded, or an exception is
                // propagating.
                baza.MainDB.Close();
            }


        }

    }
}
