/*
 * Shows a busy indicator on an assigned form: a ProgressPanel is placed on the form, kept
 * centered, and shown while the form is disabled, then hidden when the work ends and the form is
 * enabled again. Nested Start calls save the current caption and description on a stack before
 * showing new text. Each Stop restores the saved text, and only the outermost Stop hides the panel
 * and re-enables the form. Most public properties simply pass through to the panel so they can be
 * edited in the designer. A toolbox item links the component to the design surface's root form
 * when it is dropped, and a designer adds a smart-tag action list with two message-box entries.
 */
using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Animation;


namespace DevExpress.XtraWaitForm {
#region WorkingState
	[Designer(typeof(WorkingStateDesigner))]
	[ToolboxItem(typeof(WorkingState.WorkingStateItem))]
	[Description("Working State Component")]

	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class WorkingState : Component, IBindableComponent {

		/// <summary>
		/// Holds the text an outer job was showing, saved before a nested Start replaces it, so
		/// Stop can bring that text back later.
		/// </summary>
		internal class ProgressJob {
			public string Caption { get; private set; }
			public string Description { get; private set; }
			/// <summary>
			/// Reads the caption and description from the component, which gets them from the
			/// panel, at the moment the job is pushed.
			/// </summary>
			public ProgressJob(WorkingState workingState) {
				Caption = workingState.Caption;
				Description = workingState.Description;
			}
			/// <summary>
			/// Writes the saved text back through the component's properties, which pass it on to
			/// the panel.
			/// </summary>
			public void Restore(WorkingState workingState) {
				workingState.Caption = Caption;
				workingState.Description = Description;
			}
		}
		/// <summary>
		/// Holds only the outer jobs. The innermost job's text stays in the panel itself, so an
		/// empty stack with a visible panel means exactly one job is running.
		/// </summary>
		private Stack<ProgressJob> jobs = new Stack<ProgressJob> ();

		[Category("Behavior")]
		[Description("Gets or sets the acceleration for the wait indicator visual elements.")]
		[DefaultValue(7f)]
		public float AnimationAcceleration {
			get { return progressPanel.AnimationAcceleration; }
			set { progressPanel.AnimationAcceleration = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the number of wait indicator visual elements.")]
		[DefaultValue(5)]
		public int AnimationElementCount {
			get { return progressPanel.AnimationElementCount; }
			set { progressPanel.AnimationElementCount = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets a custom image for the wait indicator visual elements.")]
		[DefaultValue(typeof(Image), "")]
		public Image AnimationElementImage {
			get { return progressPanel.AnimationElementImage; }
			set { progressPanel.AnimationElementImage = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the speed for the wait indicator visual elements.")]
		[DefaultValue(5.5f)]
		public float AnimationSpeed {
			get { return progressPanel.AnimationSpeed; }
			set { progressPanel.AnimationSpeed = value; }
		}
		[Category("Display Options")]
		[Description("Gets or sets the amount of space, in pixels, between the wait indicator and text.")]
		[DefaultValue(8)]
		public int AnimationToTextDistance {
			get { return progressPanel.AnimationToTextDistance; }
			set { progressPanel.AnimationToTextDistance = value; }
		}
		[Category("Appearance")]
		[Description("A AppearanceObject object which provides the appearance settings used to paint the control's contents.")]
		[Localizable(true)]
		public AppearanceObject Appearance {
			get { return progressPanel.Appearance; }
		}
		[Category("Appearance")]
		[Description("A AppearanceObject that contains settings to customize the appearance of the control's Caption.")]
		[Localizable(true)]
		public AppearanceObject AppearanceCaption {
			get { return progressPanel.AppearanceCaption; }
		}
		[Category("Appearance")]
		[Description("A AppearanceObject that contains settings to customize the appearance of the control's Description.")]
		[Localizable(true)]
		public AppearanceObject AppearanceDescription {
			get { return progressPanel.AppearanceDescription; }
		}
		[Category("Layout")]
		[Description("Gets or sets whether the panel's height is calculated automatically based on the currently applied skin.")]
		[DefaultValue(true)]
		public bool AutoHeight {
			get { return progressPanel.AutoHeight; }
			set { progressPanel.AutoHeight = value; }
		}
		[Category("Layout")]
		[Description("Gets or sets whether the panel's width is automatically adjusted to fit all the text.")]
		[DefaultValue(true)]
		public bool AutoWidth {
			get { return progressPanel.AutoWidth; }
			set { progressPanel.AutoWidth = value; }
		}
		[Category("Appearance")]
		[Description("A BorderStyles enumeration value specifying the control's border style. The default is BorderStyles.Default.")]
		[DefaultValue(typeof(BorderStyles), "Simple")]
		[Localizable(true)]
		public BorderStyles BorderStyle {
			get { return progressPanel.BorderStyle; }
			set { progressPanel.BorderStyle = value; }
		}
		[Category("Display Options")]
		[Description("A string that specifies the control's caption. The default is \"Proszę czekać ...\".")]
		[Localizable(true)]
		[DefaultValue("Proszę czekać ...")]
		public string Caption {
			get { return progressPanel.Caption; }
			set { progressPanel.Caption = value; }
		}
		[Category("Display Options")]
		[Description("An integer value that is the vertical distance between the caption and description. The default is 0.")]
		[Localizable(true)]
		[DefaultValue(0)]
		public int CaptionToDescriptionDistance {
			get { return progressPanel.CaptionToDescriptionDistance; }
			set { progressPanel.CaptionToDescriptionDistance = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the alignment of the caption, description and wait indicator relative to the panel.")]
		[DefaultValue(ContentAlignment.TopLeft)]
		public ContentAlignment ContentAlignment {
			get { return progressPanel.ContentAlignment; }
			set { progressPanel.ContentAlignment = value; }
		}
		[Category("Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		ParenthesizePropertyName(true),
		RefreshProperties(RefreshProperties.All)]
		[Description("A ControlBindingsCollection that contains the Binding objects for the labels.")]
		public ControlBindingsCollection DataBindings { get; set; }
		[Category("Display Options")]
		[Description("A string that specifies the control's description. The default is \"Trwa praca aplikacji ...\".")]
		[Localizable(true)]
		[DefaultValue("Trwa praca aplikacji ...")]
		public string Description {
			get { return progressPanel.Description; }
			set { progressPanel.Description = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the number of animation frames.")]
		[DefaultValue(38000)]
		public int FrameCount {
			get { return progressPanel.FrameCount; }
			set { progressPanel.FrameCount = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the time between animation frames, in special units.")]
		[DefaultValue(1000)]
		public int FrameInterval {
			get { return progressPanel.FrameInterval; }
			set { progressPanel.FrameInterval = value; }
		}
		[Category("Data")]
		[Description("Represents form control")]
		[Localizable(true)]
		public Form FormControl
		{
			get { return formControl; }
			// Order matters here. DisposeFormControl runs while formControl still points at the
			// old form, so ending the jobs, re-enabling the form and removing the panel all apply
			// to that old form. Only then is the new form stored, and the panel attached to it and
			// centered. Assigning null detaches the panel and attaches it nowhere.
			set { DisposeFormControl();  formControl = value; InitializeFormControl(); }
		}
		[Category("Display Options")]
		[Description("An integer value that is the horizontal distance between the control's left edge and the image. The default is 0.")]
		[Localizable(true)]
		[DefaultValue(0)]
		public int ImageHorzOffset {
			get { return progressPanel.ImageHorzOffset; }
			set { progressPanel.ImageHorzOffset = value; }
		}
		[Category("Appearance")]
		[Description("A Size of the control's image.")]
		[Localizable(true)]
		public Size ImageSize {
			get {return progressPanel.ImageSize; }
		}
		[Category("Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Advanced)]
		public BindingContext BindingContext { get; set; }
		/// <summary>
		/// Counts the saved outer jobs plus one for the job the visible panel stands for. Example:
		/// three Start calls leave the stack empty after the first and then push twice, giving 2 +
		/// 1 = 3. After Stop(true) the count is 0.
		/// </summary>
		[Category("Data")]
		[Description("Number of jobs currently started")]
		public int JobsCount { get { return jobs.Count + ((Visible) ? 1 : 0); } }
		[Category("Appearance")]
		[Description("A UserLookAndFeel object containing the control's look and feel settings. ")]
		[Localizable(true)]
		public virtual UserLookAndFeel LookAndFeel {
			get { return progressPanel.LookAndFeel; }
		}
		[Category("Layout")]
		[Description("A Padding representing the label's internal spacing characteristics.")]
		[DefaultValue(typeof(Padding), "30, 30, 30, 30")]
		[Localizable(true)]
		public Padding Padding {
			get { return progressPanel.Padding; }
			set { progressPanel.Padding = value; }
		}
		[Category("Display Options")]
		[Description("true if the control's Caption is visible; otherwise, false. The default is true.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool ShowCaption {
			get { return progressPanel.ShowCaption; }
			set { progressPanel.ShowCaption = value; }
		}
		[Category("Display Options")]
		[Description("true if the control's Description is visible; otherwise, false. The default is true.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool ShowDescription {
			get { return progressPanel.ShowDescription; }
			set { progressPanel.ShowDescription = value; }
		}
		[Category("ToolTip")]
		[Description("true to display tooltips; otherwise, false. The default is true.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public virtual bool ShowToolTips {
			get { return progressPanel.ShowToolTips; }
			set { progressPanel.ShowToolTips = value; }
		}
		[Category("Layout")]
		[Description("An object that implements the DevExpress.XtraEditors.IStyleController interface which provides style settings for the current control. The default is null.")]
		[DefaultValue(null)]
		[Localizable(true)]
		public virtual IStyleController StyleController {
			get { return progressPanel.StyleController; }
			set { progressPanel.StyleController = value; }
		}
		[Category("ToolTip")]
		[Description("A SuperToolTip object associated with the control.")]
		[Localizable(true)]
		public virtual SuperToolTip SuperTip {
			get { return progressPanel.SuperTip; }
			set { progressPanel.SuperTip = value; }
		}
		[Category("Display Options")]
		[Description("An integer value that is the horizontal distance between the image and text (caption plus description). The default is 8.")]
		[Localizable(true)]
		[DefaultValue(8)]
		public int TextHorzOffset {
			// Reads and writes the same panel value as AnimationToTextDistance, so setting either
			// property changes both.
			get { return progressPanel.AnimationToTextDistance; }
			set { progressPanel.AnimationToTextDistance = value; }
		}
		[Category("ToolTip")]
		[Description("A string which specifies the text content of a regular tooltip. The default is String.Empty.")]
		[DefaultValue("")]
		[Localizable(true)]
		public virtual string ToolTip {
			get { return progressPanel.ToolTip; }
			set { progressPanel.ToolTip = value; }
		}
		[Category("ToolTip")]
		[Description("The ToolTipController component controlling the appearance and behavior of hints displayed for this control. The default is null.")]
		[DefaultValue(null)]
		[Localizable(true)]
		public ToolTipController ToolTipController {
			get { return progressPanel.ToolTipController; }
			set { progressPanel.ToolTipController = value; }
		}
		[Category("ToolTip")]
		[Description("A ToolTipIconType enumeration value. The default is ToolTipIconType.None.")]
		[DefaultValue(ToolTipIconType.None)]
		[Localizable(true)]
		public virtual ToolTipIconType ToolTipIconType {
			get { return progressPanel.ToolTipIconType; }
			set { progressPanel.ToolTipIconType = value; }
		}
		[Category("ToolTip")]
		[Description("A System.String value which specifies a regular tooltip's title. The default is String.Empty.")]
		[DefaultValue("")]
		[Localizable(true)]
		public virtual string ToolTipTitle {
			get { return progressPanel.ToolTipTitle; }
			set { progressPanel.ToolTipTitle = value; }
		}
		[Category("Behavior")]
		[Description("true if the control and all its child controls are displayed; otherwise, false. The default is true.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool Visible {
			// This property is read-only; it changes only through Start and Stop, which set the
			// panel's visibility.
			get { return progressPanel.Visible; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the type of wait indicator")]
		[DefaultValue(WaitingAnimatorType.Default)]
		public WaitingAnimatorType WaitAnimationType {
			get { return progressPanel.WaitAnimationType; }
			set { progressPanel.WaitAnimationType = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the height, in pixels, of elements composing the line wait indicator.")]
		[DefaultValue(10)]
		public int LineAnimationElementHeight {
			get { return progressPanel.LineAnimationElementHeight; }
			set { progressPanel.LineAnimationElementHeight = value; }
		}
		[Category("Behavior")]
		[Description("Gets or sets the shape of elements comprising the line wait indicator.")]
		[DefaultValue(default(LineAnimationElementType))]
		public LineAnimationElementType LineAnimationElementType {
			get { return progressPanel.LineAnimationElementType; }
			set { progressPanel.LineAnimationElementType = value; }
		}
		[Category("Behavior")]
		[Description("Gets of sets the diameter, in pixels, of the circle wait indicator.")]
		[DefaultValue(40)]
		public int RingAnimationDiameter {
			get { return progressPanel.RingAnimationDiameter; }
			set { progressPanel.RingAnimationDiameter = value; }
		}

	/// <summary>
	/// The form that hosts the panel and is disabled while jobs run. When it is null, the panel has
	/// no parent and Start only changes the panel's own state.
	/// </summary>
	private Form formControl;
	/// <summary>
	/// Created once per component and kept when the host form changes. It is disposed together with
	/// the component.
	/// </summary>
	private ProgressPanel progressPanel;
	/// <summary>
	/// The panel starts hidden and anchored to nothing, so its position comes only from the
	/// centering code. The values set below match the DefaultValue attributes, so the designer
	/// leaves unchanged values out of the generated code.
	/// </summary>
	public WorkingState() {
		DataBindings = new ControlBindingsCollection(this);
		BindingContext = new BindingContext();

		this.progressPanel = new ProgressPanel();
		this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.progressPanel.Margin = new System.Windows.Forms.Padding(0);
		this.progressPanel.Visible = false;
		// Listening to the panel's own resizes keeps it centered when AutoWidth or AutoHeight
		// change its size after new text is set.
		this.progressPanel.SizeChanged += new System.EventHandler(SizeChanged);
		ContentAlignment = ContentAlignment.TopLeft;
		WaitAnimationType = WaitingAnimatorType.Default;
		AutoHeight = true;
		AutoWidth = true;
		Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
		Appearance.BorderColor = System.Drawing.Color.Silver;
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseBorderColor = true;
		AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 12F);
		AppearanceCaption.Options.UseFont = true;
		AppearanceDescription.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		AppearanceDescription.Options.UseFont = true;
		BorderStyle = BorderStyles.Simple;
		Caption = "Proszę czekać ...";
		Description = "Trwa praca aplikacji ...";
		Padding = new Padding(30);
	}
	/// <summary>
	/// Detaching from the form first ends all jobs and re-enables the form before the panel it was
	/// placed on is released.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if(disposing) {
			DisposeFormControl();
			progressPanel.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// On the first call it disables the form and shows the panel. On a nested call, with the panel
	/// already visible, it only pushes the text now shown.
	/// </summary>
	public void Start(string caption, string description) {
		if (progressPanel.Visible) {
			jobs.Push(new ProgressJob(this));
		}
		else {
			if (FormControl != null) {
				FormControl.Enabled = false;
			}

			progressPanel.Visible = true;
		}
		// The new text is set after the branch, so the snapshot pushed above holds the previous
		// job's text and not this one.
		Caption = caption;
		Description = description;
		if (formControl != null)
			formControl.Refresh();
		// BringToFront keeps the panel above the form's other controls. Refresh repaints at once
		// instead of waiting for queued paint messages.
		progressPanel.BringToFront();
		progressPanel.Refresh();
	}
	/// <summary>
	/// Passing the current Description means a nested call saves that text and then shows it again
	/// under the new caption.
	/// </summary>
	public void Start(string caption) {
		Start(caption, Description);
	}
	public void Start() {
		Start(Caption, Description);
	}
	/// <summary>
	/// Unwinds one level. With saved jobs it restores the previous text and the panel stays
	/// visible. With none it hides the panel. Calling it with no job started still sets Enabled to
	/// true on the form.
	/// </summary>
	public void Stop() {
		if (jobs.Count > 0) {
			jobs.Pop().Restore(this);
			progressPanel.Refresh();
		}
		else {
			this.progressPanel.Visible = false;
			if (FormControl != null) {
				FormControl.Enabled = true;
			}
		}
	}
	/// <summary>
	/// When ForeAll is true, the stack is emptied first, so the following Stop hides the panel at
	/// once, whatever the nesting depth.
	/// </summary>
	public void Stop(bool ForeAll) {
		if(ForeAll)
			jobs.Clear();
		Stop();
	}

	/// <summary>
	/// Expects formControl to be assigned already. The panel is added to the form's controls and
	/// gets a resize handler, so it follows the form's size.
	/// </summary>
	private void InitializeFormControl() {
		if(FormControl != null) {
			FormControl.Controls.Add(this.progressPanel);
			FormControl.SizeChanged += new System.EventHandler(SizeChanged);
			this.progressPanel.Parent = FormControl;
			// Centers the panel right away instead of waiting for the first resize event.
			SizeChanged(formControl, new EventArgs());
		}
	}
	private void DisposeFormControl() {
		// Ending all jobs first re-enables the outgoing form and hides the panel before it is
		// moved.
		Stop(true);
		if(FormControl != null) {
			this.progressPanel.Parent = null;
			// Removing a newly created delegate still unsubscribes the handler, because delegates
			// are equal when their target and method match.
			FormControl.SizeChanged -= new System.EventHandler(SizeChanged);
			FormControl.Controls.Remove(this.progressPanel);
		}
	}
	/// <summary>
	/// Handles resizes of both the host form and the panel by centering the panel on the form's
	/// Size. Example: a 800×600 form and a 200×100 panel give Location (400 − 100, 300 − 50) =
	/// (300, 250).
	/// </summary>
	private void SizeChanged(object sender, EventArgs e) {
		if (FormControl != null && this.progressPanel != null) {
			this.progressPanel.Location = new System.Drawing.Point(FormControl.Size.Width / 2 - this.progressPanel.Width / 2, FormControl.Size.Height / 2 - this.progressPanel.Height / 2);
			FormControl.Refresh();
			this.progressPanel.Refresh();
		}
	}

	#region WorkingState Item - Serialization compatible
	/// <summary>
	/// A serializable toolbox item. Its (info, context) constructor lets the designer rebuild it
	/// from serialized toolbox data.
	/// </summary>
	[Serializable]
	private class WorkingStateItem : ToolboxItem {
		public WorkingStateItem(Type toolType) 
			: base(toolType) { }

		WorkingStateItem(SerializationInfo info, StreamingContext context) {
			Deserialize(info, context);
		}

		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		protected override IComponent[] CreateComponentsCore(IDesignerHost host, IDictionary defaultValues) {
			IComponent[] res = base.CreateComponentsCore(host, defaultValues);

			((WorkingState)res[0]).FormControl = host.RootComponent as Form;

			return res;
		}
	}
	#endregion
	}
#endregion

	#region WorkingState Avtion List
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class WorkingStateDesigner : ComponentDesigner {
		internal class WorkingStateList : DesignerActionList {
			public WorkingStateList(IComponent component)
				: base(component) {
			}
			/// <summary>
			/// DesignerActionMethodItem calls the named method by reflection, so these strings must
			/// match the private method names below. The true argument also adds each item as a
			/// designer verb.
			/// </summary>
			public override DesignerActionItemCollection GetSortedActionItems() {
				return new DesignerActionItemCollection {
					new DesignerActionMethodItem(this, "AboutComponent", "About", true),
					new DesignerActionMethodItem (this, "AboutAuthor", "Author", true)
				};
			}

			private void AboutComponent() {
				MessageBox.Show("WorkingState is a Component for DevExpress.XtraWaitForm Control");
			}
			private void AboutAuthor() {
				MessageBox.Show("WorkingState is written by Jan Nowak");
			}
		}

		private DesignerActionListCollection actionLists;
		/// <summary>
		/// Built on the first request and cached, so the designer gets the same collection every
		/// time.
		/// </summary>
		public override DesignerActionListCollection ActionLists {
			get {
				if (actionLists == null) {
					actionLists = new DesignerActionListCollection();
					actionLists.Add(new WorkingStateList(Component));
				}
				return actionLists;
			}
		}
	}
	#endregion
}
