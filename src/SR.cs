/*
 * Looks up localized strings from the assembly's Strings resources through one lazily created
 * ResourceManager. Every GetString overload funnels into the culture-and-arguments version. That
 * version gets the shared instance from GetLoader, reads the named resource and formats it only
 * when arguments are supplied.
 */
namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    using System.Runtime.Serialization.Formatters;
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;


    // This class supports the Framework infrastructure and is not intended to be used directly from your code.

    /// <summary>
    ///    <para>
    ///       A strongly-typed resource class, for looking up localized strings, etc.
    ///    </para>
    /// </summary>
    internal sealed class SR
    {

        private System.Resources.ResourceManager resources = null;
        #region Private Constructor

        /// <summary>
        ///    <para>
        ///       Initializes a new instance of the <see cref='Infragistics.WebUI.UltraWebGrid.ExcelExport.SR'/>
        ///       class.
        ///    </para>
        /// </summary>
        private SR()
        {
            string resourceFileName = "Infragistics.WebUI.UltraWebGrid.ExcelExport.Strings";
            // The resource base name is resolved against the assembly that contains SR.
            resources = new System.Resources.ResourceManager(resourceFileName, GetType().Assembly);
        }

        #endregion

        #region Loader
        private static SR GetLoader()
        {
            // The outer check skips the lock once loader exists; the inner check stops two threads
            // that both saw null from each building an instance.
            if (loader == null)
            {
                lock (typeof(SR))
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
            }

            return loader;
        }
        #endregion

        #region GetString
        static public string GetString(string name)
        {
            return GetString(null, name);
        }


        static public string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }

        static public string GetString(System.Globalization.CultureInfo culture, string name)
        {
            // Passing null args returns the resource unformatted, so any braces in it are left as
            // written.
            return GetString(culture, name, null);
        }

        /// <summary>
        /// A null culture lets ResourceManager fall back to the current UI culture.
        /// </summary>
        static public string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
        {
            SR sys = GetLoader();
            if (sys == null)
            {
                return null;
            }

            string res = sys.resources.GetString(name, culture);

            // Formatting needs a non-null, non-empty args array, so GetString("Key") and
            // GetString("Key", new object[0]) both return the raw resource text.
            if (args != null)
            {
                if (args.Length > 0)
                {
                    return string.Format(res, args);
                }
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Shared instance, created on first use by GetLoader.
        /// </summary>
        private static SR loader = null;

    }

}
