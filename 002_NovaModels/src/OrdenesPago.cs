namespace Nova.Models
{
    /// <summary>
    /// Orden de pago del alumno con su línea de captura (ptOrdenes, la graba spGrabaOrdenLineaCaptura).
    /// </summary>
    public class OrdenesPago
    {
        public int IdOrden { get; set; }
        public string Documento { get; set; }
        public string LineaCaptura { get; set; }
        public decimal ImporteTotal { get; set; }
        public string FechaVigenciaFinanzas { get; set; }
        public byte[] Barcode { get; set; }
    }
}
