/*
 * Holds a table name, column name, type name, length, null flag and a short col_identity value,
 * with no references to other records.
 */
namespace Nova.Models
{
    public class ctEstructuraSinonimos
    {
        public short id { get; set; }
        public string table_name { get; set; }
        public string col_name { get; set; }
        public short col_identity { get; set; }
        public string col_typename { get; set; }
        public short col_len { get; set; }
        public bool col_null { get; set; }
    }
}
