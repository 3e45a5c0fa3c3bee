/*
 * Entity pairing an activity id with its name.
 */
using System.ComponentModel.DataAnnotations;

using System.Data.Entity.Spatial;
namespace Nova.Models
{
    public class ctActividad
    {
        public int IdActividad { get; set; }
        public string Nombre { get; set; }
    }
}
