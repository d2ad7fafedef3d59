/*
 * Supplies page helpers: number parsing that falls back to zero, writing a message and ending the
 * response, UTF-8 Base64 decoding, and settings read from appSettings.
 */
using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace EvreTix.Common
{
    public static class DataConverter
    {
        public static int CLng(object value)
        {
            // The cast truncates toward zero, so 3.9 gives 3 and -2.5 gives -2; null and text that
            // does not parse give 0.
            return (int)CDouble(value);
        }

        public static double CDouble(object value)
        {
            double result;
            return double.TryParse(Convert.ToString(value), out result) ? result : 0;
        }
    }

    public static class function
    {
        public static void WriteErrMsg(string msg)
        {
            HttpContext.Current.Response.Write(msg);
            // Ending the response stops the rest of the page from running after the message.
            HttpContext.Current.Response.End();
        }
    }

    public static class StringHelper
    {
        public static string Base64StringDecode(string input)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(input));
        }
    }
}

namespace EvreTix.Components
{
    public class CustomerPageAction : System.Web.UI.Page
    {
    }

    public class SiteConfig
    {
        public static SiteConfig SiteOption
        {
            // Each read builds a new instance, and its properties read appSettings again on every
            // get, giving null for a missing key.
            get { return new SiteConfig(); }
        }

        public string G_mtype
        {
            get { return ConfigurationManager.AppSettings["G_mtype"]; }
        }

        public string UploadDir
        {
            get { return ConfigurationManager.AppSettings["UploadDir"]; }
        }
    }
}
