/*
 * Reformats an Entry's text as a +7 (XXX) XXX XX XX phone number while the user types. Each change
 * that does not shorten the text has separator characters stripped and the text rebuilt from the
 * remaining digits. Changes that shorten the text pass through untouched, so deletions are not
 * undone. A leading 7 or 8 is replaced by the fixed +7 prefix, and digits after the eleventh are
 * dropped.
 */
using System.Text;
using Xamarin.Forms;

namespace QualaLin.Masks
{
    public class PhoneNumberMaskBehavior : Behavior<Entry>
    {
        public static PhoneNumberMaskBehavior Instance = new PhoneNumberMaskBehavior();
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }
       
        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                // Deleting characters leaves the text as the user edited it; reformatting here
                // would put removed separators back.
                if ((args.OldTextValue is not null) && (args.NewTextValue.Length < args.OldTextValue.Length))
                {
                    return;
                }

                ((Entry)sender).Text = MakeFormattedPhoneNumber(GetOnlyNumbers(args.NewTextValue));
            }
            return;
        }

        /// <summary>
        /// Only the listed characters are removed, so any other letters reach the formatter.
        /// </summary>
        string GetOnlyNumbers(string inputString)
        {
            StringBuilder sbText = new StringBuilder(inputString);
            sbText = sbText.Replace("+", "");
            sbText = sbText.Replace("(", "");
            sbText = sbText.Replace(")", "");
            sbText = sbText.Replace("-", "");
            sbText = sbText.Replace(" ", "");
            sbText = sbText.Replace(".", "");
            sbText = sbText.Replace(",", "");
            sbText = sbText.Replace(";", "");
            sbText = sbText.Replace("/", "");
            sbText = sbText.Replace("#", "");
            sbText = sbText.Replace("*", "");
            sbText = sbText.Replace("N", "");
            return sbText.ToString();
        }

        /// <summary>
        /// Trace for 79123456789: the leading 7 is skipped after "+7 (", ") " goes before index 4
        /// and a space before indexes 7 and 9, giving "+7 (912) 345 67 89". Running it again on
        /// that text gives the same string, so setting Text from the handler settles after one
        /// extra pass.
        /// </summary>
        string MakeFormattedPhoneNumber(string inputString)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < inputString.Length; i++)
            {
                if (i == 0)
                {
                    sb.Append("+7 (");
                    if (inputString[i] == '7' || inputString[i] == '8') 
                    {
                        continue;
                    }
                }
                if (i == 4)
                    sb.Append(") ");
                if (i == 7 || i == 9)
                    sb.Append(" ");
                // Indexes from 11 on are dropped.
                if (i < 11)
                    sb.Append(inputString[i]);
            }
            return sb.ToString();
        }
    }
}
