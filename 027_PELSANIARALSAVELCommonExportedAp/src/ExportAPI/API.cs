/*
 * Exposes static entry points, marshalled with ANSI strings and fixed-width integers, that a
 * native host calls to open the document buffer window, preview or validate an attachment, and
 * show HTML. Each data entry point deserializes the host's parameter XML into the shared
 * ApplicationParameters instance, overwrites ProductCodeId with Fakturka, and opens MainDB from
 * Singleton<Data>. The attachment methods then build a DocumentBufferViewModel on a new unit of
 * work for the company in those parameters and look up the document and attachment by
 * bufIdZalacznika. Host window handles arrive as 32-bit integers and are wrapped in NativeHandle
 * so dialogs are owned by the host window.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using DevExpress.Xpo;

using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.Common.Core.XPODatabase;
using PELSANIA.RALSAVEL.Common.Core.XPODatabase.Base;
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Helpers;
using PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Forms;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Enumerators;
using PELSANIA.RALSAVEL.Common.UI.Forms;
using PELSANIA.RALSAVEL.Common.ExportedApi.Helpers;
using DevExpress.XtraEditors;

namespace PELSANIA.RALSAVEL.Common.ExportedApi.ExportAPI
{
    /// <summary>
    /// Udostępnia metody do wykorzystania z zewnątrz.
    /// </summary>
    public static class API
    {
        /// <summary>
        /// Registers, once per type initialization, a handler for assemblies the runtime cannot
        /// locate by itself.
        /// </summary>
        static API()
        {
            //It is needed when application is copied to another folder
            var PathOfMine = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                try
                {
                    // Satellite resource requests get null, so the runtime falls back to neutral
                    // resources instead of looking for a matching .dll here.
                    if (args.Name.Contains(".resources"))
                    {
                        return null;
                    }
                    // An assembly already loaded under the same full name, compared ignoring case,
                    // is reused so no second copy comes from disk.
                    var matchingAssembly = AppDomain.CurrentDomain.GetAssemblies()
                        .FirstOrDefault(a => a.FullName.Equals(args.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (matchingAssembly != default(Assembly))
                    {
                        {
                            return matchingAssembly;
                        }
                    }
                    return Assembly.LoadFrom(Path.Combine(PathOfMine, args.Name.Split(',').First() + ".dll"));
                }
                catch (Exception)
                {
                    // A missing or unloadable file yields null, so the runtime raises its own load
                    // failure.
                    return null;
                }
            };
        }

        /// <summary>
        /// Shows the buffer form modelessly and returns true once Show is called; exceptions from
        /// deserializing, opening the database or building the form are not caught here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool DocumentBuffer([MarshalAs(UnmanagedType.LPStr)] string parameterXml)
        {
            bool result = false;
            ApplicationParameters.Deserialize(parameterXml);
            ApplicationParameters.Instance.ProductCodeId = ProductCodeId.Fakturka;
            var dataBase = Singleton<Data>.Instance;
            dataBase.MainDB.Open();
            var docBufferForm = new DocumentBufferForm(Singleton<Data>.Instance.MainDB, ApplicationParameters.Instance.ProductCodeId, ApplicationParameters.Instance.Parameters.CompanyId);
            docBufferForm.Show();
            result = true;
            return result;
        }


        /// <summary>
        /// Shows the attachment modally, owned by window uchwyt, and returns true after the dialog
        /// closes; on any exception it shows the message, owned by the same window, and returns
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool PreviewAttachment([MarshalAs(UnmanagedType.I4)] int uchwyt, [MarshalAs(UnmanagedType.LPStr)] string parameterXml, [MarshalAs(UnmanagedType.I4)] int bufIdZalacznika)
        {
            bool result = false;
            try
            {
                ApplicationParameters.Deserialize(parameterXml);
                ApplicationParameters.Instance.ProductCodeId = ProductCodeId.Fakturka;
                var dataBase = Singleton<Data>.Instance;
                dataBase.MainDB.Open();
                var xpSession = dataBase.MainDB.GetNewUnitOfWork();
                var docBufferViewModel = new DocumentBufferViewModel(xpSession, ApplicationParameters.Instance.ProductCodeId, ApplicationParameters.Instance.Parameters.CompanyId);
                var dokumentViewModel = docBufferViewModel.GetDokumentViewModel(bufIdZalacznika);
                // The factory chooses the preview form for the attachment; the using block
                // disposes it after ShowDialog returns.
                using (XtraForm previewForm = PreviewAttachmentFactory.Create(dokumentViewModel.GetAttachment(bufIdZalacznika)))
                    previewForm.ShowDialog(new NativeHandle(uchwyt));
                result = true;
                return result;
            }
            catch (Exception exc)
            {
                MessageBox.Show(new NativeHandle(uchwyt), exc.Message);
                return result;
            }
        }

        /// <summary>
        /// Returns the attachment's ValidationStatus cast to short. xmlValidationInfo is replaced
        /// by the serialized ValidationCollector only for Incorrect; otherwise the caller's string
        /// is left as passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        public static short ValidateAttachment([MarshalAs(UnmanagedType.LPStr)] string parameterXml, [MarshalAs(UnmanagedType.I4)] int bufIdZalacznika, [In, Out, MarshalAs(UnmanagedType.LPStr)] ref string xmlValidationInfo)
        {
            // Starts as CheckingError, so an exception before Validate finishes reports that
            // status.
            ValidationStatus validationResult = ValidationStatus.CheckingError;
            try
            {
                ApplicationParameters.Deserialize(parameterXml);

                ApplicationParameters.Instance.ProductCodeId = ProductCodeId.Fakturka;

                var dataBase = Singleton<Data>.Instance;
                dataBase.MainDB.Open();
                var xpSession = dataBase.MainDB.GetNewUnitOfWork();
                var docBufferViewModel = new DocumentBufferViewModel(xpSession, ApplicationParameters.Instance.ProductCodeId, ApplicationParameters.Instance.Parameters.CompanyId);
                var dokumentViewModel = docBufferViewModel.GetDokumentViewModel(bufIdZalacznika);
                var zalacznikViewModel = dokumentViewModel.GetAttachment(bufIdZalacznika);
                validationResult = zalacznikViewModel.Validate();
                if (validationResult == ValidationStatus.Incorrect)
                {
                    xmlValidationInfo = zalacznikViewModel.ValidationCollector.SerializeToString();

                }
            }
            catch (Exception exc)
            {
                // This message box has no owner, as no handle is passed in.
                MessageBox.Show(exc.Message + Environment.NewLine + exc.InnerException?.Message + Environment.NewLine + exc.StackTrace);
            }

            return (short)validationResult;
        }

        /// <summary>
        /// Same lookup as ValidateAttachment, but validates the attachment from GetKsefAttachment
        /// rather than the one with the given id, and returns false for CheckingError, Incorrect or
        /// any exception, which shows no message, and true otherwise.
        /// </summary>
        [Obsolete("Metoda nieaktualna, zalecane przejście na metodę 'ValidateAttachment'")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool ValidateKsefAttachment([MarshalAs(UnmanagedType.LPStr)] string parameterXml, [MarshalAs(UnmanagedType.I4)] int bufIdZalacznika, [In, Out, MarshalAs(UnmanagedType.LPStr)] ref string xmlValidationInfo)
        {
            try
            {
                ValidationStatus validationResult = ValidationStatus.CheckingError;
                ApplicationParameters.Deserialize(parameterXml);
                ApplicationParameters.Instance.ProductCodeId = ProductCodeId.Fakturka;
                var dataBase = Singleton<Data>.Instance;
                dataBase.MainDB.Open();
                var xpSession = dataBase.MainDB.GetNewUnitOfWork();
                var docBufferViewModel = new DocumentBufferViewModel(xpSession, ApplicationParameters.Instance.ProductCodeId, ApplicationParameters.Instance.Parameters.CompanyId);
                var dokumentViewModel = docBufferViewModel.GetDokumentViewModel(bufIdZalacznika);
                var zalacznikViewModel = dokumentViewModel.GetKsefAttachment();
                validationResult = zalacznikViewModel.Validate();
                if (validationResult == ValidationStatus.Incorrect) xmlValidationInfo = zalacznikViewModel.ValidationCollector.SerializeToString();
                return validationResult != ValidationStatus.CheckingError && validationResult != ValidationStatus.Incorrect;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shows htmlContent in a modal viewer owned by the host window; errors appear in an
        /// unowned message box and nothing is reported back.
        /// </summary>
        public static void ShowHtmlPreview([MarshalAs(UnmanagedType.I4)] int handle, [MarshalAs(UnmanagedType.LPStr)] string htmlContent)
        {
            try
            {
                using (HtmlViewerForm previewForm = new HtmlViewerForm(htmlContent))
                    previewForm.ShowDialog(new NativeHandle(handle));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
