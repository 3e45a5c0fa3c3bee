/*
 * Pairs an IdStatusAlumno with an IdPagoServicio, with no navigation properties.
 */
namespace Nova.Models {
    public partial class stServiciosObligatorios
    {
        public short IdStatusAlumno { get; set; }
        public short IdPagoServicio { get; set; }
    }
}
