/*
 * Holds small shared helpers for the MVC application. They cover log4net logging of elapsed times,
 * Spanish day and month names, two day-count calculations for periods that touch February or
 * 31-day months, and a role check for controller actions. Logger keeps its start times per
 * instance, so IniciarProceso and FinalizarProceso must be called on the same instance with the
 * same name. Nombre and NombreAbreviado follow the current culture, while GetNombreMes always
 * returns fixed Spanish names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web;

namespace Nova.Libraries
{
    // Atributo personalizado para marcar métodos para registrar tiempo de ejecución
    [AttributeUsage(AttributeTargets.Method)]
    public class TiempoEjecucionAttribute : Attribute
    {
    }

    public class LoggerAttribute
    {
        /// <summary>
        /// This uses the logger registered for the MvcApplication type, which is the same one
        /// Logger uses, so both classes write to a single log4net category.
        /// </summary>
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MvcApplication));

        public static void LogTiempoEjecucion(string nombreMetodo, TimeSpan tiempo)
        {
            log.Info(string.Format("{0} finalizado. Tiempo transcurrido: {1}", nombreMetodo, tiempo));
        }
    }

    public class Logger
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MvcApplication));
        /// <summary>
        /// Maps each process name to its start time; because this is an instance field, a start
        /// recorded on one Logger is not visible to any other.
        /// </summary>
        Dictionary<string, DateTime> inicioProcesos = new Dictionary<string, DateTime>();

        public static void LogTiempoEjecucion(string nombreMetodo, TimeSpan tiempo)
        {
            log.Info(string.Format("{0} finalizado. Tiempo transcurrido: {1}", nombreMetodo, tiempo));
        }
        public void Mensaje(string msj) {
            log.Info(msj);
        }
        public void IniciarProceso(string nombreProceso)
        {
            // Starting a name that is already running keeps the first start time and only logs a
            // notice.
            if (!inicioProcesos.ContainsKey(nombreProceso))
            {
                inicioProcesos[nombreProceso] = DateTime.Now;
            }
            else
            {
                log.Info(string.Format("El proceso {0} ya ha comenzado. {1}", nombreProceso, DateTime.Now));
            }
        }

        public void FinalizarProceso(string nombreProceso)
        {
            if (inicioProcesos.ContainsKey(nombreProceso))
            {
                DateTime finProceso = DateTime.Now;
                TimeSpan tiempoTranscurrido = finProceso - inicioProcesos[nombreProceso];
                string formattedDifference = tiempoTranscurrido.ToString();

                log.Info(string.Format("El proceso {0} finalizado {1}: Tiempo transcurrido: {2}", nombreProceso, finProceso,formattedDifference));
                // Removing the entry lets the same name be started again later.
                inicioProcesos.Remove(nombreProceso);
            }
            else
            {
                // An unknown name is written to the console, not to log4net.
                Console.WriteLine("El proceso " + nombreProceso + " no se inició correctamente.");
            }
        }
    }

    public class Dias
    {
        public static string Nombre(int numero)
        {
            string diaNombre = "Desconocido";
            // The numbers 1 through 7 map Monday to Sunday, and any other number keeps
            // "Desconocido".
            switch (numero)
            {
                case 1:
                    diaNombre = "Lunes";
                    break;
                case 2:
                    diaNombre = "Martes";
                    break;
                case 3:
                    diaNombre = "Miércoles";
                    break;
                case 4:
                    diaNombre = "Jueves";
                    break;
                case 5:
                    diaNombre = "Viernes";
                    break;
                case 6:
                    diaNombre = "Sábado";
                    break;
                case 7:
                    diaNombre = "Domingo";
                    break;

            }
            return diaNombre;
        }

        // Retorna abreviatura de día de la semana: Lu Ma Mi Ju Vi Sá Do
        public static string AbreviaturaDiaSemana(DayOfWeek diasemana)
        {

            string ladia = "Uk";
            // DayOfWeek numbers Sunday as 0, so case 0 handles Sunday, and any value outside 0 to
            // 6 keeps "Uk".
            switch ((int)diasemana)
            {
                case 1:
                    ladia = "Lu";
                    break;
                case 2:
                    ladia = "Ma";
                    break;
                case 3:
                    ladia = "Mi";
                    break;
                case 4:
                    ladia = "Ju";
                    break;
                case 5:
                    ladia = "Vi";
                    break;
                case 6:
                    ladia = "Sá";
                    break;
                case 0:
                    ladia = "Do";
                    break;
                default:
                    break;
            }
            return ladia;
        }

    }

    public class Meses
    {

        public static string Nombre(int numeroMes)
        {

            try
            {
                System.Globalization.DateTimeFormatInfo dfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                // GetMonthName accepts 1 to 13 and throws for any other number, which the catch
                // turns into "Desconocido"; the name comes out in the current culture's language.
                var mesnombre = dfi.GetMonthName(numeroMes).ToUpper();
                return mesnombre;

            }
            catch
            {
                return "Desconocido";
            }

        }

        // abreviatura del mes
        public static string NombreAbreviadoMayusculaPrimerLetra(int numeroMes) {
            System.Globalization.DateTimeFormatInfo dfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            // Values from 1 to 13 pass through unchanged, and any other number is replaced by 2.
            int mes = (numeroMes >= 1 && numeroMes <= 13) ? numeroMes : 2;
            string mesAbreviadoMayuscula = dfi.GetAbbreviatedMonthName(mes);
            // The abbreviation comes from the current culture but is title-cased with es-MX rules.
            // It is lowered first because ToTitleCase leaves all-uppercase words untouched, so an
            // abbreviation "ENE" becomes "Ene".
            System.Globalization.TextInfo textInfo = new System.Globalization.CultureInfo("es-MX", false).TextInfo;

            mesAbreviadoMayuscula = textInfo.ToTitleCase(mesAbreviadoMayuscula.ToLower());

            return mesAbreviadoMayuscula;
        }
        public static string NombreAbreviado(int numeroMes)
        {

            try
            {
                System.Globalization.DateTimeFormatInfo dfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                // As in Nombre, an out-of-range number makes GetAbbreviatedMonthName throw, and
                // the catch then returns "Desconocido".
                var mesnombre = dfi.GetAbbreviatedMonthName(numeroMes).ToUpper();
                return mesnombre;

            }
            catch
            {
                return "Desconocido";
            }

        }

        /// <summary>
        /// Returns the days needed to pad February out to 30, using the February of end's year, or
        /// 0 otherwise; only month numbers are compared, never years.
        /// </summary>
        public static int SumarDiasSiEsFebreroa30(DateTime start, DateTime end)
        {
            int smonth_s = start.Month;
            int smonth_e = end.Month;

            int numeroDeDias = 0;
            // solo si es febrero y redondeo los días
            int diasMesFebrero = DateTime.DaysInMonth(end.Year, 2);
            int diaActualHasta = end.Day;


            // Padding applies when either date is in February and end's day equals February's
            // length, or when start is in month 1 or 2 and end is after February. Start in month 1
            // and end in month 3 gives 2 in a 28-day year and 1 in a leap year.
            if ((smonth_s == 2 || smonth_e == 2) && diasMesFebrero == end.Day)
            {

                numeroDeDias = 30 - diasMesFebrero;
            }

            else if (smonth_e > 2 && smonth_s <= 2)
            {
                // si es diferente, quiere decir que el segundo periodo cayó en marzo
                numeroDeDias = 30 - diasMesFebrero;
            }


            return numeroDeDias;
        }
        /// <summary>
        /// Counts the 31-day months covered by the period, where end's own month counts only when
        /// end falls on its 31st day.
        /// </summary>
        public static int NumeroDeMesesCon31Dias(DateTime start, DateTime end)
        {
            int smonth = 0;

            // When both dates share a month number, the result is 1 only if end is the 31st and 0
            // otherwise, whatever the years.
            if (start.Month != end.Month)
            {
                // Steps forward from start by 0 to 12 whole months and stops at the first step
                // past end, keeping each step's two-digit month. AddMonths keeps start's day, so a
                // start on the 20th with an end on 10 March stops before March. A start of 15
                // January with an end of 20 March gives 01, 02 and 03.
                var lstmesesentreperiodos =
                    Enumerable.Range(0, 13).Select(a => start.AddMonths(a)).
                    TakeWhile(a => a <= end).
                    Select(a => a.ToString("MM"));

                foreach (var a in lstmesesentreperiodos)
                {
                    // Each month is rebuilt in the current year only to ask how many days it has.
                    DateTime FechaFormateada = DateTime.Parse(DateTime.Now.Year + "-" + a + "-01");
                    if (DateTime.DaysInMonth(FechaFormateada.Year, FechaFormateada.Month) == 31)
                    {
                        // In the 15 January to 20 March example, January counts and February does
                        // not. March is end's month but end is the 20th, so the result is 1.
                        if (ConvertToInt.ConvertToInt32(a) == end.Month)
                        {
                            if(end.Day == 31)
                                smonth++;
                        }
                        else
                            smonth++;
                    }
                }
            }
            else if(end.Day == 31)
                smonth++;

            return smonth;
        }

        public static string GetNombreMes(int numeroMes)
        {
            string mesNombre = "";

            // The names are always uppercase Spanish whatever the culture, and numbers outside 1
            // to 12 return an empty string.
            switch (numeroMes)
            {
                case 1:
                    mesNombre = "ENERO";
                    break;
                case 2:
                    mesNombre = "FEBRERO";
                    break;
                case 3:
                    mesNombre = "MARZO";
                    break;
                case 4:
                    mesNombre = "ABRIL";
                    break;
                case 5:
                    mesNombre = "MAYO";
                    break;
                case 6:
                    mesNombre = "JUNIO";
                    break;
                case 7:
                    mesNombre = "JULIO";
                    break;
                case 8:
                    mesNombre = "AGOSTO";
                    break;
                case 9:
                    mesNombre = "SEPTIEMBRE";
                    break;
                case 10:
                    mesNombre = "OCTUBRE";
                    break;
                case 11:
                    mesNombre = "NOVIEMBRE";
                    break;
                case 12:
                    mesNombre = "DICIEMBRE";
                    break;
            }
            return mesNombre;
        }

    }

    public class PermisosDeRolesDeUsuario
    {
        public static bool AccesoAControladorAccion(string accion, string controlador)
        {
            bool Retorno = false;
            // An unauthenticated user gets false without any role lookup. HttpContext.Current must
            // be set, so this check only works while a request is being handled.
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
               bool vConsulta = Seguridad.Identidad.ObtenRolesPorUsuario(Seguridad.Identidad.Usuario(), accion, controlador);
                Retorno = vConsulta;
            }

            return Retorno;
        }
    }
}
