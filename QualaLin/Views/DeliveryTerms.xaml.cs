/*
 * Code-behind for a page that loads delivery terms from the API server into an observable list and
 * binds the page to itself so its XAML can show them.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DeliveryTerms : ContentPage
	{
		public ObservableCollection<DbEntities.TextValue> Terms { get; set; }

		public DeliveryTerms()
		{
			Terms = new ObservableCollection<DbEntities.TextValue>();

			// The load is queued on the main thread. Each item added to Terms later reaches the
			// bound view through the collection's change notifications.
			Device.BeginInvokeOnMainThread(async () =>
			{
				var svc = new Model.ApiServerModel();

				var items = await svc.GetDeliveryTerms();

				foreach(var item in items)
				{
					Terms.Add(item);
				}
			});

			InitializeComponent();

			// Bindings in the XAML resolve against this page, including Terms.
			BindingContext = this;
		}
	}
}
