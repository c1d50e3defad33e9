/*
 * Describes one dialog: its title, message, button captions and the commands its view binds to.
 * Construction sets ShowTitle and ShowCloseBtn from whether the title and close text are
 * non-empty, and assigns a generated Uid. OnAccept and OnClose store a callback, build the
 * matching command and then ask MessageBox to display the dialog, so the fluent chain
 * ShowDialog(...).OnAccept(...).OnClose(...) decides when the popup can appear. Either command
 * runs its callback, pops every popup, drops this instance from the shared queue and starts the
 * next one.
 */
using System;
using System.Collections.Generic;
using QualaLin.Model;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace QualaLin.Helpers
{
    public class MessageBoxInstance
    {
        public readonly string Uid;
        private Action acceptAction;
        /// <summary>
        /// Public so MessageBox can hand it to the view together with the instance.
        /// </summary>
        public Action closeAction;

        /// <summary>
        /// Set by MessageBox when the popup is pushed; while any queued instance has it, no other
        /// dialog is shown.
        /// </summary>
        public bool Showing { get; set; }
        public Command AcceptCommand { get; set; }
        public Command CloseCommand { get; set; }
        public string Title { get; internal set; }
        public string Message { get; set; }
        public bool ShowTitle { get; set; }
        public bool ShowCloseBtn { get; set; }
        public string AcceptText { get; set; } = "Ok";
        public string CloseText { get; set; } = "Close";

        public MessageBoxInstance(string title, string message)
        {
            ShowTitle = !string.IsNullOrEmpty(title);
            Uid = Helpers.GenerateUID();
            Title = title;
            Message = message;
        }

        /// <summary>
        /// The passed captions replace the defaults, even when empty; a null or empty closeText
        /// hides the close button, so the dialog then needs only an accept command to be shown.
        /// </summary>
        public MessageBoxInstance(string title, string message, string acceptText, string closeText) : this(title, message)
        {
            ShowCloseBtn = !string.IsNullOrEmpty(closeText);
            AcceptText = acceptText;
            CloseText = closeText;
        }

        /// <summary>
        /// Calling this with no action still creates the command, which the dialog needs before it
        /// can be shown.
        /// </summary>
        public MessageBoxInstance OnAccept(Action action = null)
        {
            acceptAction = action;
            AcceptCommand = new Command(async () =>
            {
                if (acceptAction is not null) { acceptAction(); }
                // PopAllAsync closes every popup on the stack, not only this dialog.
                await PopupNavigation.Instance.PopAllAsync(true);
                MessageBox.Instances.Remove(this);
                MessageBox.RunNextInstance();
            });
            MessageBox.RunNextInstance(this);
            return this;
        }

        /// <summary>
        /// When the close button is shown, this must also be called before the dialog can appear.
        /// </summary>
        public MessageBoxInstance OnClose(Action action = null)
        {
            closeAction = action;
            CloseCommand = new Command(async () =>
            {
                if (closeAction is not null) { closeAction(); }
                await PopupNavigation.Instance.PopAllAsync(true);
                MessageBox.Instances.Remove(this);
                MessageBox.RunNextInstance();
            });
            MessageBox.RunNextInstance(this);

            return this;
        }
    }
}
