/*
 * Hosts a browser control that fills the plugin and drives it through three host events. Loading
 * works out the home page URL and the fixed-URL flag, then initializes the browser with them.
 * Shown navigates to that home page, so it depends on Loading having run first. Refreshing repeats
 * all three steps in order: read the settings, initialize, navigate. The URL starts from the
 * DefaultWebPageUri app setting. The flag starts as true and can be overridden by the plugin
 * parameters or, when there are none, by the plugin item's Tag.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.Utils;
using DevExpress.XtraBars;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;


namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// Plugin control hosting a web browser.
    /// </summary>
    public class PucWebBrowser: PluggableUserControlBase
    {
        #region Private Data Members

        /// <summary>
        /// ProcessPluginParameters never resets this flag, so an override from an earlier load
        /// stays in effect on refresh unless a new one replaces it.
        /// </summary>
        bool _isFixedUrl = true;
        object[] _parameters = default(object[]);
        String _homePageUrl;
        private QualaLinWebBrowser qualaLinWebBrowser;
        private System.ComponentModel.IContainer components = null;


        #endregion

        #region C'Tor and Dispose

        public PucWebBrowser()
        {
            InitializeComponent();
        }

        private void PucWebBrowser_Loading(object sender, CancelEventArgs e)
        {
            ProcessPluginParameters();
            qualaLinWebBrowser.Initialize(this.AppHost, _homePageUrl, _isFixedUrl);
        }

        private void ProcessPluginParameters()
        {
            // The URL is reset on every call, so a refresh with no string parameter falls back to
            // the app setting.
            this._homePageUrl = AppController.AppSettings.DefaultWebPageUri;

            #region Handle Plugin Parameters
            // A non-null Parameters value that is not an object[] throws InvalidCastException
            // here.
            _parameters = (object[])this.Parameters;
            if ((_parameters != default(object[])) && (_parameters.Length > 0))
            {
                // The 'as' test lets only string elements through, and the next check also skips
                // empty ones; for example, [123, false] keeps the default URL but sets the flag to
                // false.
                if (_parameters[0] as String != default(String))
                {
                    if (!String.IsNullOrEmpty((String)_parameters[0]))
                        this._homePageUrl = (String)_parameters[0];
                }

                // A boxed bool unboxes to a non-null Boolean?, while any other type yields null
                // and is ignored.
                if (_parameters.Length > 1)
                    if (_parameters[1] as Boolean? != default(Boolean?))
                        this._isFixedUrl = (bool)_parameters[1];
            }
            else
            {
                // Check if GUI parameters were specified
                if (!String.IsNullOrEmpty(this.PluginItem.Tag))
                {
                    bool isFixedUrl;
                    // The Tag is read only when no parameters exist; "False" clears the flag,
                    // while text such as "yes" fails to parse and keeps the current value.
                    if (Boolean.TryParse(this.PluginItem.Tag, out isFixedUrl))
                        this._isFixedUrl = isFixedUrl;
                }
            }
            #endregion
        }

        #endregion

        private void PucWebBrowser_Shown(object aSender)
        {
            qualaLinWebBrowser.NavigateToHomePage();
        }

        private void PucWebBrowser_Refreshing(object aSender)
        {
            // The settings are read again before reinitializing, so changed parameters take effect
            // before navigation.
            this.ProcessPluginParameters();
            this.qualaLinWebBrowser.Initialize(this.AppHost, this._homePageUrl, this._isFixedUrl);
            this.qualaLinWebBrowser.NavigateToHomePage();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.qualaLinWebBrowser = new QualaLin.Visual.Controls.QualaLinWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinWebBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // qualaLinWebBrowser
            // 
            this.qualaLinWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.qualaLinWebBrowser.Name = "qualaLinWebBrowser";
            this.qualaLinWebBrowser.Size = new System.Drawing.Size(596, 361);
            this.qualaLinWebBrowser.TabIndex = 0;
            // 
            // PucWebBrowser
            // 
            this.Controls.Add(this.qualaLinWebBrowser);
            this.Name = "PucWebBrowser";
            this.Size = new System.Drawing.Size(596, 361);
            this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucWebBrowser_Shown);
            this.Refreshing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucWebBrowser_Refreshing);
            this.Loading += new System.ComponentModel.CancelEventHandler(this.PucWebBrowser_Loading);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinWebBrowser)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
