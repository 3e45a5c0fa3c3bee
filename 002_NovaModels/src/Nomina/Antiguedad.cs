using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models
{
    // Antigüedad de un trabajador a una fecha, en años, meses y días cumplidos
    public class Antiguedad
    {
        public int IdTrabajador { get; set; }
        public DateTime FechaIngreso { get; set; }
        public int Years { get; set; }
        public int Months { get; set; }
        public int Days { get; set; }
    }

    // Antigüedades de los trabajadores de una nómina, medidas a la Fecha de corte
    public class AntiguedadTrabajadores
    {
        public DateTime Fecha { get; set; }
        public List<Antiguedad> Lista { get; set; } = new List<Antiguedad>();

        public Antiguedad getAntiguedadPorTrabajador(int idTrabajador)
        {
            return Lista.FirstOrDefault(a => a.IdTrabajador == idTrabajador);
        }

        // La antigüedad medida un día después de la fecha de corte
        public Antiguedad SumarUnDia(int idTrabajador)
        {
            var a = getAntiguedadPorTrabajador(idTrabajador);
            if (a == null) return null;
            var d = Nomina.DateTimeSpan.CompareDates(a.FechaIngreso, Fecha.AddDays(1));
            return new Antiguedad { IdTrabajador = idTrabajador, FechaIngreso = a.FechaIngreso, Years = d.Years, Months = d.Months, Days = d.Days };
        }
    }
}

namespace Nova.Models.Nomina
{
    // Diferencia entre dos fechas en años, meses y días cumplidos
    public class DateTimeSpan
    {
        public int Years { get; set; }
        public int Months { get; set; }
        public int Days { get; set; }

        public static DateTimeSpan CompareDates(DateTime desde, DateTime hasta)
        {
            if (hasta < desde) { var t = desde; desde = hasta; hasta = t; }
            int meses = (hasta.Year - desde.Year) * 12 + hasta.Month - desde.Month;
            if (hasta.Day < desde.Day) meses--;
            var base_ = desde.AddMonths(meses);
            return new DateTimeSpan { Years = meses / 12, Months = meses % 12, Days = (hasta.Date - base_.Date).Days };
        }
    }
}
