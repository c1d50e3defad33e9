/*
 * Checks single formatting and parsing rules in isolation: price text, phone digits, the phone
 * entry mask, version comparison and parsing, and the salted hash. Only the mask test sets up the
 * platform, because it drives a real Entry through its attached behavior.
 */
using System.Globalization;
using QualaLin.Helpers;
using QualaLin.Masks;
using Xamarin.Forms;
using Xunit;

namespace QualaLin.Tests.Mobile
{
    public class FormattingTests
    {
        [Fact]
        public void Price_shows_two_decimals_and_the_currency_sign()
        {
            // Fixing the current culture keeps the decimal separator a dot on any machine that
            // runs the tests.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            var text = new PriceFormatConverter().Convert(12.5m, typeof(string), null, CultureInfo.InvariantCulture);

            Assert.Equal("12.50 \uF158", text);
        }

        [Fact]
        public void Phone_parser_keeps_only_the_digits()
        {
            Assert.Equal("79123456789", PhoneParser.Parse("+7 (912) 345-67-89"));
        }

        [Fact]
        public void Phone_mask_formats_what_is_typed()
        {
            Shop.Platform();
            var entry = new Entry();
            entry.Behaviors.Add(new PhoneNumberMaskBehavior());

            entry.Text = "89123456789";

            // Typed with a leading 8, the number comes out in +7 form with the area code in
            // brackets.
            Assert.Equal("+7 (912) 345 67 89", entry.Text);
        }

        [Fact]
        public void A_version_counts_as_newer_only_when_it_is_higher()
        {
            // Plain string ordering would rank "2.10.0" below "2.7.7", so this case rules that
            // ordering out.
            Assert.True(CompareVersion.IsNewVersionMoreThanActual("2.7.7", "2.10.0"));
            Assert.False(CompareVersion.IsNewVersionMoreThanActual("2.7.7", "2.7.7"));
        }

        [Fact]
        public void Version_parser_drops_the_separators()
        {
            Assert.Equal(277, VersionParser.Parse("2.7.7"));
        }

        [Fact]
        public void Salted_hash_is_the_uppercase_sha256_of_text_then_salt()
        {
            Assert.Equal("4B3BED8AF7B7612E8C1E25F63BA24496F5B16B2DF44EFB2DB7CE3CB24B7E96F7", Crypto.GenerateSaltedHash("1234", "salt"));
        }
    }
}
