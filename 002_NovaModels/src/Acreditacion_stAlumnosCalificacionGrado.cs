namespace Nova.Models
{
    using System;
    
    public partial class Acreditacion_stAlumnosCalificacionGrado
    {
        public long IdCalificacionGrado { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdValorCiclo { get; set; }
        public string Curp { get; set; }
        public string Matricula { get; set; }
        public decimal Calificacion { get; set; }
        public bool EsReprobada { get; set; }
        public string rptCalificacion { get; set; }
        public Nullable<short> IdCampus { get; set; }
        public Nullable<short> IdGrupoNombre { get; set; }
        public Nullable<bool> EsRegular { get; set; }
    }
}
