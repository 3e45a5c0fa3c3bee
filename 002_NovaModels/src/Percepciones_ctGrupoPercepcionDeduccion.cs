/*
 * Pairs a short key with its GrupoPercepcionDeduccion text.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_ctGrupoPercepcionDeduccion
    {
        public short IdGrupoPercepcionDeduccion { get; set; }
        public string GrupoPercepcionDeduccion { get; set; }
    }
}
