/*
 * Extends the appointment row with FechaMin, FechaMax and an int TiempoEntreCitas, none of which
 * appear on the base type.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class Kardex_CitasContratacionDto: Kardex_CitasContratacion 
    {
        public DateTime FechaMin { get; set; }
        public int TiempoEntreCitas { get; set; }
        public DateTime FechaMax { get; set; }
    }
}
