/*
 * Declares UploadControlController as an empty public class with no members.
 */
namespace DevExpress.Web {
    public class UploadControlController {}
}
