/*
 * Grid export formats, plus a delegate that turns grid settings and data into an export action
 * result.
 */
using System.Web;
using System.Web.Mvc;
using DevExpress.Web.Mvc;

namespace Nova.Controllers.Capacitacion {
    public enum GridViewExportFormat {
        None,
        Pdf,
        Xls,
        Xlsx,
        Rtf,
        Csv,
    }
    public delegate ActionResult GridViewExportMethod(GridViewSettings settings, object dataObject);
}
