/*
 * Installs a custom DevExpress skin across the process and can later undo it. RegisterRALSAVELSkin
 * can first clear every loaded skin. It loads the skin assembly when the named skin is absent and
 * switches the default look and feel to it. It also turns on form and MDI form skinning, hooks
 * error-icon selection and replaces the default appearance font, saving each earlier value in
 * static properties. UnRegisterRALSAVELSkin writes those saved values back, removes the skin
 * containers it recorded, and calls Load on any skins it had cleared. The registered flag is kept
 * per calling thread, but every saved value is shared static state.
 */
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace PELSANIA.RALSAVEL.Classes
{
    public class SkinManager : Component
    {
        /// <summary>
        /// Threads that have finished RegisterRALSAVELSkin; a thread appears at most once because
        /// the setter checks Contains before adding.
        /// </summary>
        private static List<Thread> registered = new List<Thread>();
        public static string SkinName { get; private set; }

        /// <summary>
        /// Instance view of the static SkinName, so every instance reports the name set most
        /// recently by any constructor.
        /// </summary>
        public string CurrentSkinName { get { return SkinName; } }
        internal static Assembly SkinAssembly { get; private set; }

        /// <summary>
        /// True only for the calling thread, so a thread that did not register reads false and runs
        /// the whole registration again.
        /// </summary>
        public static bool Registered
        {
            get { return registered.Contains(Thread.CurrentThread); }
            private set
            {
                if (value)
                {
                    if (!registered.Contains(Thread.CurrentThread)) registered.Add(Thread.CurrentThread);
                }
                else
                {
                    if (registered.Contains(Thread.CurrentThread)) registered.Remove(Thread.CurrentThread);
                }
            }
        }

        public static SkinContainer[] SkinContainers { get; private set; }
        public static SkinContainer[] RemovedOtherSkins { get; private set; }
        public static Font LastDefaultFont { get; private set; }
        public static string LastDefaultSkinName { get; private set; }
        public static bool LastAllowFormSkins { get; private set; }
        public static bool LastAllowMdiFormSkins { get; private set; }

        /// <summary>
        /// Runs before any constructor; the default skin name comes from the skin-name attribute on
        /// the executing assembly.
        /// </summary>
        static SkinManager()
        {
            SkinAssembly = typeof(RALSAVELSkin).Assembly;
            SkinName = Assembly.GetExecutingAssembly().GetAttribute<AssemblySkinNameAttribute>(true).SkinName;
        }

        /// <summary>
        /// The chained constructor first stores the current SkinName again; then, in the designer,
        /// bonus skins are registered before this skin is registered without clearing the others.
        /// </summary>
        public SkinManager()
            : this(SkinName)
        {
            if (DesignMode) BonusSkins.Register();
            RegisterRALSAVELSkin(false);
        }
        /// <summary>
        /// Overwrites the static SkinName for all callers and does not register anything.
        /// </summary>
        public SkinManager(string skinName)
        {
            SkinName = skinName;
        }

        /// <summary>
        /// Default shares the critical icon, and None clears the icon.
        /// </summary>
        private static void DXErrorProvider_GetErrorIcon(GetErrorIconEventArgs e)
        {
            switch (e.ErrorType) {
                case ErrorType.Critical: e.ErrorIcon = Ikony.s12.critical_error; break;
                case ErrorType.Default: e.ErrorIcon = Ikony.s12.critical_error; break;
                case ErrorType.Information: e.ErrorIcon = Ikony.s12.information; break;
                case ErrorType.None: e.ErrorIcon = null; break;
                case ErrorType.Warning: e.ErrorIcon = Ikony.s12.warning; break;
            }
        }
        public static void RegisterRALSAVELSkin(bool removeOtherSkins = true)
        {
            if (Registered) return;
            // The removed containers are kept so that unregistration can call Load on them again.
            if (removeOtherSkins)
            {
                RemovedOtherSkins = DevExpress.Skins.SkinManager.Default.Skins.Cast<SkinContainer>().ToArray();
                DevExpress.Skins.SkinManager.Default.Skins.Clear();
            }

            // The assembly is loaded only when no skin with this name is present, which is always
            // the case right after the clear above.
            if (DevExpress.Skins.SkinManager.Default.Skins[SkinName] == null)
                DevExpress.Skins.SkinManager.Default.RegisterAssembly(SkinAssembly);
            // Every loaded container with the matching name is recorded so that unregistration
            // removes these.
            SkinContainers = DevExpress.Skins.SkinManager.Default.Skins.Cast<SkinContainer>().Where(c => c.SkinName == SkinName).ToArray();

            // Each previous global setting is saved before it is overwritten so
            // UnRegisterRALSAVELSkin can put it back; a second registration on another thread
            // overwrites these saved values.
            LastDefaultSkinName = UserLookAndFeel.Default.SkinName;
            if(UserLookAndFeel.Default.SkinName != SkinName) UserLookAndFeel.Default.SkinName = SkinName;
            LastAllowFormSkins = DevExpress.Skins.SkinManager.AllowFormSkins;
            if (!LastAllowFormSkins) DevExpress.Skins.SkinManager.EnableFormSkins();
            LastAllowMdiFormSkins = DevExpress.Skins.SkinManager.AllowMdiFormSkins;
            if (!LastAllowMdiFormSkins) DevExpress.Skins.SkinManager.EnableMdiFormSkins();

            DXErrorProvider.GetErrorIcon += DXErrorProvider_GetErrorIcon;

            LastDefaultFont = AppearanceObject.DefaultFont;
            AppearanceObject.DefaultFont = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);

            // No earlier value is saved for this setting, so unregistering leaves it as set here.
            DevExpress.XtraLayout.LayoutControl.AllowCustomizationDefaultValue = false;

            Registered = true;
        }
        public static void UnRegisterRALSAVELSkin()
        {
            // Each restore below compares first and writes only when the current value differs
            // from the saved one.
            if (!Registered) return;

            if (AppearanceObject.DefaultFont != LastDefaultFont) AppearanceObject.DefaultFont = LastDefaultFont;

            DXErrorProvider.GetErrorIcon -= DXErrorProvider_GetErrorIcon;

            if(LastAllowFormSkins != DevExpress.Skins.SkinManager.AllowFormSkins) {
                if(LastAllowFormSkins) DevExpress.Skins.SkinManager.EnableFormSkins();
                else DevExpress.Skins.SkinManager.DisableFormSkins();
            }
            if (LastAllowMdiFormSkins != DevExpress.Skins.SkinManager.AllowMdiFormSkins) {
                if (LastAllowMdiFormSkins) DevExpress.Skins.SkinManager.EnableMdiFormSkins();
                else DevExpress.Skins.SkinManager.DisableMdiFormSkins();
            }
            if(LastDefaultSkinName != UserLookAndFeel.Default.SkinName) UserLookAndFeel.Default.SkinName = LastDefaultSkinName;

            // Null before any registration, so the guard skips removal in that case.
            if(SkinContainers != null && SkinContainers.Length > 0) {
                foreach (var item in SkinContainers) DevExpress.Skins.SkinManager.Default.Skins.Remove(item);
            }
            // Null unless some registration cleared the other skins, so nothing is reloaded
            // otherwise.
            if (RemovedOtherSkins != null) {
                foreach (var item in RemovedOtherSkins) item.Load();
            }

            // Clears the flag only for the calling thread; other registered threads keep theirs.
            Registered = false;
        }
    }
}
