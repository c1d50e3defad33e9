/*
 * Popup that shows one message box bound to its options; when it disappears, it runs the caller's
 * close action, removes its options from MessageBox.Instances, then asks MessageBox to show the
 * next one.
 */
using Rg.Plugins.Popup.Pages;
using System;
using QualaLin.Helpers;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageBoxView : PopupPage
    {
        public MessageBoxInstance MessageBoxOptions { get; }

        public Action OnCloseAction { get; set; }
        public MessageBoxView(MessageBoxInstance messageBoxOptions, Action closeAction)
        {
            OnCloseAction = closeAction;
            MessageBoxOptions = messageBoxOptions;
            InitializeComponent();
            // XAML bindings resolve against the options object, so its properties supply the
            // displayed content.
            BindingContext = MessageBoxOptions;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (OnCloseAction != null)
                OnCloseAction();
            MessageBox.Instances.Remove(MessageBoxOptions);

            MessageBox.RunNextInstance();
        }
    }
}
