using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

namespace PELSANIA.RALSAVEL.Classes
{
	/// <summary>
	/// RALSAVEL Skin Manager
	/// </summary>
	public class SkinManager : System.ComponentModel.Component
	{
		/// <summary>
		/// The skin name
		/// </summary>
		public static string SkinName { get; private set; }

		/// <summary>
		/// Gets the name of the current skin.
		/// </summary>
		/// <value>
		/// The name of the current skin.
		/// </value>
		public string CurrentSkinName { get { return SkinName; } }

		/// <summary>
		/// Gets the skin assembly.
		/// </summary>
		internal static Assembly SkinAssembly { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="SkinManager"/> is registered.
		/// </summary>
		/// <value>
		///   <c>true</c> if registered; otherwise, <c>false</c>.
		/// </value>
		public static bool Registered
		{
			get
			{
				// Registration is tracked per thread, so each UI thread has to register on its
				// own.
				return registered.Contains(Thread.CurrentThread);
			}
			private set
			{
				if (value == true)
				{
					// The check keeps the list free of duplicates, so a single removal always
					// clears the thread.
					if (!registered.Contains(Thread.CurrentThread)) registered.Add(Thread.CurrentThread);
				}
				else
				{
					if (registered.Contains(Thread.CurrentThread)) registered.Remove(Thread.CurrentThread);
				}
			}
		}

		/// <summary>
		/// The registered
		/// </summary>
		private static List<Thread> registered;

		/// <summary>
		/// Initializes the <see cref="SkinManager" /> class.
		/// </summary>
		static SkinManager()
		{
			registered = new List<Thread>();
			SkinAssembly = typeof(RALSAVELSkin).Assembly;
			// Throws if the executing assembly has no AssemblySkinNameAttribute, which would make
			// the type unusable.
			SkinName = (Assembly.GetExecutingAssembly().GetAttribute<AssemblySkinNameAttribute>(true) as AssemblySkinNameAttribute).SkinName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SkinManager" /> class.
		/// </summary>
		public SkinManager()
			: this(SkinName)
		{
			// The bonus skins are registered only in the designer, so that skins chosen at design
			// time can still be resolved.
			if (DesignMode)
			{
				DevExpress.UserSkins.BonusSkins.Register();
			}
			// false keeps any skins already loaded; only an explicit call with true clears them.
			RegisterRALSAVELSkin(false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SkinManager" /> class.
		/// </summary>
		/// <param name="skinName">Name of the skin.</param>
		public SkinManager(string skinName)
		{
			// This overwrites the static SkinName, so it changes the skin for every instance and
			// for later registrations.
			SkinName = skinName;
		}

		/// <summary>
		/// Handles the DXErrorProvider.GetErrorIcon event of the DXErrorProvider control.
		/// </summary>
		/// <param name="e">The <see cref="DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventArgs">GetErrorIconEventArgs</see> instance containing the event data.</param>
		static void DXErrorProvider_GetErrorIcon(GetErrorIconEventArgs e)
		{
			switch (e.ErrorType)
			{
				case ErrorType.Critical: e.ErrorIcon = Ikony.s12.critical_error; break;
				// Default errors get the critical icon too, so an unset type looks as severe as
				// Critical.
				case ErrorType.Default: e.ErrorIcon = Ikony.s12.critical_error; break;
				case ErrorType.Information: e.ErrorIcon = Ikony.s12.information; break;
				case ErrorType.None: e.ErrorIcon = null; break;
				case ErrorType.Warning: e.ErrorIcon = Ikony.s12.warning; break;
				default: break;
			}
		}

		/// <summary>
		/// Gets the skin containers.
		/// </summary>
		static public SkinContainer[] SkinContainers { get; private set; }

		/// <summary>
		/// Gets the removed other skins.
		/// </summary>
		static public SkinContainer[] RemovedOtherSkins { get; private set; }

		/// <summary>
		/// Registers the RALSAVEL skin.
		/// </summary>
		/// <param name="removeOtherSkins">if set to <c>true</c> [remove other skins].</param>
		public static void RegisterRALSAVELSkin(bool removeOtherSkins = true)
		{
			// Repeat calls on a registered thread are ignored, so the handler and the saved
			// previous values are never taken twice.
			if (Registered) return;

			if (removeOtherSkins)
			{
				// The skins are copied before Clear so that UnRegisterRALSAVELSkin can load them
				// again.
				RemovedOtherSkins = DevExpress.Skins.SkinManager.Default.Skins.Cast<SkinContainer>().ToArray();
				DevExpress.Skins.SkinManager.Default.Skins.Clear();
			}
			// The assembly is registered only when the skin is missing, which avoids adding a
			// second copy of the containers.
			if (DevExpress.Skins.SkinManager.Default.Skins[SkinName] == null)
			{
				DevExpress.Skins.SkinManager.Default.RegisterAssembly(SkinAssembly);
			}

			// These containers are kept so that unregistering removes exactly the skins added
			// here.
			SkinContainers = DevExpress.Skins.SkinManager.Default.Skins.Cast<SkinContainer>().Where(c => c.SkinName == SkinName).ToArray();

			// Each previous value is saved before it is changed, so unregistering can put it back.
			LastDefaultSkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
			if (DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName != SkinName)
			{
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = SkinName;
			}
			LastAllowFormSkins = DevExpress.Skins.SkinManager.AllowFormSkins;
			if (!LastAllowFormSkins)
			{
				DevExpress.Skins.SkinManager.EnableFormSkins();
			}
			LastAllowMdiFormSkins = DevExpress.Skins.SkinManager.AllowMdiFormSkins;
			if (!LastAllowMdiFormSkins)
			{
				DevExpress.Skins.SkinManager.EnableMdiFormSkins();
			}

			DXErrorProvider.GetErrorIcon += new GetErrorIconEventHandler(DXErrorProvider_GetErrorIcon);

			LastDefaultFont = AppearanceObject.DefaultFont;
			// Charset 238 selects the Central European character set.
			AppearanceObject.DefaultFont = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);

			//Disallows caption customization that you get when you right click on layoutsControl
			LayoutControl.AllowCustomizationDefaultValue = false;

			Registered = true;
		}

		/// <summary>
		/// Gets the last default font.
		/// </summary>
		public static Font LastDefaultFont { get; private set; }

		/// <summary>
		/// Gets the last name of the default skin.
		/// </summary>
		public static string LastDefaultSkinName { get; private set; }

		/// <summary>
		/// Gets the last allow form skins.
		/// </summary>
		public static bool LastAllowFormSkins { get; private set; }

		/// <summary>
		/// Gets the last allow MDI form skins.
		/// </summary>
		public static bool LastAllowMdiFormSkins { get; private set; }

		/// <summary>
		/// Will be used to restore application to previosu default skin
		/// </summary>
		public static void UnRegisterRALSAVELSkin()
		{
			if (!Registered) return;

			// The font and form-skin flags are restored in turn; the skin list is rebuilt last,
			// after the default skin name is reverted.
			if (AppearanceObject.DefaultFont != LastDefaultFont)
			{
				AppearanceObject.DefaultFont = LastDefaultFont;
			}

			DXErrorProvider.GetErrorIcon -= new GetErrorIconEventHandler(DXErrorProvider_GetErrorIcon);

			if (LastAllowFormSkins != DevExpress.Skins.SkinManager.AllowFormSkins)
			{
				if (LastAllowFormSkins)
				{
					DevExpress.Skins.SkinManager.EnableFormSkins();
				}
				else
				{
					DevExpress.Skins.SkinManager.DisableFormSkins();
				}
			}

			if (LastAllowMdiFormSkins != DevExpress.Skins.SkinManager.AllowMdiFormSkins)
			{
				if (LastAllowMdiFormSkins)
				{
					DevExpress.Skins.SkinManager.EnableMdiFormSkins();
				}
				else
				{
					DevExpress.Skins.SkinManager.DisableMdiFormSkins();
				}
			}

			if (LastDefaultSkinName != DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName)
			{
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = LastDefaultSkinName;
			}

			if (SkinContainers != null && SkinContainers.Length > 0)
			{
				foreach (var skinContainer in SkinContainers)
				{
					DevExpress.Skins.SkinManager.Default.Skins.Remove(skinContainer);
				}
			}

			// Stays null when registration kept the other skins; then nothing needs to be
			// reloaded.
			if (RemovedOtherSkins != null)
			{
				foreach (var skinContainer in RemovedOtherSkins)
				{
					skinContainer.Load();
				}
			}

			Registered = false;
		}
	}
}
