/*
 * Record whose only member is an int identifier, freely settable.
 */
namespace Nova.Models
{
    public partial class ctCampoFormacionAcademica
    {
        public int IdCampoFormacionAcademica { get; set; }
    }
}
