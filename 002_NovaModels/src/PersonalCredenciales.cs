/*
 * Pairs an IdConvenioLaboralTrabajadorCategoria with a Nombre and has no navigation properties.
 */
namespace Nova.Models
{
    public class PersonalCredenciales
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string Nombre { get; set; }
    }
}
