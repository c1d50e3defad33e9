/*
 * Decides whether one version string is higher than another by parsing each into major, minor and
 * build numbers and comparing them in that order.
 */
using System;

namespace QualaLin.Helpers
{
    public static class CompareVersion
    {
        public static bool IsNewVersionMoreThanActual(string actualVersion, string newVersion)
        {
            var version1 = ParseVersion(actualVersion);
            var version2 = ParseVersion(newVersion);
            return Compare(version1, version2) == 1;
        }

        /// <summary>
        /// Commas count as dots, missing parts stay 0 and parts after the third are ignored; a
        /// non-numeric part makes int.Parse throw.
        /// </summary>
        private static Tuple<int, int, int> ParseVersion(string version)
        {
            int major = 0, minor = 0, build = 0;
            var data = version.Replace(",", ".").Split('.');
            if (data.Length > 0)
                major = int.Parse(data[0]);
            if (data.Length > 1)
                minor = int.Parse(data[1]);
            if (data.Length > 2)
                build = int.Parse(data[2]);

            return new Tuple<int, int, int>(major, minor, build);
        }

        /// <summary>
        /// Returns 1 when the first is lower, -1 when higher and 0 when equal; e.g. (1,2,0) against
        /// (1,2,1) gives 1, so "1,2" to "1.2.1" counts as newer.
        /// </summary>
        private static short Compare(Tuple<int, int, int> first, Tuple<int, int, int> second)
        {
            if (first.Item1 < second.Item1) return 1;
            if (first.Item1 > second.Item1) return -1;

            if (first.Item2 < second.Item2) return 1;
            if (first.Item2 > second.Item2) return -1;

            if (first.Item3 < second.Item3) return 1;
            if (first.Item3 > second.Item3) return -1;

            return 0;
        }
    }
}
