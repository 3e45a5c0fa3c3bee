/*
 * Flat read model of one worker row that combines kardex and worker ids, personal data (three name
 * parts, CURP, sex) and job data: category, labour agreement and relation, organic structure and
 * its parent, physical location, status, incident and dates. The agreement category id, both
 * structure ids, the end date and RestringirMenu are nullable and may be missing for a row, while
 * FechaInicio, the category, modality and ordering fields always hold a value.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwDatosAspirantesTrabajadores
    {
        public int IdKardex { get; set; }
        public short IdCategoria { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoria { get; set; }
        public Nullable<short> IdEstructuraOrganica { get; set; }
        public Nullable<short> IdEstructuraOrganicaFisica { get; set; }
        public short IdModalidadEstudio { get; set; }
        public int IdTrabajador { get; set; }
        public string ApellidoMaterno { get; set; }
        public string ApellidoPaterno { get; set; }
        public string CURP { get; set; }
        public string Categoria { get; set; }
        public string ConvenioLaboral { get; set; }
        public string EstatusTrabajador { get; set; }
        public string EstructuraOrganica { get; set; }
        public string EstructuraOrganicaPadrePlaza { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public string Incidencia { get; set; }
        public string Nombre { get; set; }
        public int OrdenEstructuraOrganica { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public Nullable<bool> RestringirMenu { get; set; }
        public string Sexo { get; set; }
        public string UbicacionFisica { get; set; }
    }
}
