/*
 * Static helpers that turn a month number into a Spanish month name, abbreviated or full, and read
 * a whole file into a byte array.
 */
using System.IO;
using System.Web;
using System.Runtime.Serialization;

using System.Linq.Expressions;
using System.Threading;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace Nova.Models
{
    public class Formatos
    {
        public static string getMes(int num)
        {
            // Sets the calling thread's culture to es-MX and leaves it set, so later formatting on
            // that thread uses it; num outside 1 to 13 throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            var dtinfo = CultureInfo.CurrentCulture.DateTimeFormat;
            string mes = dtinfo.GetAbbreviatedMonthName(num);
            return mes;
        }

        public static string getMesName(int num)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            var dtinfo = CultureInfo.CurrentCulture.DateTimeFormat;
            string mes = dtinfo.GetMonthName(num);
            // For 3 the month name is marzo, returned as Marzo.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(mes);
        }

        public static byte[] getByteFile(string fullPath)
        {
            byte[] bytetoreturn = System.IO.File.ReadAllBytes(fullPath);
            return bytetoreturn;
        }

    }
}
