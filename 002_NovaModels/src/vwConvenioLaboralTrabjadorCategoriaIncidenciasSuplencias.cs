/*
 * Flat row that joins a worker's agreement-category assignment with its labor relation, agreement,
 * category and adscription, plus the worker's CURP, name and sex.
 */
using System;

namespace Nova.Models
{
    public class vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdConvenioLaboralTrabajador { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public short IdRelacionLaboral { get; set; }
        public short IdConvenioLaboral { get; set; }
        public short IdCategoria { get; set; }
        public int IdTrabajador { get; set; }
        
        /// <summary>
        /// Antiguedad arrives as text, so any seniority arithmetic needs it parsed first.
        /// </summary>
        public string Antiguedad { get; set; }
        public DateTime FechaInicio { get; set; }
        /// <summary>
        /// FechaTermino may be null while FechaInicio is always set, so date comparisons need a
        /// branch for an open assignment.
        /// </summary>
        public DateTime? FechaTermino { get; set; }
        public string RelacionLaboral { get; set; }
        public string ConvenioLaboral { get; set; }
        public string Categoria { get; set; }
        public bool EsHomologado { get; set; }
        public string LaboraFisicamente { get; set; }
        public string Adscripcion { get; set; }
        public string CURP { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Sexo { get; set; }
    }
}
