/*
 * Turns a version string into one integer by deleting dots and commas, so "1.2.10" becomes 1210;
 * any other character makes int.Parse throw.
 */
using System;
using System.Text;

namespace QualaLin.Helpers
{
    class VersionParser
    {
        public static int Parse(string version)
        {
            StringBuilder sbVersion = new StringBuilder(version);
            sbVersion = sbVersion.Replace(".", "");
            sbVersion = sbVersion.Replace(".", "");
            sbVersion = sbVersion.Replace(",", "");
            sbVersion = sbVersion.Replace(",", "");

            return int.Parse(sbVersion.ToString());
        }
    }
}
