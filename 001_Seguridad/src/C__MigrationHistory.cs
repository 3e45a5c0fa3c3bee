/*
 * Plain record of a migration id, a context key, model bytes and a version string.
 */
namespace Seguridad
{
    public class C__MigrationHistory
    {
        public string MigrationId { get; set; }
        public string ContextKey { get; set; }
        public byte[] Model { get; set; }
        public string ProductVersion { get; set; }
    }
}
