/*
 * Reads the entry assembly's version and can derive a build date from the version's Build number.
 */
using System;
using System.Reflection;

namespace velveLix.Classess
{
    public class ProductVersion
    {
        private readonly Version _version;

        public ProductVersion()
        {
            _version = Assembly.GetEntryAssembly().GetName().Version;
        }

        public override string ToString()
        {
            return _version.ToString();
        }

        public DateTime GetDate()
        {
            string strBuild = _version.Build.ToString();

            // Only a five-digit build number is decoded. Any other length returns
            // default(DateTime).
            if (strBuild.Length != 5)
                return new DateTime();

            int year = int.Parse("20" + strBuild.Substring(0, 2));
            int day = int.Parse(strBuild.Substring(2));

            // For example, build 24045 gives year 2024, and 45 days are added to 1 January, so a
            // day part of 0 means 1 January itself.
            return new DateTime(year, 1, 1).AddDays(day);
        }
    }
}
