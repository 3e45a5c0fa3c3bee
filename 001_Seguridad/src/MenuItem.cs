/*
 * One permitted controller action together with its menu display data; Identidad gathers these
 * from several role lists and merges the rows that share an IdControladorAccion.
 */
using System.Web;
using Dapper;

namespace Seguridad
{
	public class MenuItem
	{
		/// <summary>
		/// The parameterless form is what the merging queries in Identidad use, filling properties
		/// by initializer.
		/// </summary>
		public MenuItem(){

		}

		/// <summary>
		/// Fills the first fifteen properties; Grupo, IdRole, Aplicacion and PrioridadSatelite stay
		/// null unless they are set afterwards.
		/// </summary>
		public MenuItem(int? AParentId, bool AEsVigente, bool AEsMenu, string AActionName, string AControllerName,
						string ARoleName, string AApplicationName, string ALinkText, string ACssClass, int IdControladorAccion, string ACssAplicacion, string AEtiquetas, string AAyudaTema,
						string AAyudaTexto, int AIdTipo){
							this.ParentId = AParentId;
							this.EsVigente = AEsVigente;
							this.EsMenu = AEsMenu;
							this.ActionName = AActionName;
							this.ControllerName = AControllerName;
							this.RoleName = ARoleName;
							this.ApplicationName = AApplicationName;
							this.LinkText = ALinkText;
							this.CssClass = ACssClass;
							this.IdControladorAccion = IdControladorAccion;
							this.CssAplicacion = ACssAplicacion;
							this.Etiquetas = AEtiquetas;
							this.AyudaTema = AAyudaTema;
							this.AyudaTexto = AAyudaTexto;
							this.IdTipo = AIdTipo;
						}
		public int? ParentId { get; set; }
		public bool EsVigente { get; set; }
		public bool EsMenu { get; set; }
		public string ActionName { get; set; }
		public string ControllerName { get; set; }
		public string RoleName { get; set; }
		public string ApplicationName { get; set; }
		public string LinkText { get; set; }
		public string CssClass { get; set; }
		public int IdControladorAccion { get; set; }
		public string CssAplicacion { get; set; }
		public string Etiquetas { get; set; }
		public string AyudaTema { get; set; }
		public string AyudaTexto { get; set; }
		/// <summary>
		/// The key each role list is filtered by in Identidad: structure, agreement, relation,
		/// classification, category or IdUsuarioKardex, depending on the list.
		/// </summary>
		public int? IdTipo { get; set; }
		public string Grupo { get; set; }
		public int? IdRole { get; set; }
		public string Aplicacion { get; set; }
		/// <summary>
		/// In PermisosSatelites lower values win, and null is ordered before any number.
		/// </summary>
		public int? PrioridadSatelite { get; set; }
	}
}
