/*
 * Lists, inspects, starts, stops, creates and deletes Windows services on the local machine.
 * ServiceHelper drives ServiceController and the services registry key, and runs the sc and net
 * command-line tools through SystemHelper. ServiceState wraps one ServiceController: name and
 * status are read from the controller on each access, while start type, command line, account and
 * privileges are read from the registry once, when the constructor calls Refresh. Errors in the
 * start, stop and registry helpers are logged through HandleException.SaveToEventLog, then either
 * swallowed, giving false or null, or wrapped in an ApplicationException when
 * throwExceptionOnError is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceProcess;
using System.Text;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.RD.IO;
using PELSANIA.RALSAVEL.Services;
using PELSANIA.RALSAVEL.Services.Properties;
using Microsoft.Win32;

namespace PELSANIA.RALSAVEL.Services {
    public static class ServiceHelper {

        #region constants

        /// <summary>
        /// Name of the program that CreateService and DeleteService pass to
        /// SystemHelper.LaunchCommandLineApp for the create, description and delete verbs.
        /// </summary>
        private const string PrefixSC = "sc";
        /// <summary>
        /// Name of the program DeleteService launches with the stop verb before it deletes a
        /// service.
        /// </summary>
        private const string PrefixNET = "net";

        #endregion

        #region methods

        /// <summary>
        /// Maps the enum to the words that sc accepts after start=. The default label shares the
        /// Auto branch, so any value not listed also yields "auto".
        /// </summary>
        public static string GetServiceStartTypeTextFromEnum(this EnumServiceStartType serviceStartType) {
            string result = null;
            switch (serviceStartType) {
                case EnumServiceStartType.Auto:
                default:
                    result = "auto";
                    break;
                case EnumServiceStartType.Demand:
                    result = "demand";
                    break;
                case EnumServiceStartType.Disabled:
                    result = "disabled";
                    break;
                case EnumServiceStartType.DelayedAuto:
                    result = "delayed-auto";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads the Start DWORD under HKLM\SYSTEM\CurrentControlSet\services\&lt;name&gt;.
        /// Standard values 2, 3 and 4 map to (Delayed)Auto, Demand and Disabled. Boot (0), system
        /// (1), unknown values, a missing key and an empty name all give null. A missing Start
        /// value converts to 0 and therefore also gives null.
        /// </summary>
        public static EnumServiceStartType? GetNullableServiceStartTypeByRegistry(string serviceName, bool throwExceptionOnError) {
            EnumServiceStartType? result = null;
            if (!string.IsNullOrEmpty(serviceName))
            {
                try
                {
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(string.Format("SYSTEM\\CurrentControlSet\\services\\{0}", serviceName), RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.ExecuteKey);
                    if (registryKey != null)
                    {
                        switch (Convert.ToInt32(registryKey.GetValue("Start")))
                        {
                            case 0:
                                result = null;
                                break;
                            case 1:
                                result = null;
                                break;
                            case 2:
                                // DelayedAutostart only refines automatic start: a missing value
                                // is null, Convert.ToBoolean(null) is false, and the result is
                                // Auto. A value of 1 gives DelayedAuto.
                                result = Convert.ToBoolean(registryKey.GetValue("DelayedAutostart")) ? EnumServiceStartType.DelayedAuto : EnumServiceStartType.Auto;
                                break;
                            case 3:
                                result = EnumServiceStartType.Demand;
                                break;
                            case 4:
                                result = EnumServiceStartType.Disabled;
                                break;
                            default:
                                result = null;
                                break;
                        }
                    }
                    else
                    {
                        result = null;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is always logged. It is rethrown only on request, otherwise
                    // the method returns whatever result held, which is null here.
                    HandleException.SaveToEventLog(ex);
                    if (throwExceptionOnError)
                    {
                        throw new ApplicationException(string.Format("Błąd podczas próby pobrania typu uruchomienia usługi Windows \"{2}\".{0}{0}Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message, (serviceName)), ex);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Turns a status into a localized label for display. A null status, or a value outside the
        /// seven known states, gives null.
        /// </summary>
        public static string GetServiceStatusText(this ServiceControllerStatus? nullableServiceStatus) {
            string result = null;
            if (nullableServiceStatus.HasValue)
            {
                switch (nullableServiceStatus.Value)
                {
                    case ServiceControllerStatus.Stopped:
                        result = "Zatrzymano";
                        break;
                    case ServiceControllerStatus.StartPending:
                        result = "Trwa uruchamianie";
                        break;
                    case ServiceControllerStatus.StopPending:
                        result = "Trwa zatrzymywanie";
                        break;
                    case ServiceControllerStatus.Running:
                        result = "Uruchomiono";
                        break;
                    case ServiceControllerStatus.ContinuePending:
                        result = "Trwa wznawianie";
                        break;
                    case ServiceControllerStatus.PausePending:
                        result = "Trwa wstrzymywanie";
                        break;
                    case ServiceControllerStatus.Paused:
                        result = "Wstrzymano";
                        break;
                    default:
                        result = null;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the service is running or moving toward running (StartPending,
        /// ContinuePending), and false when it is stopped, paused or moving toward either. A null
        /// status, or an unlisted value, gives null.
        /// </summary>
        public static bool? CanServiceStopOrStart(ServiceControllerStatus? nullableServiceStatus) {
            bool? result = null;
            if (nullableServiceStatus.HasValue) {
                switch (nullableServiceStatus.Value) {
                    case ServiceControllerStatus.Stopped:
                    case ServiceControllerStatus.StopPending:
                    case ServiceControllerStatus.PausePending:
                    case ServiceControllerStatus.Paused:
                        result = false;
                        break;
                    case ServiceControllerStatus.StartPending:
                    case ServiceControllerStatus.Running:
                    case ServiceControllerStatus.ContinuePending:
                        result = true;
                        break;
                    default:
                        result = null;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Enumerates every service on the machine and keeps those whose ServiceName starts with
        /// the prefix, ignoring case. For example, prefix "sql" keeps "SQLWriter". A null or empty
        /// prefix returns all services.
        /// </summary>
        public static List<ServiceController> GetServiceControllerList(string serviceNamePrefix) {
            var serviceControllerList = ServiceController.GetServices();
            return string.IsNullOrEmpty(serviceNamePrefix) ? serviceControllerList.ToList() : serviceControllerList.Where(serviceController => serviceController.ServiceName.StartsWith(serviceNamePrefix, StringComparison.InvariantCultureIgnoreCase)).ToList();
        }

        /// <summary>
        /// Uses the same case-insensitive prefix filter as GetServiceControllerList, but wraps each
        /// match in a ServiceState. Each wrapper reads that service's registry key in its
        /// constructor, so the cost grows with the number of matches.
        /// </summary>
        public static ServicesState GetServiceStateList(string serviceNamePrefix) {
            ServicesState result = new ServicesState();
            result.AddRange(ServiceController.GetServices().Where(c => string.IsNullOrEmpty(serviceNamePrefix) || c.ServiceName.StartsWith(serviceNamePrefix, StringComparison.InvariantCultureIgnoreCase)).Select(c => new ServiceState(c)));
            return result;
        }

        /// <summary>
        /// Keys the dictionary case-insensitively, so "Spooler" and "spooler" find the same
        /// controller.
        /// </summary>
        public static Dictionary<string, ServiceController> GetServiceControllerByServiceNameDictionary() {
            var serviceControllerDictionary = ServiceController.GetServices().ToDictionary(serviceController => serviceController.ServiceName, StringComparer.InvariantCultureIgnoreCase);
            return serviceControllerDictionary;
        }

        /// <summary>
        /// Builds a fresh snapshot of all services on every call and looks the name up ignoring
        /// case. An unknown name gives null. A null name makes ContainsKey throw.
        /// </summary>
        public static ServiceController GetServiceController(string serviceName) {
            var serviceControllerDictionary = GetServiceControllerByServiceNameDictionary();
            if (!serviceControllerDictionary.ContainsKey(serviceName)) {
                return null;
            }
            return serviceControllerDictionary[serviceName];
        }

        /// <summary>
        /// True only when GetServiceController finds the name in the current service list.
        /// </summary>
        public static bool CheckIfServiceExists(string serviceName) {
            ServiceController serviceController = GetServiceController(serviceName);
            if (serviceController == null) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Brings the service to Running. If a transition is already in progress (StopPending or
        /// PausePending), it waits for that transition to finish before choosing between Start and
        /// Continue, because Start applies to a stopped service and Continue to a paused one. If
        /// the service is already StartPending or ContinuePending, no command is sent and it only
        /// waits. The waits have no timeout, so a service that never reaches the awaited state
        /// blocks the caller.
        /// </summary>
        public static bool StartService(ServiceController serviceController, bool throwExceptionOnError) {
            bool result = false;
            try {
                if (!serviceController.Status.Equals(ServiceControllerStatus.StartPending)
                    && !serviceController.Status.Equals(ServiceControllerStatus.ContinuePending)) {
                    if (serviceController.Status.Equals(ServiceControllerStatus.StopPending)) {
                        serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
                    }
                    else if (serviceController.Status.Equals(ServiceControllerStatus.PausePending)) {
                        serviceController.WaitForStatus(ServiceControllerStatus.Paused);
                    }

                    // A service that is already Running matches neither branch, so no command is
                    // sent and the final wait returns at once.
                    if (serviceController.Status.Equals(ServiceControllerStatus.Stopped)) {
                        serviceController.Start();
                    }
                    else if (serviceController.Status.Equals(ServiceControllerStatus.Paused)) {
                        serviceController.Continue();
                    }
                }
                // Reached on every path without an exception, so true means the controller
                // reported Running.
                serviceController.WaitForStatus(ServiceControllerStatus.Running);
                result = true;
            }
            catch (Exception ex) {
                // On failure the result stays false, unless throwExceptionOnError asks for an
                // ApplicationException that carries the service name and the original message.
                HandleException.SaveToEventLog(ex);
                if (throwExceptionOnError) {
                    throw new ApplicationException(string.Format("Błąd podczas próby uruchomienia usługi Windows \"{2}\".{0}{0}Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message, (serviceController.ServiceName)), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Opens a controller for the name and disposes it afterwards. If throwExceptionOnError is
        /// true, an ApplicationException from the inner overload also reaches this catch, so it is
        /// logged a second time and wrapped again.
        /// </summary>
        public static bool StartService(string serviceName, bool throwExceptionOnError) {
            bool result = false;
            try {
                using (ServiceController serviceController = new ServiceController(serviceName)) {
                    result = StartService(serviceController, throwExceptionOnError);
                }
            }
            catch (Exception ex) {
                HandleException.SaveToEventLog(ex);
                if (throwExceptionOnError) {
                    throw new ApplicationException(string.Format("Błąd podczas próby uruchomienia usługi Windows \"{2}\".{0}{0}Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message, (serviceName)), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Brings the service to Stopped. A pending start or continue is awaited until Running, and
        /// a pending pause until Paused, so that Stop is issued from a settled state. Stop is sent
        /// for both Running and Paused. A service already Stopped or StopPending gets no command
        /// and is only awaited, without a timeout.
        /// </summary>
        public static bool StopService(ServiceController serviceController, bool throwExceptionOnError) {
            bool result = false;
            try {
                if (!serviceController.Status.Equals(ServiceControllerStatus.StopPending)) {
                    if (serviceController.Status.Equals(ServiceControllerStatus.StartPending)) {
                        serviceController.WaitForStatus(ServiceControllerStatus.Running);
                    }
                    else if (serviceController.Status.Equals(ServiceControllerStatus.ContinuePending)) {
                        serviceController.WaitForStatus(ServiceControllerStatus.Running);
                    }
                    else if (serviceController.Status.Equals(ServiceControllerStatus.PausePending)) {
                        serviceController.WaitForStatus(ServiceControllerStatus.Paused);
                    }

                    if (serviceController.Status.Equals(ServiceControllerStatus.Running)) {
                        serviceController.Stop();
                    }
                    else if (serviceController.Status.Equals(ServiceControllerStatus.Paused)) {
                        serviceController.Stop();
                    }
                }
                // True means the controller reported Stopped. Any exception leaves false, unless
                // throwExceptionOnError is set.
                serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
                result = true;
            }
            catch (Exception ex) {
                HandleException.SaveToEventLog(ex);
                if (throwExceptionOnError) {
                    throw new ApplicationException(string.Format("Błąd podczas próby zatrzymania usługi Windows \"{2}\".{0}{0}Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message, (serviceController.ServiceName)), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Disposes the temporary controller. As in the string overload of StartService, a wrapped
        /// exception from the inner call is logged and wrapped once more.
        /// </summary>
        public static bool StopService(string serviceName, bool throwExceptionOnError) {
            bool result = false;
            try {
                using (ServiceController serviceController = new ServiceController(serviceName)) {
                    result = StopService(serviceController, throwExceptionOnError);
                }
            }
            catch (Exception ex) {
                HandleException.SaveToEventLog(ex);
                if (throwExceptionOnError) {
                    throw new ApplicationException(string.Format("Błąd podczas próby zatrzymania usługi Windows \"{2}\".{0}Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message, (serviceName)), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps the path and each parameter in backslash-escaped quotes, separated by spaces. For
        /// example, C:\a.exe with ["x", "y z"] gives \"C:\a.exe\" \"x\" \"y z\". An empty list
        /// gives only the quoted path, and a null list throws in the foreach.
        /// </summary>
        public static string CreateServiceBinPathWithParams(string serviceBinPath, List<string> paramsLists) {
            StringBuilder serviceBinPathWithParams = new StringBuilder();
            serviceBinPathWithParams.Append(string.Format("\\\"{0}\\\"", serviceBinPath));
            foreach (string paramsList in paramsLists) {
                serviceBinPathWithParams.Append(" ");
                serviceBinPathWithParams.Append(string.Format("\\\"{0}\\\"", paramsList));
            }
            return serviceBinPathWithParams.ToString();
        }

        /// <summary>
        /// Runs sc create and then, only if that reports success and the service is now listed, sc
        /// description. Returns true only when all three steps succeed. A failed description step
        /// returns false but leaves the created service in place.
        /// </summary>
        public static bool CreateService(string serviceName, string serviceBinPath, string serviceDisplayName, string serviceDescription, EnumServiceStartType serviceStartType = EnumServiceStartType.Auto) {
            bool result = false;
            string command = ServiceHelper.PrefixSC;
            string serviceStartTypeText = ServiceHelper.GetServiceStartTypeTextFromEnum(serviceStartType);
            // sc needs a space after each "option=" token, which is why binPath=, DisplayName= and
            // start= are each followed by a space before their quoted value.
            string arguments = string.Format("create \"{0}\"  binPath= \"{1}\" DisplayName= \"{2}\" start= \"{3}\"", serviceName, serviceBinPath, serviceDisplayName, serviceStartTypeText);
            if (SystemHelper.LaunchCommandLineApp(command, arguments)) {
                if (ServiceHelper.GetServiceController(serviceName) != null) {
                    string argumentsDescription = string.Format("description \"{0}\" \"{1}\"", serviceName, serviceDescription);
                    if (SystemHelper.LaunchCommandLineApp(command, argumentsDescription)) {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A null controller counts as success, because there is nothing to delete. Otherwise
        /// success means the name no longer appears in the service list after sc delete. If sc
        /// delete succeeds but the service is still listed, the result is false.
        /// </summary>
        public static bool DeleteService(ServiceController serviceController) {
            bool result = false;
            result = serviceController == null;
            if (!result) {
                string commandStop = ServiceHelper.PrefixNET;
                string argumentsStop = string.Format("stop \"{0}\"", serviceController.ServiceName);
                // The service is stopped first; deletion is attempted when the stop command
                // reports success or the service is already stopped (net stop then fails).
                if (SystemHelper.LaunchCommandLineApp(commandStop, argumentsStop) || GetServiceController(serviceController.ServiceName)?.Status == ServiceControllerStatus.Stopped) {
                    string commandDelete = ServiceHelper.PrefixSC;
                    string argumentsDelete = string.Format("delete \"{0}\"", serviceController.ServiceName);
                    if (SystemHelper.LaunchCommandLineApp(commandDelete, argumentsDelete)) {
                        // Success is checked again by looking the name up in a fresh service list,
                        // not by relying only on the exit result of sc.
                        serviceController = GetServiceController(serviceController.ServiceName);
                        result = serviceController == null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A name that is not installed returns true at once. Otherwise the stop and delete
        /// sequence of the controller overload decides the result.
        /// </summary>
        public static bool DeleteService(string serviceName) {
            bool result = false;
            var serviceController = GetServiceController(serviceName);
            result = serviceController == null;
            if (!result) {
                result = DeleteService(serviceController);
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// A plain list of ServiceState entries, filled by ServiceHelper.GetServiceStateList.
    /// </summary>
    public class ServicesState : List<ServiceState> {
        #region construktors

        public ServicesState() {
        }
        #endregion
    }

    public class ServiceState {
        #region properties

        #region ServiceController

        /// <summary>
        /// kontroler usługi
        /// </summary>
        [Display(AutoGenerateField = false, AutoGenerateFilter = false)]
        public ServiceController Controller { get; private set; }
        #endregion

        #region Name

        /// <summary>
        /// nazwa usługi
        /// </summary>
        [ReadOnly(true), SettingsBindable(true)]
        [Display(Name = "Nazwa usługi", Description = "Nazwa techniczna usługi")]
        public string Name {
            // Name is also the registry subkey used by GetRegistryKey, so a null Controller leads
            // to a lookup under services\ with an empty name.
            get {
                if (Controller == null) {
                    return null;
                }
                else {
                    return Controller.ServiceName;
                }
            }
        }
        #endregion

        #region DisplayName

        /// <summary>
        /// opis usługi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Opis usługi", Description = "Pełny opis usługi")]
        public string DisplayName {
            get {
                if (Controller == null) {
                    return null;
                }
                else {
                    return Controller.DisplayName;
                }
            }
        }
        #endregion

        #region MachineName

        /// <summary>
        /// Komputer na którym usługa jest zainstalowana
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Komputer", Description = "Nazwa komputera na kótrym działa usługa", AutoGenerateField = false)]
        public string MachineName {
            get {
                if (Controller == null) {
                    return null;
                }
                else {
                    return Controller.MachineName;
                }
            }
        }
        #endregion

        #region Status

        /// <summary>
        /// aktualny status usługi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Status usługi", Description = "Aktualny stan usługi", AutoGenerateField = false)]
        public ServiceControllerStatus? Status {
            // Read from the controller on each access, unlike the registry-backed properties that
            // Refresh fills once.
            get {
                if (Controller == null) {
                    return null;
                }
                else {
                    return Controller.Status;
                }
            }
        }
        #endregion

        #region StatusText

        /// <summary>
        /// opis aktualnego statusu usługi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Status usługi", Description = "Opis aktualnego stanu usługi")]
        public string StatusText {
            get {
                // Status already returns null when there is no Controller.
                return ServiceHelper.GetServiceStatusText(Status);
            }
        }

        #endregion

        #region StatusIcon

        /// <summary>
        /// piktogram opisujący stan usługi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Status usługi", Description = "Piktogram opisujący aktualny stan usługi", AutoGenerateField = false, AutoGenerateFilter = false)]
        public Icon StatusIcon {
            // Maps each of the seven states to a bundled icon. A null Status, which happens when
            // there is no Controller, falls to default and gives no icon.
            get {
                switch (Status) {
                    case ServiceControllerStatus.Running:
                        return Resource.debug_start;
                    case ServiceControllerStatus.Paused:
                        return Resource.debug_break_all;
                    case ServiceControllerStatus.Stopped:
                        return Resource.debug_stop;
                    case ServiceControllerStatus.ContinuePending:
                        return Resource._event;
                    case ServiceControllerStatus.PausePending:
                        return Resource.process_debug_pause;
                    case ServiceControllerStatus.StartPending:
                        return Resource.process_debug_run;
                    case ServiceControllerStatus.StopPending:
                        return Resource.process_debug_stop;
                    default:
                        return null;
                }
            }
        }
        #endregion

        #region StartType

        /// <summary>
        /// typ uruchomienia usługi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Start usługi", Description = "Sposób w jaki startuje usługa")]
        public EnumServiceStartType StartType { get; private set; }
        #endregion

        #region   CanStopOrStart

        /// <summary>
        /// Można uruchomić lub zatrzymać usługę
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Można uruchomić/zatrzymać", Description = "Określa czy można próbować uruchomić lub zatrzymać usługę", AutoGenerateField = false)]
        public bool? CanStopOrStart {
            // Combines the null-Controller check with ServiceHelper.CanServiceStopOrStart, so a
            // missing service gives null rather than false.
            get {
                if (Controller == null) {
                    return null;
                }
                else {
                    return ServiceHelper.CanServiceStopOrStart(Controller.Status);
                }
            }
        }
        #endregion

        #region ScriptCommand

        /// <summary>
        /// oryginalna scieżka z wierszem polecenia wywoływanego dla usługi. Ścieżka może zawierać zmienne środowiskowe.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Wiersz polecenia usługi", Description = "Wiersz polecenia usługi (może zawierać zmienne systemowe)", AutoGenerateField = false)]
        public string ImagePath { get; private set; }

        /// <summary>
        /// rozwinięta ścieżka wierszem polecenia wywoływanego dla usługi. Ścieżka jest rozwinięta i zmienne środowiskowe zastąpione przez faktyczną wartość.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Wiersz polecenia usługi", Description = "Wiersz polecenia usługi (zmienne systemowe są zastąpione wartościami)")]
        public string ImageExpandedPath { get; private set; }
        #endregion

        #region ScriptDirectory

        /// <summary>
        /// oryginalna ścieżka z pliku wykonywalnego usługi. Ścieżka może zawierać zmienne środowiskowe.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Scieżka z wiersza polecenia usługi", Description = "Scieżka z wiersza polecenia usługi (może zawierać zmienne systemowe)", AutoGenerateField = false, AutoGenerateFilter = false)]
        public string ImageDirectory { get; private set; }

        /// <summary>
        /// rozwinięta ścieżka z pliku wykonywalnego usługi. Ścieżka jest rozwinięta i zmienne środowiskowe zastąpione przez faktyczną wartość.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Scieżka z wiersza polecenia usługi", Description = "Scieżka z wiersza polecenia usługi (zmienne systemowe są zastąpione wartościami)", AutoGenerateField = false, AutoGenerateFilter = false)]
        public string ImageExpandedDirectory { get; private set; }
        #endregion

        #region ScriptFileName

        /// <summary>
        /// oryginalny wiersz polecenia usługi podzielony na argumenty. Może zawierać zmienne środowiskowe.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Wiersz polecenia usługi", Description = "Wiersz polecenia usługi podzielnony na argumenty (może zawierać zmienne systemowe)", AutoGenerateField = false, AutoGenerateFilter = false)]
        public string[] ImageArguments { get; private set; }

        /// <summary>
        /// rozwinięty wiersz polecenia usługi podzielony na argumenty. Zmienne środowiskowe są zastąpione przez faktyczną wartość.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Wiersz polecenia usługi", Description = "Wiersz polecenia usługi podzielnony na argumenty (zmienne systemowe są zastąpione wartościami)", AutoGenerateField = false, AutoGenerateFilter = false)]
        public string[] ImageExpandedArguments { get; private set; }
        #endregion

        #region ImageExpandedFileName

        /// <summary>
        /// nazwa pliku wykonywalnego usługi z rozwiniętymi zmiennnymi środowiskowymi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Plik usługi", Description = "Nazwa pliku wykonywalnewgo usługi", AutoGenerateField = false)]
        public string ImageExpandedFileName {
            // The first expanded argument is treated as the executable. An empty or missing
            // command line gives "", which Refresh then skips.
            get {
                if (ImageExpandedArguments == null || ImageExpandedArguments.Length == 0) {
                    return "";
                }
                else {
                    // A relative executable is resolved against the Windows folder. For example,
                    // system32\svchost.exe becomes <Windows folder>\system32\svchost.exe.
                    if (Path.IsPathRooted(ImageExpandedArguments[0])) {
                        //bezwględna
                        return ImageExpandedArguments[0];
                    }
                    else {
                        //względna
                        return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Windows), ImageExpandedArguments[0]);
                    }
                }
            }
        }
        #endregion

        #region ImageFileName

        /// <summary>
        /// nazwa pliku wykonywalnego usługi 
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Plik usługi", Description = "Nazwa pliku wykonywalnewgo usługi", AutoGenerateField = false)]
        public string ImageFileName {
            // Unlike ImageExpandedFileName, this returns the first unexpanded argument as it is,
            // without resolving relative paths.
            get {
                if (ImageArguments == null || ImageArguments.Length == 0) {
                    return "";
                }
                else {
                    return ImageArguments[0];
                }
            }
        }
        #endregion

        #region DependentServices

        /// <summary>
        /// Builds new ServiceState objects on every access, one for each related controller, and
        /// each of them reads its registry key. It returns null when Controller is null.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Zależy od usług", Description = "Lista usług od których zależy ta usługa", AutoGenerateField = false, AutoGenerateFilter = false)]
        public ServiceState[] DependentServices {
            get {
                return Controller?.DependentServices.Select(c => new ServiceState(c)).ToArray();
            }
        }
        #endregion

        #region ServicesDependedOn

        /// <summary>
        /// Like DependentServices, this creates fresh wrappers on every access and returns null
        /// without a Controller.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Usługi zależne", Description = "Lista usług które zależą od tej usługi", AutoGenerateField = false, AutoGenerateFilter = false)]
        public ServiceState[] ServicesDependedOn {
            get {
                return Controller?.ServicesDependedOn.Select(c => new ServiceState(c)).ToArray();
            }
        }
        #endregion

        #region ErrorControl

        /// <summary>
        /// typ kontroli błędu
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Kontrola błędów", Description = "Rozdaj kontroli błędów", AutoGenerateField = false)]
        public ServiceErrorControl ErrorControl { get; private set; }
        #endregion

        #region ObjectName

        /// <summary>
        /// wymagana nazwa konta systemowego
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Konto usługi", Description = "Konto które używa usługa do działania", AutoGenerateField = false)]
        public string ObjectName { get; private set; }
        #endregion

        #region RequiredPrivileges

        /// <summary>
        /// wymagane uprawnienia dla usługi
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Wymagane uprawnienia", Description = "Lista uprawnień jakie potrzebuje usługa do działania", AutoGenerateField = false, AutoGenerateFilter = false)]
        public string[] RequiredPrivileges { get; private set; }
        #endregion

        #region RegistrySecurityException

        /// <summary>
        /// Holds the SecurityException caught by Refresh while reading the registry. It stays null
        /// when the read succeeded or failed with another exception type.
        /// </summary>
        [ReadOnly(true)]
        [Display(Name = "Problem z odczytem rejestrów", Description = "Wyjątek który wystąpił podczas odczytu rejestrów", AutoGenerateField = false, AutoGenerateFilter = false)]
        public SecurityException RegistrySecurityException { get; private set; }
        #endregion

        #endregion

        #region construktors

        /// <summary>
        /// A name that is not installed leaves Controller null, but Refresh still runs.
        /// </summary>
        public ServiceState(string serviceName) {
            Controller = ServiceHelper.GetServiceController(serviceName);
            Refresh();
        }

        /// <summary>
        /// Refresh runs immediately, so all registry-backed properties are filled before the
        /// constructor returns.
        /// </summary>
        public ServiceState(ServiceController serviceController) {
            Controller = serviceController;
            Refresh();
        }
        #endregion

        #region methods

        /// <summary>
        /// Opens the service's key read-only. A missing key gives null rather than an exception,
        /// and the caller owns disposing the key.
        /// </summary>
        protected RegistryKey GetRegistryKey() { return Registry.LocalMachine.OpenSubKey(string.Format("SYSTEM\\CurrentControlSet\\services\\{0}", Name), RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.ExecuteKey); }

        /// <summary>
        /// odczytuje wszystkie właściwości z rejestru
        /// </summary>
        [DebuggerStepThrough]
        protected void Refresh() {
            //odczyt z rejestru
            try {
                // Only SecurityException is caught and stored. Any other failure, including a null
                // key from GetRegistryKey, leaves this block and the constructor with an
                // exception.
                using (RegistryKey registryKey = GetRegistryKey()) {
                    // The raw value keeps %VARIABLES% unexpanded, while the next read lets the
                    // registry expand them. Both strings are split into arguments with the shell's
                    // command-line rules.
                    ImagePath = Convert.ToString(registryKey.GetValue("ImagePath", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
                    ImageExpandedPath = Convert.ToString(registryKey.GetValue("ImagePath", null, RegistryValueOptions.None));
                    ImageArguments = CommandLineToArgs(ImagePath);
                    ImageExpandedArguments = CommandLineToArgs(ImageExpandedPath);

                    // Unlike GetNullableServiceStartTypeByRegistry, which returns null for these
                    // cases, this maps boot (0), system (1), unknown values and a missing Start
                    // value (which converts to 0) all to Auto.
                    switch (Convert.ToInt32(registryKey.GetValue("Start"))) {
                        case 0:
                            StartType = EnumServiceStartType.Auto;
                            break;
                        case 1:
                            StartType = EnumServiceStartType.Auto;
                            break;
                        case 2:
                            StartType = Convert.ToBoolean(registryKey.GetValue("DelayedAutostart")) ? EnumServiceStartType.DelayedAuto : EnumServiceStartType.Auto;
                            break;
                        case 3:
                            StartType = EnumServiceStartType.Demand;
                            break;
                        case 4:
                            StartType = EnumServiceStartType.Disabled;
                            break;
                        default:
                            StartType = EnumServiceStartType.Auto;
                            break;
                    }

                    // A missing value converts to 0 before the cast, so ErrorControl is then the
                    // enum member with value 0.
                    ErrorControl = (ServiceErrorControl)Convert.ToInt32(registryKey.GetValue("ErrorControl"));
                    ObjectName = Convert.ToString(registryKey.GetValue("ObjectName", null, RegistryValueOptions.None));
                    // A multi-string value comes back as string[]. A missing value stays null.
                    RequiredPrivileges = (string[])registryKey.GetValue("RequiredPrivileges", null, RegistryValueOptions.None);
                }
            }
            catch (SecurityException ex) { RegistrySecurityException = ex; }
            //końcowy katalog scieżki do pliku wykonywalnego usługi
            try {
                // Runs after the registry block, because ImageFileName is derived from
                // ImageArguments. Any exception from GetDirectoryName is swallowed and leaves
                // ImageDirectory unset.
                if (!string.IsNullOrEmpty(ImageFileName)) {
                    ImageDirectory = Path.GetDirectoryName(ImageFileName);
                }
            }
            catch (Exception) { }
            //końcowy katalog rozwiniętej scieżki do pliku wykonywalnego usługi
            try {
                // For example, an ImageExpandedFileName of C:\Windows\system32\svchost.exe gives
                // an ImageExpandedDirectory of C:\Windows\system32. IsWithinDirectories depends on
                // this value.
                if (!string.IsNullOrEmpty(ImageExpandedFileName)) {
                    ImageExpandedDirectory = Path.GetDirectoryName(ImageExpandedFileName);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Splits a command line with the shell's CommandLineToArgvW. A zero pointer means the call
        /// failed and raises Win32Exception. Otherwise the result is an array of argc pointers to
        /// UTF-16 strings, copied into managed strings before the native block is released.
        /// </summary>
        protected string[] CommandLineToArgs(string commandLine) {
            int argc;
            var argv = SafeNativeMethods.CommandLineToArgvW(commandLine, out argc);
            if (argv == IntPtr.Zero) {
                throw new Win32Exception("CommandLineToArgvW");
            }
            try {
                var args = new string[argc];
                for (var i = 0; i < args.Length; i++) {
                    // Element i sits i pointer-widths into the native array. For example, with
                    // 8-byte pointers the third argument is read at offset 16.
                    var p = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
                    args[i] = Marshal.PtrToStringUni(p);
                }

                return args;
            }
            finally {
                Marshal.FreeHGlobal(argv);
            }
        }

        /// <summary>
        /// Holds the P/Invoke declaration. The string is marshalled as a wide LPWStr to match the W
        /// entry point.
        /// </summary>
        private sealed class SafeNativeMethods {
            [DllImport("shell32.dll", SetLastError = true)]
            public static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);
        }

        /// <summary>
        /// Start, Stop and Delete pass the wrapped Controller to the matching ServiceHelper method,
        /// so the properties read from the registry are not refreshed afterwards.
        /// </summary>
        public bool Start(bool throwExceptionOnError) { return ServiceHelper.StartService(Controller, throwExceptionOnError); }

        public bool Stop(bool throwExceptionOnError) { return ServiceHelper.StopService(Controller, throwExceptionOnError); }

        public bool Delete() { return ServiceHelper.DeleteService(Controller); }

        /// <summary>
        /// A service without a resolved expanded directory is never inside any directory. Otherwise
        /// PathChildComparer decides whether any listed directory matches ImageExpandedDirectory.
        /// </summary>
        public bool IsWithinDirectories(string[] directories) {
            if (string.IsNullOrEmpty(ImageExpandedDirectory)) { return false; }
            return directories.Contains(ImageExpandedDirectory, new PathChildComparer());
        }

        #endregion
    }
}
