using System;
using System.Web;
using System.Web.Mvc;
using Nova.Models;
using System.Web.UI.WebControls;
using System.Data.Entity;
using System.Net.Mail;
using System.Security.Cryptography;

namespace Nova.Controllers.Suplencia
{
    public partial class SolicitudSuplenciaController : BaseController
    {
        public string PrimeraMayus(string texto)
        {

            string textoFinal = texto.Substring(0, 1) + texto.Substring(1).ToLower();
            return textoFinal;
        }
    }
}
