/*
 * Enrolls a student, by CURP, in a complementary discipline for a cycle, campus, cycle value and
 * campus group.
 */
namespace Nova.Models
{
    public class stAlumnosComplementarias
    {
        public string Curp { get; set; }
        public short IdDisciplina { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdCampus { get; set; }
        public short IdValorCiclo { get; set; }
        public short IdGrupoCampus { get; set; }
    }
}
