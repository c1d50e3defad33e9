namespace QualaLin.Visual.Controls
{
    using System;

    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// GoButtonSupport encapsulates common "Go" button support. TextEdit, ComboBoxEdit,
    /// and PopupQueryEdit all support the QualaLin "Go" button. This support class simply
    /// consolidates reused code.
    /// </summary>
    /// <remarks>
    /// This is a static support class to minimize the intrusion on the target control.
    /// The pattern does not require any custom editors, UI Designers, or attributes in 
    /// order to make a control support this optional "Go" button.
    /// </remarks>
    public static class QualaLinGoButtonSupport
    {
        internal const string GO_BUTTON_TAG = "QualaLinInternalGoButton";

        /// <summary>
        /// Turns the Go button on or off for an editor. The flag and the button field are passed by
        /// ref so the owning control's own fields are updated.
        /// </summary>
        public static void SetGoButton(ref bool aIsUseGoButtonField, bool aIsUseGoButton, ref EditorButton aGoButtonField, EditorButtonCollection aButtonCollection)
        {
            aIsUseGoButtonField = aIsUseGoButton;
            // Searches for a button already tagged as the Go button before adding one, so calling
            // this again with true never adds a second button.
            if (aIsUseGoButton)
            {
                // find an existing go-button only when it is explicitly requested. We don't want
                // multiple go-buttons being created.
                foreach (EditorButton buttonSpec in aButtonCollection)
                {
                    // Go buttons are recognised only by their tag text.
                    if (buttonSpec.Tag != null && buttonSpec.Tag.ToString() == GO_BUTTON_TAG)
                    {
                        aGoButtonField = buttonSpec;
                        return;
                    }
                }
                // not found
                aGoButtonField = new EditorButton(ButtonPredefines.Glyph);
                aGoButtonField.Tag = GO_BUTTON_TAG;
                aGoButtonField.Image = Properties.Resources.Ok.ToBitmap();

                // if it can't be found, we create it and add it to the button collection
                aButtonCollection.Add(aGoButtonField);
            }
            else
            {
                // otherwise remove it from the button collection
                if ((aGoButtonField != null) && aButtonCollection.Contains(aGoButtonField))
                {
                    // Removes by index because Contains has just confirmed that this same button
                    // object is in the collection.
                    aButtonCollection.RemoveAt(aGoButtonField.Index);
                }
                // The field is cleared even when the button was not found in the collection.
                aGoButtonField = null;
            }
        }

        /// <summary>
        /// Any pending edit makes the Go button clickable again. Nothing happens if the button is
        /// switched off or was never created.
        /// </summary>
        public static void RespondToEditValueChanging(bool aIsUseGoButtonField, EditorButton aGoButtonField)
        {
            if (aIsUseGoButtonField && aGoButtonField != null)
            {
                aGoButtonField.Enabled = true;
            }
        }


    }
}
