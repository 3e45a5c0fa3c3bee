/*
 * Carries one substitution request for display: who substitutes whom, the substitute's category,
 * the linked incidence and whether it was handled.
 */
namespace Nova.Models.Nombramiento
{
    public class SolicitudAtendida
    {
        public int Idkardex { get; set; }

        public string TipoSuplencia { get; set; }

        public bool EsAtendida { get; set; }

        public string NombreSuplente { get; set; }

        public string ApPaternoSuplente { get; set; }

        public string ApMaternoSuplente { get; set; }

        public string NombreSuplido { get; set; }

        public string ApPaternoSuplido { get; set; }

        public string ApMaternoSuplido { get; set; }

        public string CategoriaSuplente { get; set; }

        public long IdIncidenciaTrabajador { get; set; }
    }
}
