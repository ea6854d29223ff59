/*
 * Lists every product and component code except the None/NONE entries, finds which products are
 * installed, and resolves the folders where products and components live. The code lists and the
 * installed set are built on first read and kept in static fields; RescanInstalled clears only the
 * installed set, so the next read of Installed rebuilds it. ParseGeneralId matches identifier
 * strings against the code lists. GetPath turns installed instances into folder paths, going
 * through GetComponentPath for components.
 */
using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELSANIA.RALSAVEL
{
    public static class WAPROProduct
    {
        /// <summary>
        /// The order follows Enum.GetEnumValues, which sorts by underlying value.
        /// </summary>
        public static ProductCodeId[] AllProducts
        {
            get
            {
                if (allProducts == null)
                    allProducts = typeof(ProductCodeId).GetEnumValues().Cast<ProductCodeId>().
                        Where(x => x != ProductCodeId.None).ToArray();

                return allProducts;
            }
        }

        public static ComponentCodeId[] AllComponents
        {
            get
            {
                if (allComponents == null)
                    allComponents = typeof(ComponentCodeId).GetEnumValues().Cast<ComponentCodeId>().
                        Where(x => x != ComponentCodeId.NONE).ToArray();

                return allComponents;
            }
        }

        /// <summary>
        /// Boxed products come first, then components, both taken from the two cached lists.
        /// </summary>
        public static object[] AllProductsAndComponents
        {
            get
            {
                if (allProductsAndComponents == null)
                    allProductsAndComponents = AllProducts.Cast<object>().Concat(AllComponents.Cast<object>()).ToArray();

                return allProductsAndComponents;
            }
        }

        public static WAPROProductInstalled[] Installed
        {
            get
            {
                // A WAPROProductInstalled is built for every product code, and only those
                // reporting IsInstalled are kept.
                if (installed == null)
                    installed = AllProducts.Select(p => new WAPROProductInstalled(p)).
                        Where(p => p.IsInstalled).ToArray();

                return installed;
            }
        }

        /// <summary>
        /// Tries the 32-bit common program files folder, then the native one, then the matching
        /// environment variables; the result ends with WAPRO and a backslash, or is null when every
        /// source is empty.
        /// </summary>
        public static string CommonPath
        {
            get
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86).Trim();
                
                if (string.IsNullOrEmpty(path))
                    path = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles).Trim();

                if (string.IsNullOrEmpty(path))
                    path = Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");

                if (string.IsNullOrEmpty(path))
                    path = Environment.GetEnvironmentVariable("CommonProgramFiles");

                return !string.IsNullOrEmpty(path) ? System.IO.Path.Combine(path, "WAPRO\\") : null;
            }
        }

        /// <summary>
        /// Some components live in the product's own folder, some under the common WAPRO folder and
        /// one in a subfolder of the product; codes not listed give null.
        /// </summary>
        static string GetComponentPath(ComponentCodeId componentCodeId, string productPath)
        {
            switch (componentCodeId)
            {
                case ComponentCodeId.Lacznik:
                    return productPath;
                case ComponentCodeId.XmlMagik:
                    return productPath;
                case ComponentCodeId.eDokumenty:
                    return System.IO.Path.Combine(CommonPath,  "e-Dokumenty");
                case ComponentCodeId.ePoczta:
                    return System.IO.Path.Combine(CommonPath,  "e-Poczta");
                case ComponentCodeId.KaperEkstraktorFirm:
                    return System.IO.Path.Combine(productPath, @"DataExtractor");
                case ComponentCodeId.KaperImporterXml:
                    return productPath;
                case ComponentCodeId.UslugiSubskrypcyjne:
                    return System.IO.Path.Combine(CommonPath, @"UslugiSubskrypcyjne");
                default:
                    return null;
            }
        }

        public static Object ParseGeneralId(string generalId)
        {
            var genId = Guid.Empty;
            Guid.TryParse(generalId, out genId);

            foreach (var pId in AllProducts)
            {
                // A product matches by name, by Description, by "PRGKOD:" plus its numeric value
                // (value 5 matches "prgkod:5"), or by upgrade code; the non-empty check stops a
                // string that is not a GUID from matching products whose upgrade code is
                // Guid.Empty.
                if (string.Compare(pId.ToString(), generalId, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                    string.Compare(pId.Description(), generalId, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                    string.Compare("PRGKOD:" + pId.ToString("d"), generalId, StringComparison.InvariantCultureIgnoreCase) != 0
                    && (!pId.UpgradeCode().Equals(genId) || !(genId != Guid.Empty)))
                    continue;

                return pId;
            }

            // Components are tried only after every product, and they match only by name or
            // Description; the result is the boxed enum value, or null.
            foreach (ComponentCodeId pId in AllComponents)
                if (string.Compare(pId.ToString(), generalId, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    string.Compare(pId.Description(), generalId, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return pId;


            return null;
        }


        public static bool IsProductCodeId(string generalId)
        {
            // Each check parses the string again.
            var generalIdObject = ParseGeneralId(generalId);
            return generalIdObject != null && generalIdObject is ProductCodeId;
        }

        public static bool IsComponentCodeId(string generalId)
        {
            var generalIdObject = ParseGeneralId(generalId);
            return generalIdObject != null && generalIdObject is ComponentCodeId;
        }

        public static string[] GetPath(params ProductCodeId[] productCodeIds)
        {
            // Duplicates are kept, so one product with two installed instances yields two
            // locations.
            return Installed.Where(p => p.IsInstalled && productCodeIds.Contains(p.Id))
                .SelectMany(p => p.Instances).Where(i => i.IsInstalled).Select(i => i.InstallLocation).ToArray();
        }

        public static string[] GetPath(params ComponentCodeId[] componentCodeIds)
        {
            var pathes = new List<string>();

            // Paths are collected for each instance and each component the product lists, and each
            // distinct path is added once, so components under the common folder appear only once.
            foreach(var product in Installed)
                foreach(var instance in product.Instances)
                    foreach(var componentId in product.Components)
                        if (componentCodeIds.Contains(componentId))
                        {
                            var path = GetComponentPath(componentId, instance.InstallLocation);
                            if(!pathes.Contains(path))
                                pathes.Add(path);
                        }

            return pathes.ToArray();
        }

        public static void RescanInstalled()
        {
            installed = null;
        }


        /// <summary>
        /// Null until the matching property is first read.
        /// </summary>
        private static ProductCodeId[] allProducts;
        private static ComponentCodeId[] allComponents;
        private static object[] allProductsAndComponents;
        private static WAPROProductInstalled[] installed;
    }
}
