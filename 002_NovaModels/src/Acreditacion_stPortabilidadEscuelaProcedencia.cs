namespace Nova.Models
{
    public partial class Acreditacion_stPortabilidadEscuelaProcedencia
    {
        public int IdPortabilidadEscuelaProcedencia { get; set; }
    }
}
