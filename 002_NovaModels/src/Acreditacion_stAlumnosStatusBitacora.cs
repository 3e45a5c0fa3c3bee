namespace Nova.Models
{
    public partial class Acreditacion_stAlumnosStatusBitacora
    {
        public int IdAlumnosStatusBitacora { get; set; }
    }
}
