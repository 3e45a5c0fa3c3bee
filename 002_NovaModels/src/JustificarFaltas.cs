/*
 * Flat view-model that pairs a worker's identity (ids, name parts, RelacionLaboral,
 * UbicacionFisica) with one justified absence. It holds the FechaFalta, the justification text,
 * and who justified it and when, given by the justifier's own category-assignment id and the name
 * in Justifico. It has no navigation properties; every value is a plain field.
 */
using System;

namespace Nova.Models
{
    public class JustificarFaltas
    {
        public int IdIncidenciaTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdTrabajador { get; set; }
        public string RelacionLaboral { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public DateTime FechaFalta { get; set; }
        public string IncidenciaJustificacion { get; set; }
        public string DescripcionJustificacion { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaJustifico { get; set; }
        public string Justifico { get; set; }
        public DateTime FechaJustificacion { get; set; }
        public string UbicacionFisica { get; set; }

    }



}
