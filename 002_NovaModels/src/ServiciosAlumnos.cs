/*
 * Row shape for spObtenServiciosDisponibles results, mapped by column name, with nullable dates
 * accepting NULL columns.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class ServiciosAlumnos
    {
        public int IdPagoServicio { get; set; }
        public string Nombre { get; set; }
        public DateTime? FechaInicial { get; set; }
        public DateTime? FechaFinal { get; set; }
        public int Cantidad { get; set; }

    }
}
