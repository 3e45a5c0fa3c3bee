/*
 * Bundles one report, its list of comments and a single comment being entered into one model
 * object.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class MstComentariosReporte
    {
        public List<Mst_ComentariosReporte> Comentarios { get; set; }
        public Mst_Reporte Reporte { get; set; }
        public Mst_ComentariosReporte Comentario { get; set; }

    }
}
