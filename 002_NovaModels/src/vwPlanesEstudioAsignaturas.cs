/*
 * A flat record of text columns that relate one subject to its degree programme, study plan,
 * knowledge area, level, key, component type and modality. The only numeric identifier is
 * IdAsignatura.
 */
namespace Nova.Models
{
    public class vwPlanesEstudioAsignaturas
    {
        public string Carrera { get; set; }
        public string PlanEstudio { get; set; }
        public string Asignatura { get; set; }
        public string AreaConocimiento { get; set; }
        public int IdAsignatura { get; set; }
        public string Nivel { get; set; }
        public string Clave { get; set; }
        public string TipoComponente { get; set; }
        public string Modalidad { get; set; }
    }
}
