/*
 * Queues dialog descriptions in a shared static list and shows them one at a time as popups.
 * ShowDialog enqueues an instance, but it only reaches the screen once its commands exist, which
 * MessageBoxInstance.OnAccept and OnClose create before calling RunNextInstance again. Each
 * command removes its instance and calls RunNextInstance so that the next queued dialog appears.
 */
using QualaLin.Model;
using QualaLin.Views;
using QualaLin.Views.Shared;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Helpers
{
    public static class MessageBox
    {
        public static List<MessageBoxInstance> Instances { get; set; }
            = new List<MessageBoxInstance>();

        /// <summary>
        /// With no argument the first queued instance is chosen; nothing is shown while any
        /// instance is marked Showing, which keeps popups from stacking.
        /// </summary>
        public static void RunNextInstance(MessageBoxInstance instance = null)
        {
            if (instance is null) instance = Instances.FirstOrDefault();

            if (instance is not null)
            {
                if (!Instances.Any(x => x.Showing == true))
                {
                    ShowPopup(instance);
                }
            }
        }

        /// <summary>
        /// Only the first queued dialog is offered for display here; later ones wait until the
        /// running one closes.
        /// </summary>
        public static MessageBoxInstance ShowDialog(string title, string message, string acceptText, string closeText = "")
        {
            var result = new MessageBoxInstance(title, message, acceptText, closeText);
            Instances.Add(result);
            if (Instances.Count == 1)
                RunNextInstance(result);

            return result;
        }

        /// <summary>
        /// Skips display unless an accept command exists, a close command exists when the close
        /// button is shown, and the message is non-empty; Showing is set before the push so
        /// RunNextInstance will not start another dialog meanwhile.
        /// </summary>
        private static async void ShowPopup(MessageBoxInstance instance)
        {
            if (instance.AcceptCommand is not null)
                if ((instance.ShowCloseBtn && instance.CloseCommand is not null) || !instance.ShowCloseBtn)
                    if (!string.IsNullOrEmpty(instance.Message))
                    {
                        instance.Showing = true;
                        await PopupNavigation.Instance.PushAsync(new MessageBoxView(instance, instance.closeAction));
                    }
        }
    }
}
