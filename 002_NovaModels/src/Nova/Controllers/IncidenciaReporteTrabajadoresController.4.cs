using System.Web;
using System.Web.Mvc;
using Nova.Models;
using IncidenciaBDModels;
using System.Data.Entity;
using log4net;
using System.Data.SqlClient;
using Rotativa;
using System.Web.Configuration;
using DevExpress.Web.Mvc;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Seguridad;


namespace Nova.Controllers
{
    public partial class IncidenciaReporteTrabajadoresController : BaseController
    {
    }
}
