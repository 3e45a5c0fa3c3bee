/*
 * A flat record pairing an IdConvocatoriaCursos with an IdConvenioLaboralTrabajadorCategoria and a
 * Mensaje string, with no navigation properties to either side.
 */
namespace Nova.Models
{
    public partial class Capacitacion_PersonalPermitidoConvocactoriaCursos
    {
        public int IdConvenioLaboralTrabajadorCategoriaPermitidoConvocatoriaCursos { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public string Mensaje { get; set; }
    }
}
