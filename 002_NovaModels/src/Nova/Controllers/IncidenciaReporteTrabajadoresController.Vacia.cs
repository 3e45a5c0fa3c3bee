using System.Web;
using System.Web.Mvc;
using Nova.Models;
using System.Data.Entity;
using log4net;
using System.Data.SqlClient;
using System.Web.Configuration;
using Seguridad;


namespace Nova.Controllers
{
    public partial class IncidenciaReporteTrabajadoresController : BaseController
    {
    }
}
