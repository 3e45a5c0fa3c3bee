/*
 * Holds one study modality as an IdModalidadEstudio and ModalidadEstudio name pair.
 */
namespace Nova.Models
{
    public class ModalidadSeguimiento
    {
        public int IdModalidadEstudio { get; set; }
        public string ModalidadEstudio { get; set; }
    }
}
