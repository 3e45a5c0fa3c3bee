/*
 * Declares an empty metadata class, so it adds no validation rules.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctFuentesMetaData
    {

     
    }
}
