/*
 * Installs the application's DevExpress skin for the whole process and later undoes it.
 * RegisterRALSAVELSkin can snapshot and clear the other skins, then registers the skin assembly
 * and switches the default look and feel. It also turns on form and MDI form skins, hooks the
 * error-icon event and swaps the default font, saving each previous value in a static Last*
 * property. UnRegisterRALSAVELSkin restores those values, removes the registered containers and
 * loads back the cleared skins. A static list of threads records which threads have registered:
 * register returns early on a listed thread and unregister returns early on an unlisted one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.Ikony;
using System.Reflection;
using System.Threading;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraLayout;

namespace PELSANIA.RALSAVEL.Classes
{
    /// <summary>
    /// Derives from Component, so it can be placed on a form; building it without a name registers
    /// the skin while keeping all other registered skins.
    /// </summary>
    public class SkinManager : Component
    {
        /// <summary>
        /// Threads that have completed registration; read and changed only through Registered.
        /// </summary>
        private static List<Thread> registered = new List<Thread>();

        /// <summary>
        /// Nazwa skórki użytej w RALSAVEL ERP.
        /// </summary>
        public static string SkinName { get; private set; }

        /// <summary>
        /// Nazwa aktualnej skórki.
        /// </summary>
        public string CurrentSkinName { get { return SkinName; } }

        /// <summary>
        /// Assembly skórki RALSAVEL ERP.
        /// </summary>
        internal static Assembly SkinAssembly { get; private set; }

        /// <summary>
        /// Czy skóry RALSAVEL ERP zostały zarejestrowane w bieżącym wątku?
        /// </summary>
        public static bool Registered
        {
            // Membership is per thread while every other setting here is static, so a second
            // thread that registers runs the whole setup again.
            get { return registered.Contains(Thread.CurrentThread); }
            private set
            {
                if (value)
                {
                    if (!registered.Contains(Thread.CurrentThread))
                        registered.Add(Thread.CurrentThread);
                }
                else
                {
                    if (registered.Contains(Thread.CurrentThread))
                        registered.Remove(Thread.CurrentThread);
                }
            }
        }

        /// <summary>
        /// Zarejestrowane skóry RALSAVEL ERP.
        /// </summary>
        public static SkinContainer[] SkinContainers { get; private set; }

        /// <summary>
        /// Skórki usunięte ze stosu.
        /// </summary>
        public static SkinContainer[] RemovedOtherSkins { get; private set; }

        public static Font LastDefaultFont { get; private set; }

        public static string LastDefaultSkinName { get; private set; }

        public static bool LastAllowFormSkins { get; private set; }

        public static bool LastAllowMdiFormSkins { get; private set; }
        
        static SkinManager()
        {
            SkinAssembly = typeof(RALSAVELSkin).Assembly;
            // The default skin name is read from the AssemblySkinNameAttribute found on the
            // executing assembly, with inheritance allowed.
            SkinName = Assembly.GetExecutingAssembly().GetAttribute<AssemblySkinNameAttribute>(true).SkinName;
        }

        /// <summary>
        /// Passes the current static name back to the other constructor, so SkinName is unchanged
        /// before registration runs.
        /// </summary>
        public SkinManager() : this(SkinName)
        {
            if (DesignMode)
                BonusSkins.Register(); //Rejestracja Bonus skin, żeby zobaczyć w projektancie.

            RegisterRALSAVELSkin(false);
        }

        public SkinManager(string skinName)
        {
            // SkinName is static, so this changes the name used by every later registration, on
            // any instance or thread.
            SkinName = skinName;
        }

        /// <summary>
        /// Rejestruje skóry RALSAVEL.
        /// </summary>
        public static void RegisterRALSAVELSkin(bool removeOtherSkins=true)
        {
            // A repeated call on a registered thread does nothing, so the saved Last* values are
            // not overwritten with settings this method already changed.
            if (Registered) return;

            if (removeOtherSkins)
            {
                // Saved before clearing so UnRegisterRALSAVELSkin can load them back.
                RemovedOtherSkins = DevExpress.Skins.SkinManager.Default.Skins.Cast<SkinContainer>().ToArray();
                DevExpress.Skins.SkinManager.Default.Skins.Clear();
            }

            //Rejestracja
            if (DevExpress.Skins.SkinManager.Default.Skins[SkinName] == null) DevExpress.Skins.SkinManager.Default.RegisterAssembly(SkinAssembly);

            // Only containers named like the current skin are stored, so unregistering removes
            // just these and leaves other skins from the same assembly registered.
            SkinContainers = DevExpress.Skins.SkinManager.Default.Skins.Cast<SkinContainer>().Where(c => c.SkinName == SkinName).ToArray();

            //Ustawienie skóny
            LastDefaultSkinName = UserLookAndFeel.Default.SkinName;
            // The previous name is stored first so unregistering can switch back to it.
            if (UserLookAndFeel.Default.SkinName != SkinName) UserLookAndFeel.Default.SkinName = SkinName;

            LastAllowFormSkins = DevExpress.Skins.SkinManager.AllowFormSkins;
            // Form skins are enabled only when they were off; the saved flag lets unregistering
            // turn them off again.
            if (!LastAllowFormSkins) DevExpress.Skins.SkinManager.EnableFormSkins();

            LastAllowMdiFormSkins = DevExpress.Skins.SkinManager.AllowMdiFormSkins;
            if (!LastAllowMdiFormSkins) DevExpress.Skins.SkinManager.EnableMdiFormSkins();
            
            //Utils
            DXErrorProvider.GetErrorIcon += DXErrorProvider_GetErrorIcon;

            LastDefaultFont = AppearanceObject.DefaultFont;
            // The new default font applies to all appearances; the previous one is kept in
            // LastDefaultFont for unregistering.
            AppearanceObject.DefaultFont = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            LayoutControl.AllowCustomizationDefaultValue = false; // zapobiega włączaniu możliwości personalizacji layoutów dla użytkownika (ikona po prawej stronie w lewym górnym rogu)

            // Marked last, so if any step above throws, this thread stays unregistered and a retry
            // runs the full setup again.
            Registered = true;
        }

        /// <summary>
        /// Wyrejestrowuje skóry RALSAVEL.
        /// </summary>
        public static void UnRegisterRALSAVELSkin()
        {
            // A thread that never registered returns here and changes nothing.
            if (!Registered) return;

            if(AppearanceObject.DefaultFont != LastDefaultFont)
                AppearanceObject.DefaultFont = LastDefaultFont;

            //Utils
            DXErrorProvider.GetErrorIcon -= DXErrorProvider_GetErrorIcon;

            //Cofnięcie skóny
            if(LastAllowFormSkins != DevExpress.Skins.SkinManager.AllowFormSkins)
            {
                if (LastAllowFormSkins)
                    DevExpress.Skins.SkinManager.EnableFormSkins();
                else
                    DevExpress.Skins.SkinManager.DisableFormSkins();
            }

            if (LastAllowMdiFormSkins != DevExpress.Skins.SkinManager.AllowMdiFormSkins)
            {
                if (LastAllowMdiFormSkins)
                    DevExpress.Skins.SkinManager.EnableMdiFormSkins();
                else
                    DevExpress.Skins.SkinManager.DisableMdiFormSkins();
            }

            // The default look and feel is switched back before this skin's containers are removed
            // from the collection.
            if (LastDefaultSkinName != UserLookAndFeel.Default.SkinName)
                UserLookAndFeel.Default.SkinName = LastDefaultSkinName;

            //Wyrejestrowanie
            if (SkinContainers != null && SkinContainers.Length > 0)
            {
                foreach (var container in SkinContainers)
                    DevExpress.Skins.SkinManager.Default.Skins.Remove(container);
            }

            //Powrót innych usuniętych skórek
            if (RemovedOtherSkins != null)
            {
                // Skins cleared by an earlier register call with removeOtherSkins set are brought
                // back through each container's Load.
                foreach (var container in RemovedOtherSkins)
                    container.Load();
            }

            Registered = false;
        }

        private static void DXErrorProvider_GetErrorIcon(GetErrorIconEventArgs e)
        {
            // Critical and Default both get the critical_error icon, None removes the icon, and
            // any other error type leaves e.ErrorIcon as it was.
            switch (e.ErrorType)
            {
                case DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical:
                    e.ErrorIcon = s12.critical_error;
                    break;
                case DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default:
                    e.ErrorIcon = s12.critical_error;
                    break;
                case DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information:
                    e.ErrorIcon = s12.information;
                    break;
                case DevExpress.XtraEditors.DXErrorProvider.ErrorType.None:
                    e.ErrorIcon = null;
                    break;
                case DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning:
                    e.ErrorIcon = s12.warning;
                    break;
            }
        }
    }
}
