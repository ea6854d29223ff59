using Microsoft.Win32;
using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.Linq;

namespace PELSANIA.RALSAVEL
{
    /// <summary>
    /// Instalacje produktu odczytane z rejestru Instalatora Windows po kodzie aktualizacji (UpgradeCode) produktu.
    /// </summary>
    public class WAPROProductInstalled
    {
        /// <summary>
        /// Subkeys here are named by a reformatted upgrade code, 32 uppercase hex digits with no
        /// braces or dashes. Their value names are product codes in the same form.
        /// </summary>
        const string UpgradeCodesKey = @"SOFTWARE\Classes\Installer\UpgradeCodes\";
        /// <summary>
        /// Both the native and the 32-bit (WOW6432Node) uninstall views are searched.
        /// </summary>
        static readonly string[] UninstallKeys = {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\",
            @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" };

        public WAPROProductInstalled(ProductCodeId id)
        {
            Id = id;
            var upgradeCode = id.UpgradeCode();
            // An empty upgrade code or a missing key leaves no instances, so IsInstalled is false.
            string[] productCodes = new string[0];

            if (upgradeCode != Guid.Empty)
                using (var key = Registry.LocalMachine.OpenSubKey(UpgradeCodesKey + upgradeCode.RegistryRevers().ToString("N").ToUpperInvariant()))
                    if (key != null)
                        productCodes = key.GetValueNames();

            // Guid.Parse throws if a value name under the key is not a GUID.
            Instances = productCodes.Select(p => new Instance(Guid.Parse(p).RegistryRevers())).ToArray();
            Components = WAPROProduct.AllComponents.Where(c => c.BelongsToProduct().Contains(id)).ToArray();
        }

        public ProductCodeId Id { get; private set; }
        public Instance[] Instances { get; private set; }
        public ComponentCodeId[] Components { get; private set; }
        public bool IsInstalled => Instances.Any(i => i.IsInstalled);

        public class Instance
        {
            public Instance(Guid productCode)
            {
                ProductCode = productCode;
                // The first key that yields an InstallLocation wins. If a key lacks one, the next
                // view is still read.
                foreach (var uninstallKey in UninstallKeys)
                    using (var key = Registry.LocalMachine.OpenSubKey(uninstallKey + productCode.ToString("B").ToUpperInvariant()))
                        if (key != null && InstallLocation == null)
                        {
                            InstallLocation = key.GetValue("InstallLocation") as string;
                            DisplayVersion = key.GetValue("DisplayVersion") as string;
                        }
            }

            public Guid ProductCode { get; private set; }
            public string InstallLocation { get; private set; }
            public string DisplayVersion { get; private set; }
            /// <summary>
            /// Installed only when the uninstall entry has a non-empty InstallLocation. Having a
            /// product code alone is not enough.
            /// </summary>
            public bool IsInstalled => !string.IsNullOrEmpty(InstallLocation);
        }
    }
}
