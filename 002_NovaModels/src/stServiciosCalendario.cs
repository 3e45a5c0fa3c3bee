/*
 * Associates a ctEventoCalendario with an IdPagoServicio and a ctModalidadEstudio. IdPagoServicio
 * has no navigation property here.
 */
namespace Nova.Models {
    public partial class stServiciosCalendario
    {
        public short IdModalidadEstudio { get; set; }
        public short IdPagoServicio { get; set; }
        public short IdEventoCalendario { get; set; }
    
        public virtual ctEventoCalendario ctEventoCalendario { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
    }
}
