/*
 * Holds one subject row of a study plan: cycle value, order, subject key and id, name, decimal
 * credits and component.
 */
namespace Nova.Models
{
    public class PlanesEstudio
    {
        public short IdValorCiclo { get; set; }
        public int Orden { get; set; }
        public string ClaveAsignatura { get; set; }
        public int IdAsignatura { get; set; }
        public string Nombre { get; set; }
        public decimal Creditos { get; set; }
        public string Componente { get; set; }
    }
}
