/*
 * Designer that runs the property dictionary through QualaLinSupport.FilterGeneralProperties and
 * hands the returned dictionary to the base post-filter step.
 */
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Collections;

namespace QualaLin.Visual.Controls {
    public class PluggableUserControlBaseDesigner : ControlDesigner {
        protected override void PostFilterProperties(IDictionary aProperties) {
            base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
        }
    }
}
