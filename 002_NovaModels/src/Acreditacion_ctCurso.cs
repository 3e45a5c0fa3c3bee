namespace Nova.Models
{
    public partial class Acreditacion_ctCurso
    {
        public short IdCurso { get; set; }
    }
}
