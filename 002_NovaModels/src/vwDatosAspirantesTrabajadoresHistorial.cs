/*
 * History rows of a worker's positions: category, agreement category, physical structure, study
 * modality, relation, EsPlazaBase flag and start and end dates. Unlike the current-data view,
 * IdCategoria may be null here while IdEstructuraOrganicaFisica is always required.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwDatosAspirantesTrabajadoresHistorial
    {
        public int IdKardex { get; set; }
        public Nullable<short> IdCategoria { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdEstructuraOrganicaFisica { get; set; }
        public short IdModalidadEstudio { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public int IdTrabajador { get; set; }
        public string Categoria { get; set; }
        public bool EsPlazaBase { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public string RelacionLaboral { get; set; }
    }
}
