using System;
using System.Diagnostics;
using System.Management;

namespace AlmeVik
{
    public static class Funkcje
    {
        /// <summary>
        /// Owner of a process as DOMAIN\user (WMI Win32_Process.GetOwner). Where WMI cannot answer,
        /// the current user is returned for this process and "" for any other.
        /// </summary>
        public static string GetProcessOwner(int processId)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Process WHERE ProcessId = " + processId))
                using (var lista = searcher.Get())
                {
                    foreach (ManagementObject obj in lista)
                    {
                        string[] argList = new string[] { string.Empty, string.Empty };
                        int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                        if (returnVal == 0) return argList[1] + "\\" + argList[0];
                    }
                }
            }
            catch (Exception)
            {
                if (processId == Process.GetCurrentProcess().Id)
                    return Environment.UserDomainName + "\\" + Environment.UserName;
            }
            return "";
        }
    }
}
