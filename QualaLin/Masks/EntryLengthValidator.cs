/*
 * Attaches to an Entry and reacts to each text change. Text longer than MaxLength loses its last
 * character, and when MinLength is positive the text turns red below that length and black
 * otherwise.
 */
using Xamarin.Forms;

namespace QualaLin.Masks
{
    public class EntryLengthValidator : Behavior<Entry>
    {
        public int MaxLength { get; set; }
        public int MinLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            // Text may be null here; it is treated as empty.
            if (entry.Text?.Length > MaxLength)
            {
                // Only one character is removed per change; setting Text raises TextChanged again,
                // so longer pasted text is trimmed one character at a time, and with MaxLength
                // left at 0 every character is removed.
                var text = entry.Text;
                text = text.Remove(text.Length - 1);
                entry.Text = text;
            }

            if (MinLength > 0)
            {
                if ((entry.Text?.Length ?? 0) < MinLength)
                    ((Entry)sender).TextColor = Color.Red;
                else
                    ((Entry)sender).TextColor = Color.Black;
            }
        }
    }
}
