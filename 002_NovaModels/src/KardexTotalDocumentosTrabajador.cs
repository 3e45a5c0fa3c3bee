/*
 * Pairs a kardex id with a Total_documentos count for that kardex.
 */
namespace Nova.Models
{
    public class KardexTotalDocumentosTrabajador
    {
        public int IdKardex { get; set; }
        public int Total_documentos { get; set; }
    }


}
