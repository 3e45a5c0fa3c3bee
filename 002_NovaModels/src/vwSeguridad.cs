/*
 * A flat record that links a role and application to a controller and action through their access
 * and link identifiers, together with menu data, help texts and the group that holds the role. It
 * holds data only and makes no access decision.
 */
namespace Nova.Models
{
    public class vwSeguridad
    {
        public int IdAccesoRolAplicacion { get; set; }
        public int IdRolAplicacion { get; set; }
        public int IdControladorAccion { get; set; }
        /// <summary>
        /// Expr1 through Expr6 have no descriptive names. Expr1 to Expr5 are ints and Expr6 is a
        /// short, so populate them by matching names exactly.
        /// </summary>
        public int Expr1 { get; set; }
        public int IdRol { get; set; }
        public int IdAplicacion { get; set; }
        public int Expr2 { get; set; }
        public int IdControlador { get; set; }
        public int IdAccion { get; set; }
        /// <summary>
        /// EsMenu and EsVigente are non-nullable, so every row states explicitly whether it is a
        /// menu entry and whether it is current.
        /// </summary>
        public bool EsMenu { get; set; }
        public bool EsVigente { get; set; }
        /// <summary>
        /// IdPadre is nullable, unlike the other identifiers, so a row can have no parent.
        /// </summary>
        public int? IdPadre { get; set; }
        public string TextoMenu { get; set; }
        public string CssClass { get; set; }
        public string Etiquetas { get; set; }
        public string AyudaTema { get; set; }
        public string AyudaTexto { get; set; }
        public int Expr3 { get; set; }
        public string Accion { get; set; }
        public int Expr4 { get; set; }
        public string Controlador { get; set; }
        /// <summary>
        /// The group identifiers are shorts, while the role and application identifiers are ints.
        /// </summary>
        public short IdGrupoRolAplicacion { get; set; }
        public short IdGrupo { get; set; }
        public int Expr5 { get; set; }
        public short Expr6 { get; set; }
        public string Grupo { get; set; }
    }
}
