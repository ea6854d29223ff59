/*
 * Draws five small labels, one above each of a wizard control's Previous, Next, Cancel, Finish and
 * Help buttons, and turns configurable keys into presses of those buttons. Assigning WizardControl
 * pairs each label slot with a wizard button whose text matches one of the wizard's button texts,
 * adds the labels to the wizard's controls and subscribes to its layout, size, visibility, parent
 * and key events. Each layout-type event routes to UpdateLabels, which places every label just
 * above its paired button and shows it only while that button is visible and enabled. Appearance
 * properties are stored in fields and copied onto all five labels on every set. KeyDown swallows a
 * configured key when its button is enabled, and KeyUp focuses that button and, except for Enter,
 * clicks it; a designer class adds an About smart tag and a toolbox item fills in initial label
 * texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraWizard;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// The labels located above wizard buttons
    /// </summary>
    [Description("Labels for DevExpress Wizard buttons")]
    [Designer(typeof(LabelsAboveButtonsDesigner))]
    [ToolboxItem(typeof(LabelsAboveButtonsItem))]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class LabelsAboveButtons : Component, IBindableComponent
    {
        #region [private] {fields}

        /// <summary>
        /// When false, UpdateLabels sets each label's width from its button and its height from the
        /// font; when true the label sizes itself and only its position is set.
        /// </summary>
        private bool AutoSizeValue = true;

        private Color BackColorValue = Color.Transparent;

        private BorderStyle BorderStyleValue;

        /// <summary>
        /// One point smaller than the control default font and bold; for example a default size of
        /// 8.25 gives 7.25.
        /// </summary>
        private Font FontValue = new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size - 1, FontStyle.Bold);

        private Color ForeColorValue = Color.Silver;

        /// <summary>
        /// Two pixels of left padding and none on the other sides.
        /// </summary>
        private Padding PaddingValue = new Padding(2, 0, 0, 0);

        private bool VisibleValue = true;

        /// <summary>
        /// Changed only through the WizardControl setter, which detaches the old control before
        /// attaching the new one.
        /// </summary>
        private WizardControl WizardControlValue;

        /// <summary>
        /// Parent of the wizard whose KeyDown and KeyUp are hooked; kept so the handlers can be
        /// removed when the parent changes or on Dispose.
        /// </summary>
        private Control lastParent;

        /// <summary>
        /// Holds the five slots in the order Previous, Next, Cancel, Finish, Help; Dispose sets it
        /// to null, which is why UpdateLabels and both key handlers test it for null first.
        /// </summary>
        private List<LabeledButton> labeledButtons = new List<LabeledButton>();

        /// <summary>
        /// The five named fields refer to the same objects as the list, giving direct access per
        /// slot for texts and key handling.
        /// </summary>
        private LabeledButton labeledButtonPrevious;

        private LabeledButton labeledButtonNext;

        private LabeledButton labeledButtonCancel;

        private LabeledButton labeledButtonFinish;

        private LabeledButton labeledButtonHelp;

        #endregion

        #region [public] {properties}

        /// <summary>
        /// true if the labels adjusts its width to closely fit its contents; otherwise, false.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [EditorBrowsableAttribute(EditorBrowsableState.Always)]
        [LocalizableAttribute(true)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Category("Appearance")]
        [Description("true if the labels adjusts its width to closely fit its contents; otherwise, false.")]
        [DefaultValueAttribute(true)]
        public bool AutoSize
        {
            get
            {
                return AutoSizeValue;
            }
            set
            {
                AutoSizeValue = value;
                // Only the AutoSize flag is pushed here; label sizes and positions are recomputed
                // on the next UpdateLabels call, for example from a wizard layout or resize event.
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        labeledButton.Label.AutoSize = AutoSizeValue;
                    });
            }
        }

        /// <summary>
        /// A Color that represents the background color of the labels.
        /// </summary>
        [LocalizableAttribute(true)]
        [Category("Appearance")]
        [Description("A Color that represents the background color of the labels.")]
        [DefaultValueAttribute(typeof(Color), "Transparent")]
        public Color BackColor
        {
            get
            {
                return BackColorValue;
            }
            set
            {
                BackColorValue = value;
                // A transparent default lets the wizard's background show through the labels.
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        labeledButton.Label.BackColor = BackColorValue;
                    });
            }
        }

        /// <summary>
        /// A ControlBindingsCollection that contains the Binding objects for the labels.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [ParenthesizePropertyName(true)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Category("Data")]
        [Description("A ControlBindingsCollection that contains the Binding objects for the labels.")]
        public ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// Determine, if border is visible
        /// </summary>
        [LocalizableAttribute(true)]
        [Category("Appearance")]
        [Description("Determine, if border is visible")]
        [DefaultValueAttribute(typeof(System.Windows.Forms.BorderStyle), "None")]
        public virtual BorderStyle BorderStyle
        {
            get
            {
                return BorderStyleValue;
            }
            set
            {
                BorderStyleValue = value;
                // Applied to every label at once; there is no per-button border setting.
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        labeledButton.Label.BorderStyle = BorderStyleValue;
                    });
            }
        }

        /// <summary>
        /// Gets or sets the BindingContext for this instance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [Category("Data")]
        public BindingContext BindingContext { get; set; }

        /// <summary>
        /// The Font to apply to the text displayed by the labels.
        /// </summary>
        [LocalizableAttribute(true)]
        [Category("Appearance")]
        [Description("The Font to apply to the text displayed by the labels.")]
        [DefaultValueAttribute(typeof(Font), "")]
        public Font Font
        {
            get
            {
                return FontValue;
            }
            set
            {
                FontValue = value;
                // The same Font instance is shared by all five labels and is disposed in Dispose.
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        labeledButton.Label.Font = FontValue;
                    });
            }
        }

        /// <summary>
        /// The foreground Color of the labels.
        /// </summary>
        [LocalizableAttribute(true)]
        [Category("Appearance")]
        [Description("The foreground Color of the labels.")]
        [DefaultValueAttribute(typeof(Color), "Silver")]
        public Color ForeColor
        {
            get
            {
                return ForeColorValue;
            }
            set
            {
                ForeColorValue = value;
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        labeledButton.Label.ForeColor = ForeColorValue;
                    });
            }
        }

        /// <summary>
        /// A Padding representing the label's internal spacing characteristics.
        /// </summary>
        [LocalizableAttribute(true)]
        [Category("Layout")]
        [Description("A Padding representing the label's internal spacing characteristics.")]
        [DefaultValueAttribute(typeof(Padding), "2, 0, 0, 0")]
        public Padding Padding
        {
            get
            {
                return PaddingValue;
            }
            set
            {
                PaddingValue = value;
                // Also affects the label height used by UpdateLabels when AutoSize is true,
                // because the label sizes itself including its padding.
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        labeledButton.Label.Padding = PaddingValue;
                    });
            }
        }

        /// <summary>
        /// true if the control and all its child controls are displayed; otherwise, false. The default is true.
        /// </summary>
        [LocalizableAttribute(true)]
        [Category("Behavior")]
        [Description("true if the control and all its child controls are displayed; otherwise, false. The default is true.")]
        [DefaultValueAttribute(true)]
        public bool Visible
        {
            get
            {
                return VisibleValue;
            }
            set
            {
                VisibleValue = value;
                // When false, UpdateLabels takes its hide-all branch; when true, each label is
                // shown again only if its paired button is visible and enabled.
                UpdateLabels();
            }
        }

        /// <summary>
        /// Represents control of Wizard
        /// </summary>
        [Category("Wizard")]
        [Description("Represents control of Wizard")]
        public WizardControl WizardControl
        {
            get
            {
                return WizardControlValue;
            }
            set
            {
                // Detaching first removes the labels from the old wizard and unhooks its events,
                // so a label is never a child of two wizards and old events no longer move it.
                if (WizardControlValue != null)
                {
                    DisposeWizardControl(WizardControlValue);
                }
                WizardControlValue = value;
                if (WizardControlValue != null)
                {
                    // Matching and event hooks are set up again for the new control, and
                    // UpdateLabels then places the labels at once instead of waiting for a wizard
                    // event.
                    InitializeWizardControl(WizardControlValue);
                }
                UpdateLabels();
            }
        }

        /// <summary>
        /// Text for previous button label
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue("F2")]
        [Category("Wizard")]
        [Description("Text for previous button label")]
        public string PreviousText
        {
            get
            {
                // The text lives only in the label itself, so this requires labeledButtonPrevious
                // to exist; the constructor creates all slots before the first text is assigned.
                return labeledButtonPrevious.Label.Text;
            }
            set
            {
                labeledButtonPrevious.Label.Text = value;
            }
        }

        /// <summary>
        /// Text for next button label
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue("Enter")]
        [Category("Wizard")]
        [Description("Text for next button label")]
        public string NextText
        {
            get
            {
                return labeledButtonNext.Label.Text;
            }
            set
            {
                labeledButtonNext.Label.Text = value;
            }
        }

        /// <summary>
        /// Text for cancel button label
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue("Esc")]
        [Category("Wizard")]
        [Description("Text for cancel button label")]
        public string CancelText
        {
            get
            {
                return labeledButtonCancel.Label.Text;
            }
            set
            {
                labeledButtonCancel.Label.Text = value;
            }
        }

        /// <summary>
        /// Text for finish button label
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue("F10")]
        [Category("Wizard")]
        [Description("Text for finish button label")]
        public string FinishText
        {
            get
            {
                return labeledButtonFinish.Label.Text;
            }
            set
            {
                labeledButtonFinish.Label.Text = value;
            }
        }

        /// <summary>
        /// Text for help button label
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue("F1")]
        [Category("Wizard")]
        [Description("Text for help button label")]
        public string HelpText
        {
            get
            {
                return labeledButtonHelp.Label.Text;
            }
            set
            {
                labeledButtonHelp.Label.Text = value;
            }
        }

        /// <summary>
        /// Access key for previous button
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue(typeof(Keys), "F2")]
        [Category("Wizard")]
        [Description("Access key for previous button")]
        public Keys PreviousKey { get; set; }

        /// <summary>
        /// Access key for next button
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue(typeof(Keys), "Enter")]
        [Category("Wizard")]
        [Description("Access key for next button")]
        public Keys NextKey { get; set; }

        /// <summary>
        /// Access key for cancel button
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue(typeof(Keys), "Escape")]
        [Category("Wizard")]
        [Description("Access key for cancel button")]
        public Keys CancelKey { get; set; }

        /// <summary>
        /// Access key for finish button
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue(typeof(Keys), "F10")]
        [Category("Wizard")]
        [Description("Access key for finish button")]
        public Keys FinishKey { get; set; }

        /// <summary>
        /// Access key for help button
        /// </summary>
        [LocalizableAttribute(true)]
        [SettingsBindableAttribute(true)]
        [DefaultValue(typeof(Keys), "F1")]
        [Category("Wizard")]
        [Description("Access key for help button")]
        public Keys HelpKey { get; set; }

        #endregion

        #region [constructor]

        /// <summary>
        /// Initialize a new instance of the LabelsAboveButtons class.
        /// </summary>
        public LabelsAboveButtons()
        {

            // The component itself is the binding owner, which is possible because it implements
            // IBindableComponent.
            DataBindings = new ControlBindingsCollection(this);
            BindingContext = new BindingContext();

            // The five slots are created before any text property is set, because each text setter
            // dereferences its slot's Label.
            labeledButtonPrevious = new LabeledButton();
            labeledButtonPrevious.Label = new Label();
            labeledButtons.Add(labeledButtonPrevious);
            labeledButtonNext = new LabeledButton();
            labeledButtonNext.Label = new Label();
            labeledButtons.Add(labeledButtonNext);
            labeledButtonCancel = new LabeledButton();
            labeledButtonCancel.Label = new Label();
            labeledButtons.Add(labeledButtonCancel);
            labeledButtonFinish = new LabeledButton();
            labeledButtonFinish.Label = new Label();
            labeledButtons.Add(labeledButtonFinish);
            labeledButtonHelp = new LabeledButton();
            labeledButtonHelp.Label = new Label();
            labeledButtons.Add(labeledButtonHelp);

            // Key and text are set independently, so the displayed text is not derived from the
            // key; Cancel shows "Esc" while its key is Escape.
            PreviousKey = Keys.F2;
            PreviousText = "F2";

            NextKey = Keys.Enter;
            NextText = "Enter";

            CancelKey = Keys.Escape;
            CancelText = "Esc";

            FinishKey = Keys.F10;
            FinishText = "F10";

            HelpKey = Keys.F1;
            HelpText = "F1";

            // Copies the stored appearance onto each new label; labels start hidden at 0,0 with
            // size 1 by 1 until UpdateLabels positions them.
            labeledButtons.ForEach(
                delegate(LabeledButton labeledButton)
                {
                    labeledButton.Label.AutoSize = AutoSizeValue;
                    labeledButton.Label.BackColor = BackColorValue;
                    labeledButton.Label.Font = FontValue;
                    labeledButton.Label.ForeColor = ForeColorValue;
                    // Zero margin keeps the label placement exactly where UpdateLabels computes
                    // it.
                    labeledButton.Label.Margin = new Padding(0);
                    labeledButton.Label.Padding = PaddingValue;
                    labeledButton.Label.Visible = false;
                    labeledButton.Label.Location = new Point(0, 0);
                    labeledButton.Label.Size = new Size(1, 1);
                    labeledButton.Label.TabIndex = 0;
                });

            // No wizard is assigned yet, so this takes the hide-all branch and leaves all labels
            // invisible.
            UpdateLabels();
        }

        #endregion

        #region [destructor]

        /// <summary>
        /// Dispose method to cleanup the labels
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the shared font, including one assigned through the Font property.
                FontValue.Dispose();
                // Unhooks the parent's key handlers so the parent no longer calls into a disposed
                // component.
                if (lastParent != null)
                {
                    lastParent.KeyDown -= KeyPressed;
                    lastParent.KeyUp -= KeyReleased;
                }
                // Must run before the list is cleared and nulled, because DisposeWizardControl
                // iterates labeledButtons to remove the labels from the wizard.
                if (WizardControlValue != null)
                {
                    DisposeWizardControl(WizardControlValue);
                }
                labeledButtons.ForEach(
                    delegate(LabeledButton labeledButton)
                    {
                        // Clearing Button drops the reference to the wizard's button; the label
                        // itself is disposed because this component created it.
                        labeledButton.Label.Dispose();
                        labeledButton.Button = null;
                    });
                labeledButtons.Clear();
                // A null list is the disposed marker checked by UpdateLabels, KeyPressed and
                // KeyReleased, so late wizard or parent events do nothing.
                labeledButtons = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region [helper] {declaration}

        /// <summary>
        /// Wrap up label of the wizard command button in one class
        /// </summary>
        internal class LabeledButton
        {
            #region [public] {properties}

            /// <summary>
            /// Created in the constructor and added to the wizard's controls when a wizard is
            /// assigned.
            /// </summary>
            public Label Label { get; set; }

            /// <summary>
            /// Null until InitializeWizardControl matches a wizard button to this slot, and reset
            /// to null on detach; a null Button keeps the label hidden.
            /// </summary>
            public WizardButton Button { get; set; }

            #endregion
        }

        /// <summary>
        /// Wizard component toolbox item
        /// </summary>
        [Serializable]
        [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private class LabelsAboveButtonsItem : ToolboxItem
        {
            #region [public] {constructors}

            /// <summary>
            /// Used for the component's toolbox entry, passing the component type to the base
            /// toolbox item.
            /// </summary>
            public LabelsAboveButtonsItem(Type toolType)
                : base(toolType)
            {
            }

            /// <summary>
            /// Serialization constructor; ToolboxItem restores its state through Deserialize from
            /// the stored info.
            /// </summary>
            private LabelsAboveButtonsItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                Deserialize(info, context);
            }

            #endregion

            #region [protected] {methods}

            /// <summary>
            /// Create component when the item is dropped in the form
            /// </summary>
            /// <param name="host"></param>
            /// <param name="defaultValues"></param>
            /// <returns></returns>
            protected override IComponent[] CreateComponentsCore(IDesignerHost host, System.Collections.IDictionary defaultValues)
            {
                // After the base creates the component, only Previous and Next get texts from
                // Keys.ToString of their keys, for example Keys.Enter gives "Enter"; Cancel,
                // Finish and Help keep the constructor texts, so Cancel stays "Esc" rather than
                // "Escape". The cast assumes the first created component is a LabelsAboveButtons.
                IComponent[] components = base.CreateComponentsCore(host, defaultValues);
                //set default values after creating
                ((LabelsAboveButtons)components[0]).PreviousText = ((LabelsAboveButtons)components[0]).PreviousKey.ToString();
                ((LabelsAboveButtons)components[0]).NextText = ((LabelsAboveButtons)components[0]).NextKey.ToString();
                return components;
            }

            #endregion
        }

        #endregion

        #region [private] Initialize/DisposeWizardControl() // Method: Initialize/DisposeWizardControl

        /// <summary>
        /// When set WizardControl then initialize labels
        /// </summary>
        /// <param name="WizardControl"></param>
        private void InitializeWizardControl(WizardControl WizardControl)
        {
            // Only the wizard's direct child controls are scanned, and a button is matched by
            // comparing its current Text with the wizard's button text properties; a button whose
            // text matches none stays unpaired.
            foreach (Control control in WizardControl.Controls)
            {
                if (control is WizardButton)
                {
                    // The else-if chain gives each button at most one slot, checked in the order
                    // Previous, Next, Cancel, Finish, Help; if a later button has the same text,
                    // it replaces the earlier one in that slot. The pairing reflects texts at
                    // attach time only.
                    if (control.Text == WizardControl.PreviousText)
                    {
                        labeledButtonPrevious.Button = (WizardButton)control;
                    }
                    else if (control.Text == WizardControl.NextText)
                    {
                        labeledButtonNext.Button = (WizardButton)control;
                    }
                    else if (control.Text == WizardControl.CancelText)
                    {
                        labeledButtonCancel.Button = (WizardButton)control;
                    }
                    else if (control.Text == WizardControl.FinishText)
                    {
                        labeledButtonFinish.Button = (WizardButton)control;
                    }
                    else if (control.Text == WizardControl.HelpText)
                    {
                        labeledButtonHelp.Button = (WizardButton)control;
                    }
                }
            }
            // The Contains check prevents adding a label twice when the same wizard is attached
            // again.
            labeledButtons.ForEach(
                delegate(LabeledButton labeledButton)
                {
                    if (!WizardControl.Controls.Contains(labeledButton.Label))
                    {
                        WizardControl.Controls.Add(labeledButton.Label);
                    }
                });
            // Each event that can move, resize, show or restyle the buttons triggers UpdateLabels;
            // ParentChanged rehooks the parent's keys, and KeyDown and KeyUp handle keys that
            // reach the wizard itself. The parent's key hooks are only set once ParentChanged
            // fires.
            WizardControl.Layout += LayoutChanged;
            WizardControl.SizeChanged += WizardChanged;
            WizardControl.StyleChanged += WizardChanged;
            WizardControl.BindingContextChanged += WizardChanged;
            WizardControl.CustomizeCommandButtons += ButtonsChanged;
            WizardControl.LocationChanged += WizardChanged;
            WizardControl.Resize += WizardChanged;
            WizardControl.VisibleChanged += WizardChanged;
            WizardControl.ParentChanged += ParentChanged;
            WizardControl.KeyDown += KeyPressed;
            WizardControl.KeyUp += KeyReleased;
        }

        /// <summary>
        /// When replace WizardControl then dispose labels 
        /// </summary>
        /// <param name="WizardControl"></param>
        private void DisposeWizardControl(WizardControl WizardControl)
        {
            // Removes only labels the wizard still contains, then clears each Button so
            // UpdateLabels hides labels that have no wizard button.
            labeledButtons.ForEach(
                delegate(LabeledButton labeledButton)
                {
                    if (WizardControl.Controls.Contains(labeledButton.Label))
                    {
                        WizardControl.Controls.Remove(labeledButton.Label);
                    }
                    labeledButton.Button = null;
                });
            // Unsubscribes exactly the set hooked in InitializeWizardControl, so the detached
            // wizard no longer repositions the labels or handles keys.
            WizardControl.Layout -= LayoutChanged;
            WizardControl.SizeChanged -= WizardChanged;
            WizardControl.StyleChanged -= WizardChanged;
            WizardControl.BindingContextChanged -= WizardChanged;
            WizardControl.CustomizeCommandButtons -= ButtonsChanged;
            WizardControl.LocationChanged -= WizardChanged;
            WizardControl.Resize -= WizardChanged;
            WizardControl.VisibleChanged -= WizardChanged;
            WizardControl.ParentChanged -= ParentChanged;
            WizardControl.KeyDown -= KeyPressed;
            WizardControl.KeyUp -= KeyReleased;
        }

        #endregion

        #region [private] UpdateLabels() // Method: UpdateLabels

        /// <summary>
        /// Synchronize labels with wizard control status
        /// </summary>
        private void UpdateLabels()
        {
            // A null list means the component was disposed; events arriving afterwards then do
            // nothing.
            if ((labeledButtons != null))
            {
                // With no wizard or with Visible false, every label is hidden regardless of the
                // buttons.
                if ((this.WizardControl != null) && VisibleValue)
                {
                    labeledButtons.ForEach(
                        delegate(LabeledButton labeledButton)
                        {
                            if (labeledButton.Label != null)
                            {
                                if (labeledButton.Button != null)
                                {
                                    // In fixed-size mode the width follows the button, and the
                                    // height is the font's line height truncated to an integer.
                                    if (!AutoSizeValue)
                                    {
                                        labeledButton.Label.Width = labeledButton.Button.Width;
                                        labeledButton.Label.Height = (int)labeledButton.Label.Font.GetHeight();
                                    }
                                    // A label appears only while its button is both visible and
                                    // enabled, so a disabled Previous button on the first page
                                    // hides its label.
                                    labeledButton.Label.Visible = labeledButton.Button.Visible && labeledButton.Button.Enabled;
                                    labeledButton.Label.Left = labeledButton.Button.Left;
                                    // Places the label's bottom edge on the button's top edge; for
                                    // example a button at Top 300 with a label height of 13 puts
                                    // the label at Top 287, left-aligned with the button.
                                    labeledButton.Label.Top = labeledButton.Button.Top - labeledButton.Label.Height;
                                }
                                else
                                {
                                    // Unpaired slots stay hidden, for example when no wizard
                                    // button text matched this slot.
                                    labeledButton.Label.Visible = false;
                                }
                            }
                        });
                }
                else
                {
                    // Unlike the branch above, this dereferences each Label without a null check.
                    labeledButtons.ForEach(
                        delegate(LabeledButton labeledButton)
                        {
                            labeledButton.Label.Visible = false;
                        });
                }
            }
        }

        #endregion

        #region [private] {events}

        /// <summary>
        /// When wizard changed then update labels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardChanged(object sender, EventArgs e)
        {
            // Handler shared by several wizard events with plain EventArgs.
            UpdateLabels();
        }

        /// <summary>
        /// When buttons has been customized then update labels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonsChanged(object sender, CustomizeCommandButtonsEventArgs e)
        {
            // Separate handler because CustomizeCommandButtons has its own event-args type.
            UpdateLabels();
        }

        /// <summary>
        /// When layout of one or more wizard panel changed then update labels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayoutChanged(object sender, LayoutEventArgs e)
        {
            // Separate handler because Layout uses LayoutEventArgs.
            UpdateLabels();
        }

        /// <summary>
        /// When parent of wizard changed then change key press event of the parent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParentChanged(object sender, EventArgs e)
        {
            // Unhooks the previous parent first so keys from a former parent no longer trigger
            // buttons.
            if (lastParent != null)
            {
                lastParent.KeyDown -= KeyPressed;
                lastParent.KeyUp -= KeyReleased;
            }
            // Reads the wizard's new parent; it is null when the wizard is removed from its
            // container, in which case nothing is hooked.
            lastParent = this.WizardControl.Parent;
            if (lastParent != null)
            {
                lastParent.KeyDown += KeyPressed;
                lastParent.KeyUp += KeyReleased;
            }
        }

        /// <summary>
        /// When key is pressed then suppress key press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyPressed(object sender, KeyEventArgs e)
        {
            if (labeledButtons != null)
            {
                // Checks slots in the order Previous, Next, Cancel, Finish, Help, and only the
                // first match is handled, so two slots sharing a key act as the earlier one. The
                // button must be paired and enabled; visibility is not checked.
                if (e.KeyCode == PreviousKey && labeledButtonPrevious != null && labeledButtonPrevious.Button != null && labeledButtonPrevious.Button.Enabled)
                {
                    // Suppressing KeyDown stops the focused control from also processing the key
                    // that KeyReleased will act on.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else if (e.KeyCode == NextKey && labeledButtonNext != null && labeledButtonNext.Button != null && labeledButtonNext.Button.Enabled)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else if (e.KeyCode == CancelKey && labeledButtonCancel != null && labeledButtonCancel.Button != null && labeledButtonCancel.Button.Enabled)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else if (e.KeyCode == FinishKey && labeledButtonFinish != null && labeledButtonFinish.Button != null && labeledButtonFinish.Button.Enabled)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else if (e.KeyCode == HelpKey && labeledButtonHelp != null && labeledButtonHelp.Button != null && labeledButtonHelp.Button.Enabled)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// When key is released then perform click action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyReleased(object sender, KeyEventArgs e)
        {
            if (labeledButtons != null)
            {
                // Uses the same slot order and conditions as KeyPressed, so a key swallowed on
                // KeyDown is the one acted on at KeyUp.
                if (e.KeyCode == PreviousKey && labeledButtonPrevious != null && labeledButtonPrevious.Button != null && labeledButtonPrevious.Button.Enabled)
                {
                    // Focus moves to the button before any click.
                    labeledButtonPrevious.Button.Focus();
                    // Enter only focuses the button and does not call PerformClick here; with the
                    // defaults, Enter focuses Next, while F2 focuses and clicks Previous.
                    if (e.KeyCode != Keys.Enter)
                    {
                        labeledButtonPrevious.Button.PerformClick();
                    }
                    // Handled is set whether or not PerformClick ran, so the key release is not
                    // passed on.
                    e.Handled = true;
                }
                else if (e.KeyCode == NextKey && labeledButtonNext != null && labeledButtonNext.Button != null && labeledButtonNext.Button.Enabled)
                {
                    labeledButtonNext.Button.Focus();
                    if (e.KeyCode != Keys.Enter)
                    {
                        labeledButtonNext.Button.PerformClick();
                    }
                    e.Handled = true;
                }
                else if (e.KeyCode == CancelKey && labeledButtonCancel != null && labeledButtonCancel.Button != null && labeledButtonCancel.Button.Enabled)
                {
                    labeledButtonCancel.Button.Focus();
                    if (e.KeyCode != Keys.Enter)
                    {
                        labeledButtonCancel.Button.PerformClick();
                    }
                    e.Handled = true;
                }
                else if (e.KeyCode == FinishKey && labeledButtonFinish != null && labeledButtonFinish.Button != null && labeledButtonFinish.Button.Enabled)
                {
                    labeledButtonFinish.Button.Focus();
                    if (e.KeyCode != Keys.Enter)
                    {
                        labeledButtonFinish.Button.PerformClick();
                    }
                    e.Handled = true;
                }
                else if (e.KeyCode == HelpKey && labeledButtonHelp != null && labeledButtonHelp.Button != null && labeledButtonHelp.Button.Enabled)
                {
                    labeledButtonHelp.Button.Focus();
                    if (e.KeyCode != Keys.Enter)
                    {
                        labeledButtonHelp.Button.PerformClick();
                    }
                    e.Handled = true;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Smart tag, helper for visual designer for LabelsAboveButtons
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class LabelsAboveButtonsDesigner : ComponentDesigner
    {
        #region [private] {fields}

        /// <summary>
        /// Created lazily by ActionLists and then reused for the designer's lifetime.
        /// </summary>
        private DesignerActionListCollection actionLists;

        #endregion

        #region [public] {properties}

        /// <summary>
        /// Returns smart tag collection
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Builds the list once on first request, so every later call returns the same
                // collection.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new LabelsAboveButtonsList(this.Component));
                }
                return actionLists;
            }
        }

        #endregion

        #region [public] LabelsAboveButtonsList : DesignerActionList // Smart tag actions list

        /// <summary>
        /// Smart tag actions list
        /// </summary>
        internal class LabelsAboveButtonsList : DesignerActionList
        {
            #region [public] {construor}

            public LabelsAboveButtonsList(IComponent component)
                : base(component)
            { }

            #endregion

            #region [public] {methods}

            /// <summary>
            /// Returns smart tag items
            /// </summary>
            /// <returns></returns>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection actionItems = new DesignerActionItemCollection();
                // DesignerActionMethodItem calls the named method on this list, so the strings
                // must stay equal to the private method names; true also offers each item as a
                // designer verb.
                actionItems.Add(new DesignerActionMethodItem(this, "AboutComponent", "About", true));
                actionItems.Add(new DesignerActionMethodItem(this, "AboutAuthor", "Author", true));
                return actionItems;
            }

            #endregion

            #region [private] {methods}

            private void AboutComponent()
            {
                // Invoked through the About smart-tag item and shows a fixed description in a
                // message box.
                MessageBox.Show("LabelsAboveButtons is a Component for DevExpress.XtraWizard Control");
            }

            private void AboutAuthor()
            {
                // Invoked through the Author smart-tag item and shows a fixed credit text in a
                // message box.
                MessageBox.Show("LabelsAboveButtons is written by John Sample");
            }
            #endregion
        }
        #endregion
    }
}
