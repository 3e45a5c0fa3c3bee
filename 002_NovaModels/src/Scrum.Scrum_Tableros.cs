/*
 * A board within one service area, found by IdAreaServicio, owning its components and meeting
 * minutes. Both collections start empty so a new board can take components and minutes at once,
 * and its owner is held both as IdUsuarioPropietario and through the Kardex_ctDatosPersonales
 * navigation.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_Tableros
    {
        public Scrum_Tableros()
        {
            Scrum_Componentes = new HashSet<Scrum_Componentes>();
            Scrum_MinutaTableros = new HashSet<Scrum_MinutaTableros>();
        }

        public int IdTablero { get; set; }
        public string Tablero { get; set; }
        public string Descripcion { get; set; }
        public DateTime FechaCreacion { get; set; }
        public int IdUsuarioPropietario { get; set; }
        public int IdAreaServicio { get; set; }

        public virtual Scrum_AreasServicio Scrum_AreasServicio { get; set; }
        public virtual ICollection<Scrum_Componentes> Scrum_Componentes { get; set; }
        public virtual ICollection<Scrum_MinutaTableros> Scrum_MinutaTableros { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
