/*
 * Seven pivot grid export formats, numbered 0 to 6 in declared order.
 */
using System.Web;

namespace Nova.Models {
    public enum PivotGridExportFormats {
        ExcelDataAware,
        Pdf,
        Excel,
        Mht,
        Rtf,
        Text,
        Html
    }
}
