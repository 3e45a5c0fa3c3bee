/*
 * One commitment line in a meeting's minutes, tying a participant and a component to a commitment
 * text and due date. The constructor sets nothing, since the class holds no collections, so
 * FechaCompromiso stays DateTime.MinValue until assigned.
 */
using System;

namespace Nova.Models
{
    public class Scrum_MinutaTablerosComponenteDetalle
    {
        public int IdMinutaTableroDetalle { get; set; }
        public int IdMinutaTablero { get; set; }
        public int IdComponente { get; set; }
        public int IdKardexParticipante { get; set; }
        public string Compromiso { get; set; }
        public DateTime FechaCompromiso { get; set; }

        public virtual Scrum_Componentes Scrum_Componentes { get; set; }
        public virtual Scrum_MinutaTableros Scrum_MinutaTableros { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }

        public Scrum_MinutaTablerosComponenteDetalle() { }
    }
}
