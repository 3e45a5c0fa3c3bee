/*
 * Holds one diagram listing row: database name, diagram name and id, and owner name and id.
 */
namespace Nova.Models
{
    public class sp_helpdiagrams_Result
    {
        public string Database { get; set; }
        public string Name { get; set; }
        public int ID { get; set; }
        public string Owner { get; set; }
        public int OwnerID { get; set; }
    }
}
