namespace Nova.Models
{
    /// <summary>
    /// Renglón de Credenciales.getCredencialesParaImpresion: una orden pagada del servicio de
    /// credencial con su avance (los campos que Atender copia a Credenciales_Proceso).
    /// </summary>
    public class OrdenesCredenciales
    {
        public int IdOrden { get; set; }
        public short IdCampus { get; set; }
        public short IdPagoServicio { get; set; }
        public string Campus { get; set; }
        public short IdModalidadEstudio { get; set; }
        public string Curp { get; set; }
        public string Alumno { get; set; }
        public string Documento { get; set; }
        public string Servicio { get; set; }
        public string CicloEscolarAlumno { get; set; }
        public string CicloEscolarOrden { get; set; }
        public string PlanEstudio { get; set; }
        public short DiasSinFoto { get; set; }
        public short DiasSinCompletarDatos { get; set; }
        public short DiasSinImprimir { get; set; }
        public short? DiasSinRecorgerCredencial { get; set; }
        public bool ParaEntrega { get; set; }
        public string Estatus { get; set; }
    }
}
