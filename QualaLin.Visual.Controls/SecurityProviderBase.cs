/*
 * An extender provider that gives controls a RequiredSecurityAttribute property in the designer.
 * It stores each control's level in a Hashtable and enables or disables the control by comparing
 * the current user's level with it. SetRequiredSecurityAttribute stores the level and, outside
 * design mode, applies it at once. RefreshControlsState reapplies every stored level. Each
 * application raises RefreshingControlState for that control. GetRequiredSecurityAttribute returns
 * the stored level or, for a control never set, the virtual default. Subclasses override the
 * default level, the enabling logic and CanExtend.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// Summary description for SecurityProviderBase.
    /// </summary>
    /// 
    [
    ToolboxItem(false),
    Category("QualaLin"),
    ProvideProperty("RequiredSecurityAttribute", typeof(Component)),
    DesignTimeVisible(false)
    ]
    public class SecurityProviderBase : System.ComponentModel.Component, IExtenderProvider
    {
        #region Attributes.
        /// <summary>
        /// Keys are the extended objects and values are boxed SecurityAttributeEnum. The table is
        /// created in InitializeComponent, so every constructor must call it before the table is
        /// used.
        /// </summary>
        private Hashtable _extendedControls = null;
        private Container components = null;
        /// <summary>
        /// Backing delegate for the custom event accessors below.
        /// </summary>
        private event RefreshingControlStateEventHandler _refreshingControlState;
        #endregion Attributes.

        #region Constructors.
        /// <summary>
        ///Initializes the provider.
        /// </summary>
        public SecurityProviderBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the container dispose this provider along with its
        /// other components.
        /// </summary>
        public SecurityProviderBase(IContainer aContainer) 
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            aContainer.Add(this);
            InitializeComponent();
        }
        #endregion Constructors.

        #region Properties.
        /// <summary>
        /// Gets the required security attribute for the specified Control.
        /// </summary>
        [
        Category("QualaLin")
        ]
        public SecurityAttributeEnum GetRequiredSecurityAttribute(object aControl)
        {
            //If the control is already is _extendedControls, the return its tag.
            if (_extendedControls[aControl] != null)
                return (SecurityAttributeEnum)_extendedControls[aControl];
            else
                return DoGetRequiredSecurityAttribute(aControl);
        }
        
        /// <summary>
        /// Sets the required security attribute for the specified Control.
        /// </summary>
        [
        Category("QualaLin")
        ]
        public void SetRequiredSecurityAttribute(object aControl, SecurityAttributeEnum aRequiredSecurityAttribute)
        {
            //If the control is already in _extendedControls, then just update its tag, otherwise add it.
            if (_extendedControls.Contains(aControl))
                _extendedControls[aControl] = aRequiredSecurityAttribute;
            else 
                _extendedControls.Add(aControl, aRequiredSecurityAttribute);
            
            // In design mode the level is only stored for serialization. At runtime it is applied
            // immediately and may disable the control.
            if (!this.DesignMode) RefreshControlState(aControl, aRequiredSecurityAttribute);
        }
        #endregion Properties.

        #region Events.
        /// <summary>
        /// Raised per control after its enabled state is set, so handlers see the result and can
        /// adjust it further.
        /// </summary>
        [
        Category("QualaLin"),
        Description("Fired for each managed Control when RefreshControlsState() is called.")
        ]
        public event RefreshingControlStateEventHandler RefreshingControlState
        {
            add
            {
                _refreshingControlState += value;
            }
            remove
            {
                _refreshingControlState -= value;
            }
        }
        #endregion Events.

        #region Methods.
        public void RefreshControlsState()
        {
            // Hashtable order is unspecified. A handler that calls SetRequiredSecurityAttribute
            // during this loop changes the table and breaks the enumeration.
            foreach (DictionaryEntry lControlAttribute in _extendedControls) 
                RefreshControlState(lControlAttribute.Key, (SecurityAttributeEnum)lControlAttribute.Value);
        }

        private void RefreshControlState(object aControl, SecurityAttributeEnum aRequiredSecurityAttribute) 
        {
            // DoNotUseSecurity leaves the control untouched and raises no event.
            if (aRequiredSecurityAttribute != SecurityAttributeEnum.DoNotUseSecurity)
            {
                DoSetControlEnabledState(aControl, aRequiredSecurityAttribute);
                // The delegate is null when nobody has subscribed.
                if (_refreshingControlState != null)
                    _refreshingControlState(aControl, aRequiredSecurityAttribute);
            }
        }
        #endregion Methods.

        #region Virtual Methods.
        protected virtual SecurityAttributeEnum DoGetRequiredSecurityAttribute(object aControl)
        {
            // Level used for any control that has no stored level.
            return SecurityAttributeEnum.SystemAdministrator;
        }

        protected virtual void DoSetControlEnabledState(object aControl, SecurityAttributeEnum aRequiredSecurityAttribute)
        {
            // Enabled when the user's level, cast to int, is at least the required level.
            if (aControl is Control)
                (aControl as Control).Enabled = (int)AppController.Security.UserSecurityAttribute >= (int)aRequiredSecurityAttribute;
            else if (aControl is LinkLabel)
                (aControl as LinkLabel).Enabled = (int)AppController.Security.UserSecurityAttribute >= (int)aRequiredSecurityAttribute;
            else throw new ApplicationException("Control is of an unsupported type.");
        }
        #endregion Virtual Methods.

        #region Override Methods.
        public virtual bool CanExtend(object aExtendee)
        {
            // LinkLabel is a Label, so it is accepted before Labels are rejected below.
            if (aExtendee is LinkLabel)
                return true;
            else if (aExtendee is Control)    
            {
                // ScrollableControl covers containers such as Panel, Form and UserControl, which
                // are left unmanaged.
                if (aExtendee is ScrollableControl || aExtendee is Label)
                    return false;
                else
                    return true;
            }
            else return false;
        }
        #endregion Override Methods

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._extendedControls = new Hashtable();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed; the extended controls are not owned here.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
