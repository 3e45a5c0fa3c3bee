/*
 * Declares an empty report class that has only using directives and no members.
 */
using Nova.Libraries;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using Nova.Controllers;
using System.Data.SqlClient;
using System.Web.Mvc;
using System.Web;


namespace Nova.Models.Mst.Reporte
{
    public class ReporteEntregaClass
    {
    }
}
