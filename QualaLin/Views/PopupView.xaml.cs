/*
 * Popup page where the user picks between soonest delivery and delivery at a chosen date and time.
 * Two commands switch the checkbox glyphs, colors, label opacity and the IsSelectedDeliveryAsSoon
 * flag. The date and time pickers are two-way bound to MyDateProperty and MyTimeSpanProperty. When
 * the popup closes, the choice is written to the shopping cart from AppStorage, and the caller's
 * label gets a summary.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Plugin.LocalNotification;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupView : PopupPage
    {
        public Command DeliveryCommand { get; set; }
        public Command DeliveryCommand2 { get; set; }
        public DateTime PropertyMinimumDate { get; set; }
        public DateTime PropertyMaximumDate { get; set; }

        private TimeSpan _timeSpan;
        /// <summary>
        /// The setter rebuilds the label text from the stored date plus this time, so a picker
        /// change updates the label right away.
        /// </summary>
        public TimeSpan MyTimeSpanProperty { get => _timeSpan;
            set
            {
                _timeSpan = value;
                // The constructor sets this property before InitializeComponent, while the label
                // is still null, so the guard skips the text update then.
                if (LabelDeliveryToDateTime != null)
                {

                    // Seconds are dropped. A time of 14:37:52 in March gives Months[2], so the
                    // label ends in "мар к 14:37".
                    DateTime t = new DateTime(MyDateProperty.Year, MyDateProperty.Month, MyDateProperty.Day, _timeSpan.Hours, _timeSpan.Minutes, 0);
                    LabelDeliveryToDateTime.Text = $"Доставить {t.Day} {Months[t.Month - 1]} к {t.ToString("HH:mm")} ";
                }
            }
               
        
        }
        private DateTime _date;
        public DateTime MyDateProperty { get => _date;
            set
            {
                _date = value;
            }
        
        }
        private string displayDeliveryDate;
        public string DisplayDeliveryDate { get => displayDeliveryDate;
            set
            {
                displayDeliveryDate = value;
            }
        }
        public Label DeliveryButton { get; set; }

        /// <summary>
        /// Indexed by month minus one, so January (month 1) reads element 0.
        /// </summary>
        public List<string> Months = new List<string>() { "янв", "фев", "мар", "апр", "май",
                "июн", "июл", "авг", "сен", "окт", "ноя", "дек" };

        public bool IsSelectedDeliveryAsSoon { get; set; } = true;

        /// <summary>
        /// HTML-encoded glyph codes, turned into characters with WebUtility.HtmlDecode before
        /// display.
        /// </summary>
        string active = "&#xe809;";
        string deActive = "&#xe80A;";

        public PopupView(Label deliveryButton)
        {
            DeliveryButton = deliveryButton;

            // Selects timed delivery: the soonest checkbox is dimmed, the timed one is
            // highlighted, and the label is filled from the current date and time.
            DeliveryCommand = new Command(() =>
            {
                LabelDeliveryToDateTime.Opacity = 1;
                // Focusing the date picker opens it, so choosing a date follows straight from the
                // tap.
                DatePickerComponent.Focus();
                CheckBoxLabelDeliverSoon.Text = WebUtility.HtmlDecode(deActive);
                CheckBoxLabelDeliverSoon.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                LabelDeliverySoon.Opacity = 0.5;

                CheckBoxLabelDeliveryAtTime.Text = WebUtility.HtmlDecode(active);
                CheckBoxLabelDeliveryAtTime.TextColor = (Color)Application.Current.Resources["AppActiveColor"];

                LabelDeliveryToDateTime.Opacity = 1;
                IsSelectedDeliveryAsSoon = false;

                DateTime t = new DateTime(MyDateProperty.Year, MyDateProperty.Month, MyDateProperty.Day, _timeSpan.Hours, _timeSpan.Minutes, 0);
                LabelDeliveryToDateTime.Text = $"Доставить {t.Day} {Months[t.Month - 1]} к {t.ToString("HH:mm")}";
            });

            // The picker bounds span from now to seven days ahead.
            this.PropertyMinimumDate = DateTime.Now;
            this.PropertyMaximumDate = DateTime.Now.AddDays(7);
            this.MyDateProperty = DateTime.Now;
            this.MyTimeSpanProperty = DateTime.Now.TimeOfDay;

            // Reverts to soonest delivery, undoing the glyph, color and opacity changes made by
            // DeliveryCommand.
            DeliveryCommand2 = new Command(() =>
            {
                CheckBoxLabelDeliveryAtTime.Text = WebUtility.HtmlDecode(deActive);
                CheckBoxLabelDeliveryAtTime.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                LabelDeliveryToDateTime.Opacity = 0.5;

                CheckBoxLabelDeliverSoon.Text = WebUtility.HtmlDecode(active);
                CheckBoxLabelDeliverSoon.TextColor = (Color)Application.Current.Resources["AppActiveColor"];
                LabelDeliverySoon.Opacity = 1;

                IsSelectedDeliveryAsSoon = true;
            });

            // Named controls exist only after this call, so every binding set up on them must come
            // after it.
            InitializeComponent();
            BindingContext = this;

            DisplayDeliveryDate = "Доставить к";
            LabelDeliveryToDateTime.BindingContext = this;
            LabelDeliveryToDateTime.SetBinding(Label.TextProperty, "DisplayDeliveryDate", BindingMode.TwoWay);

            TimePickerComponent.BindingContext = this;
            TimePickerComponent.SetBinding(TimePicker.TimeProperty, "MyTimeSpanProperty", BindingMode.TwoWay);

            DatePickerComponent.BindingContext = this;
            DatePickerComponent.SetBinding(DatePicker.DateProperty, "MyDateProperty", BindingMode.TwoWay);

           
        }

        /// <summary>
        /// Moves focus to the time picker after a date is chosen, or after the date picker closes,
        /// so the time is asked for next.
        /// </summary>
        private void DatePickerComponent_DateSelected(object sender, DateChangedEventArgs e)
        {
            TimePickerComponent.Focus();
        }

        private void DatePickerComponent_Unfocused(object sender, FocusEventArgs e)
        {
            TimePickerComponent.Focus();
        }

        protected override void OnDisappearing()
        {
            var shopViewModel = AppStorage.GetShoppingCart(Application.Current);
            // For timed delivery, the cart date joins the picked day with the hour and minute from
            // the time picker. For soonest delivery, the cart date is cleared to null and the
            // button shows the soonest text.
            if (!IsSelectedDeliveryAsSoon)
            {
                shopViewModel.DeliveryDate = new DateTime(MyDateProperty.Year,
                       MyDateProperty.Month, MyDateProperty.Day, _timeSpan.Hours, _timeSpan.Minutes, 0);

                DeliveryButton.Text = $"{shopViewModel.DeliveryDate.Value.Day} " +
                    $"{Months[shopViewModel.DeliveryDate.Value.Month - 1]} " +
                    $"к {shopViewModel.DeliveryDate.Value.ToString("HH:mm")}";
            }
            else
            {
                shopViewModel.DeliveryDate = null;
                DeliveryButton.Text = WebUtility.HtmlDecode("Ближайшее     &#xe80C;");
            }

            base.OnDisappearing();

        }
    }
}
