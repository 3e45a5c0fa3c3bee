/*
 * Minutes of one board meeting, with creation and meeting dates, an owner id and an agreement
 * text, plus the per-component detail rows, whose collection the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_MinutaTableros
    {
        public Scrum_MinutaTableros()
        {
            Scrum_MinutaTablerosComponenteDetalle = new HashSet<Scrum_MinutaTablerosComponenteDetalle>();
        }

        public int IdMinutaTablero { get; set; }
        /// <summary>
        /// A string id kept beside the int IdMinutaTablero; IdKardexPropietario has no navigation
        /// property here.
        /// </summary>
        public string IdGuid { get; set; }
        public int IdTablero { get; set; }
        public DateTime FechaCreacion { get; set; }
        public DateTime FechaReunion { get; set; }
        public int IdKardexPropietario { get; set; }
        public string Acuerdo { get; set; }

        public virtual Scrum_Tableros Scrum_Tableros { get; set; }
        public virtual ICollection<Scrum_MinutaTablerosComponenteDetalle> Scrum_MinutaTablerosComponenteDetalle { get; set; }
    }
}
