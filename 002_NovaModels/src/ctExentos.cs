/*
 * Holds only a Curp string, with no separate numeric key.
 */
namespace Nova.Models
{
    public class ctExentos
    {
        public string Curp { get; set; }
    }
}
