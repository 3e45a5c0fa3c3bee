/*
 * Defines a percentage discount for a payment service that applies between a minimum and a maximum
 * average, referencing both entities.
 */
namespace Nova.Models
{
    public class stDescuentosServicios
    {
        public short IdPagoServicio { get; set; }
        public short IdDescuento { get; set; }
        public decimal PromedioMinAplica { get; set; }
        public decimal PromedioMaxAplica { get; set; }
        public short DescuentoPorcentaje { get; set; }
    
        public virtual ctDescuento ctDescuento { get; set; }
        public virtual ctPagoServicio ctPagoServicio { get; set; }
    }
}
