/*
 * Holds a ciclo key, a short folio number, a Curp and an optional campus key, and links to
 * ctAlumnos.
 */
namespace Nova.Models
{
    public class ctMatricula
    {
        public short IdCicloEscolar { get; set; }
        public short FolioConsecutivo { get; set; }
        public string Curp { get; set; }
        public short? IdCampus { get; set; }

        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
