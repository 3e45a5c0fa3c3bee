/*
 * Record holding an int identifier and the NoRequiereEvaluacion boolean flag.
 */
namespace Nova.Models
{
    public partial class ctAsignatura
    {
        public int IdAsignatura { get; set; }
        public bool NoRequiereEvaluacion { get; set; }
    }
}
