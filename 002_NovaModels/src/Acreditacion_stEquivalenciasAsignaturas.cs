namespace Nova.Models
{
    public partial class Acreditacion_stEquivalenciasAsignaturas
    {
        public int IdEquivalenciasAsignaturas { get; set; }
    }
}
