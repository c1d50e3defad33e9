/*
 * A skinned DevExpress button with a Kind property. Choosing Kind makes ConfigureButtonKind fill
 * in a predefined caption, image, tooltip, size and content alignment. Only the Custom kind lets
 * Text, ToolTipText, CustomImage, ButtonSize and most ContentAlignment values take effect. The
 * _buttonStyle field is the shared state that every setter checks, and the Kind setter stores it
 * before reconfiguring. As a result, values assigned before Kind is switched to Custom are dropped
 * or reset. A companion designer passes a list of property names to
 * QualaLinSupport.FilterProperties for the property grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.Visual.Controls.Properties;
using QualaLin.NonVisual.Support;
using DevExpress.Utils.Design;
using DevExpress.Utils;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// Designer support comes from QualaLinButtonDesigner, declared at the end of this file, and
    /// ToolboxItem(true) makes the control available in the Visual Studio toolbox.
    /// </summary>
    [Designer(typeof(QualaLinButtonDesigner))]
    [ToolboxItem(true)]
    public class QualaLinButton : DevExpress.XtraEditors.SimpleButton
    {
        /// <summary>
        /// The current Kind. Text, ToolTipText, CustomImage, ButtonSize and ContentAlignment all
        /// read it to decide whether to accept a value.
        /// </summary>
        private QualaLinButtonStyle     _buttonStyle;
        
        /// <summary>
        /// Holds QualaLinButtonSize.Default whenever Kind is not Custom, because
        /// ConfigureButtonSize forces it.
        /// </summary>
        private QualaLinButtonSize      _buttonSize;

        /// <summary>
        /// Shared by all buttons. It is used as both MinimumSize and MaximumSize to pin the size,
        /// and as the reset target in ResetToDefaultButtonSize.
        /// </summary>
        private static Size         _defaultSize = new Size(80, 24);

        /// <summary>
        /// An empty Size given to MinimumSize and MaximumSize, which WinForms reads as no limit, so
        /// a custom-sized button can be resized freely.
        /// </summary>
        private static Size         _noSize = new Size(0, 0);

        /// <summary>
        /// The image used for the Custom kind. AssignCustomImage replaces null with the Ok resource
        /// bitmap, so once it has run this field is never null.
        /// </summary>
        private Image               _customImage;

        /// <summary>
        /// Starts as Default. SetContentAlignment forces it back to Default for every kind except
        /// Custom and Back.
        /// </summary>
        private QualaLinButtonContentAlignment _contentAlignment = QualaLinButtonContentAlignment.Default;

        public QualaLinButton()
        {
            // The skin is applied to LookAndFeel first, before the colours and font below are set
            // on the control.
            QualaLinSupport.ApplyQualaLinSkinnedLookAndFeel(this.LookAndFeel);
            // Assigned through the property so that ConfigureButtonSize runs and pins MinimumSize
            // and MaximumSize to 80x24.
            ButtonSize = QualaLinButtonSize.Default;
            BackColor = Color.Transparent;
            Font      = AppController.Appearance.Fonts.Regular;
            ForeColor = AppController.Appearance.Colors.ControlText;
            Margin    = new Padding(3);
            Anchor    = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            DialogResult = DialogResult.None;
            // These two alignments match the Default case of SetContentAlignment, so a new button
            // lays out the same way as one whose ContentAlignment is Default.
            ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        /// <summary>
        /// The base call runs first. Then the foreground colour is switched between the enabled and
        /// disabled text colours from AppController.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Appearance.ForeColor = Enabled ? AppController.Appearance.Colors.ControlText : AppController.Appearance.Colors.ControlTextDisabled;
        }

        /// <summary>
        /// Sets only Size. It leaves MinimumSize and MaximumSize unchanged, so any pinned limits
        /// still apply.
        /// </summary>
        internal void ResetToDefaultButtonSize()
        {
            Size = _defaultSize;
        }

        #region Custom Properties

        /// <summary>
        /// Setting Kind reconfigures text, image, tooltip, size and alignment at once.
        /// RefreshProperties.All makes the property grid reread every property after the change.
        /// </summary>
        [DefaultValue(QualaLinButtonStyle.Custom),
        RefreshProperties(RefreshProperties.All),
        Category("QualaLin"), 
        Description("Controls the type of button.")]
        public QualaLinButtonStyle Kind
        {
            get { return _buttonStyle; }
            // The field must be stored before ConfigureButtonKind runs, because that method's
            // ButtonSize and SetContentAlignment calls read the new Kind to decide what to accept.
            set { _buttonStyle = value; ConfigureButtonKind(value); }
        }

        /// <summary>
        /// For every kind except Custom, a value written here is replaced by
        /// QualaLinButtonSize.Default.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("QualaLin")]
        [Description("Controls the button size when Button Kind is Custom.")]
        [DefaultValue(QualaLinButtonSize.Default)]
        public QualaLinButtonSize ButtonSize
        {
            get { return _buttonSize; }
            // No backing field is set here. ConfigureButtonSize decides what is stored.
            set { ConfigureButtonSize(value); }
        }

        /// <summary>
        /// The override only attaches a DefaultValue matching the constructor's Top|Right anchor,
        /// so the designer does not serialize that value.
        /// </summary>
        [DefaultValue(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right),
        Category("QualaLin")]
        public override AnchorStyles Anchor
        {
            get
            {
                return base.Anchor;
            }
            set
            {
                base.Anchor = value;
            }
        }

        /// <summary>
        /// Reads go straight to the base. Writes are kept only for the Custom kind, because the
        /// predefined kinds set base.Text themselves.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            { 
                // For a non-Custom kind the assignment is silently ignored. For Custom, "Save"
                // becomes " Save", while " Save" and null are stored unchanged, so the text always
                // carries one leading space.
                if (_buttonStyle == QualaLinButtonStyle.Custom)
                    base.Text = ((value == null) || value.StartsWith(" ")) ? value : " " + value; 
            }
        }

        /// <summary>
        /// Wraps the base ToolTip. Writes only take effect for the Custom kind, so predefined kinds
        /// keep their fixed tooltip.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public string ToolTipText
        {
            get { return base.ToolTip; }
            set { if (_buttonStyle == QualaLinButtonStyle.Custom) base.ToolTip = value; }
        }

        /// <summary>
        /// Writes go through SetContentAlignment, which may replace the requested value with
        /// Default.
        /// </summary>
        [DefaultValue(QualaLinButtonContentAlignment.Default),
        Category("QualaLin"),
        RefreshProperties(RefreshProperties.All)]
        public QualaLinButtonContentAlignment ContentAlignment
        {
            get { return _contentAlignment; }
            set { SetContentAlignment(value); }
        }

        /// <summary>
        /// Stores the effective alignment and maps it to the base ImageAlignment and the text
        /// horizontal alignment. Enum values other than the three listed here update only the
        /// field.
        /// </summary>
        private void SetContentAlignment(QualaLinButtonContentAlignment aContentAlignment)
        {
            // Only Custom and Back keep the requested value. For example, asking for
            // ImageCenterNoText on an Ok button stores Default and puts the image Far and the text
            // Near.
            _contentAlignment = _buttonStyle == QualaLinButtonStyle.Custom || _buttonStyle == QualaLinButtonStyle.Back ? aContentAlignment : QualaLinButtonContentAlignment.Default;
            switch (_contentAlignment)
            {
                case QualaLinButtonContentAlignment.Default :
                    base.ImageAlignment = HorzAlignment.Far;
                    this.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case QualaLinButtonContentAlignment.ImageNearTextFar :
                    base.ImageAlignment = HorzAlignment.Near;
                    this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
                case QualaLinButtonContentAlignment.ImageCenterNoText :
                    base.ImageAlignment = HorzAlignment.Center;
                    this.Appearance.TextOptions.HAlignment = HorzAlignment.Default;
                    break;
            }
        }
        
        /// <summary>
        /// The stored image is shown only while Kind is Custom. It is also reapplied when Kind is
        /// switched to Custom later.
        /// </summary>
        [Description("Specifies a custom image when the button kind has been set to Custom."),
        Category("QualaLin"),
        RefreshProperties(RefreshProperties.All)]
        public Image CustomImage
        {
            get { return _customImage; }
            set { AssignCustomImage(value); }
        }

        /// <summary>
        /// Normalises a null image to the Ok resource bitmap and pushes it to the base Image only
        /// for the Custom kind.
        /// </summary>
        private void AssignCustomImage(Image aCustomImage)
        {
            // Each null assignment creates a new bitmap from the Ok icon resource.
            _customImage = aCustomImage != null ? aCustomImage : Resources.Ok.ToBitmap();
            if (_buttonStyle == QualaLinButtonStyle.Custom)
                base.Image = _customImage;
        }

        /// <summary>
        /// Designer serialization routine
        /// </summary>
        private bool ShouldSerializeToolTipText()
        {
            // The designer finds ShouldSerialize methods by name through reflection. Text is
            // written to designer code only for Custom buttons, because the other kinds regenerate
            // their text from Kind.
            return Kind == QualaLinButtonStyle.Custom;
        }

        /// <summary>
        /// Designer serialization routine
        /// </summary>
        private bool ShouldSerializeText()
        {
            return Kind == QualaLinButtonStyle.Custom;
        }

        /// <summary>
        /// Designer serialization routine
        /// </summary>
        private bool ShouldSerializeCustomImage()
        {
            // Because AssignCustomImage never leaves the field null once it has run, this returns
            // true after any assignment or any switch to Custom.
            return _customImage != null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stores the effective size, then pins or frees the control's size limits.
        /// </summary>
        private void ConfigureButtonSize(QualaLinButtonSize aButtonSize)
        {
            // For example, ButtonSize set to a non-default value on a Next button still stores
            // Default. Only the Custom kind keeps the requested value.
            _buttonSize = Kind == QualaLinButtonStyle.Custom ? aButtonSize : QualaLinButtonSize.Default;
            // Default pins both limits to 80x24, so the button cannot be resized. Any other value
            // sets both limits to 0x0, which removes them.
            MaximumSize = MinimumSize = ButtonSize == QualaLinButtonSize.Default ? _defaultSize : _noSize;
        }

        /// <summary>
        /// Every predefined kind writes base.Text directly, because the Text override would discard
        /// the value for non-Custom kinds. It also goes through ButtonSize, which is forced to
        /// Default, and resets the alignment.
        /// </summary>
        private void ConfigureButtonKind(QualaLinButtonStyle aButtonStyle)
        {
            switch (aButtonStyle)
            {
                case QualaLinButtonStyle.Ok :
                    base.Text = " OK";
                    Image = Resources.Ok.ToBitmap();
                    ToolTip = "Save changes and close form.";
                    // Since Kind is already non-Custom here, this call pins the size to 80x24
                    // whatever value was passed.
                    ButtonSize = QualaLinButtonSize.Default;
                    SetContentAlignment(QualaLinButtonContentAlignment.Default);
                    break;
                case QualaLinButtonStyle.Cancel :
                    base.Text = " Cancel";
                    Image = Resources.Cancel.ToBitmap();
                    ToolTip = "Cancel changes and close form.";
                    ButtonSize = QualaLinButtonSize.Default;
                    SetContentAlignment(QualaLinButtonContentAlignment.Default);
                    break;
                case QualaLinButtonStyle.Close:
                    base.Text = " Close";
                    Image = Resources.Cancel.ToBitmap();
                    ToolTip = "Close form.";
                    ButtonSize = QualaLinButtonSize.Default;
                    SetContentAlignment(QualaLinButtonContentAlignment.Default);
                    break;
                case QualaLinButtonStyle.Next :
                    base.Text = " Next";
                    Image = Resources.Next.ToBitmap();
                    ToolTip = "Go forward.";
                    ButtonSize = QualaLinButtonSize.Default;
                    SetContentAlignment(QualaLinButtonContentAlignment.Default);
                    break;
                case QualaLinButtonStyle.Back :
                    base.Text = " Back";
                    Image = Resources.Prior.ToBitmap();
                    ToolTip = "Go back.";
                    ButtonSize = QualaLinButtonSize.Default;
                    // Back is the only predefined kind that accepts a non-default alignment, so
                    // this places the image Near and the text Far.
                    SetContentAlignment(QualaLinButtonContentAlignment.ImageNearTextFar);
                    break;
                case QualaLinButtonStyle.Custom :
                    // Goes through base.Text and bypasses the override, so the placeholder is
                    // stored exactly as written, without a leading space.
                    base.Text = "<Custom>";
                    ToolTip = string.Empty;
                    // Re-applies the stored custom image, or the Ok bitmap if none was set, and
                    // re-applies the stored alignment, since only Custom displays them. ButtonSize
                    // is not touched, so the size last forced to Default stays in place.
                    AssignCustomImage(_customImage);
                    SetContentAlignment(_contentAlignment);
                    break; 
            }
        }

        #endregion
    }

    /// <summary>
    /// Extends the DevExpress base control designer and overrides PostFilterProperties for the
    /// button's property grid.
    /// </summary>
    public class QualaLinButtonDesigner : BaseControlDesigner
    {
        /// <summary>
        /// Property names passed to QualaLinSupport.FilterProperties for the button's property
        /// grid. They are matched against the property dictionary's keys.
        /// </summary>
        private string[] _hiddenProperties = new string[] {"AccessibleDescription",
                                                            "AccessibleName",
                                                            "AccessibleRole",
                                                            "Appearance",
                                                            "AllowDrop",
                                                            "BackgroundImage",
                                                            "BackgroundImageLayout",
                                                            "ButtonStyle",
                                                            "ContextMenuStrip",
                                                            "Cursor",
                                                            "Font",
                                                            "ForeColor",
                                                            "ImeMode",
                                                            "Image",
                                                            "ImageAlignment",
                                                            "ImageIndex",
                                                            "ImageList",
                                                            "LookAndFeel",
                                                            "Margin",
                                                            "MaximumSize",
                                                            "MinimumSize",
                                                            "Padding",
                                                            "RightToLeft",             
                                                            "StyleController",
                                                            "ToolTipController",
                                                            "ToolTip",
                                                            "UseWaitCursor"};

        protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
        {
            // The dictionary is filtered by QualaLinSupport first, and the result is then handed
            // to the base PostFilterProperties.
            base.PostFilterProperties(QualaLinSupport.FilterProperties(aProperties, _hiddenProperties));
        }
    }
}
