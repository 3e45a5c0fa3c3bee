/*
 * Collects small MVC helpers: reading and writing properties by name through reflection,
 * shortening strings and taking initials, building alert and organizational-tree HTML that is
 * placed in ViewData, symmetric encryption, and integer parsing that does not throw. The alert and
 * tree builders put their markup in ViewData entries for views to render. The tree builder also
 * caches the organizational catalog in the session and builds its HTML in a static field under a
 * lock. The encryption helpers take their key from an application setting or from the caller, and
 * the converters return 0 instead of throwing.
 */
using Nova.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Reflection;

namespace Nova.Libraries
{
    /// <summary>
    /// Extension methods on any object that read or write a public property found by its name at
    /// runtime.
    /// </summary>
    public static class ReflectionExtensions
    {
        /// <summary>
        /// Does nothing when the target is null or has no property with that exact name. A value of
        /// the wrong type, or a property with no setter, makes SetValue throw.
        /// </summary>
        public static void SetPropertyValue(this object Target, string PropertyName, object NewValue)
        {
            if (Target == null) return;
            System.Reflection.PropertyInfo prop = Target.GetType().GetProperty(PropertyName);
            if (prop == null) return;
            object value = prop.GetValue(Target, null);
            prop.SetValue(Target, NewValue, null);
        }

        /// <summary>
        /// Returns an empty string, not null, when the target is null or the property is not found,
        /// so callers cannot tell those cases apart from a property that holds an empty string. A
        /// property that exists but holds null returns null.
        /// </summary>
        public static object GetPropertyValue(this object Target, string PropertyName)
        {
            if (Target == null) return "";

            System.Reflection.PropertyInfo prop = Target.GetType().GetProperty(PropertyName);

            if (prop == null) return "";

            object value = prop.GetValue(Target, null);
            return value;
        }
    }

    public class StringHelper
    {
        /// <summary>
        /// Obtener iniciales de una cadena
        /// </summary>
        public static string ObtenerIniciales(string input)
        {
            // Upper-cases the first letter of each of the first two words, so "ana maria lopez"
            // gives "AM". Null, blank or one-word input gives an empty string, and words after the
            // second are ignored.
            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }
            else
            {
                // RemoveEmptyEntries stops runs of separators from producing empty words, so
                // words[0][0] and words[1][0] always have a character to read.
                string[] words = input.Split(new char[] { ' ', '\u0001' }, StringSplitOptions.RemoveEmptyEntries); // 'blank' and '(0001) start of heading

                if (words.Length < 2)
                {
                    return string.Empty;
                }
                else
                {
                    string initials = words[0][0].ToString().ToUpper() + words[1][0].ToString().ToUpper();
                    return initials;
                }
            }
        }
    }

    public class StringsTo
    {


        /// <summary>
        /// Cuts the input just before the space that brings the count to numberWords. For "uno dos
        /// tres" with 2, the count reaches zero at index 7 and the result is "uno dos". If there
        /// are fewer spaces than numberWords, or the count is negative, the whole input is
        /// returned. With 0 the result is empty, unless the first character is a space.
        /// </summary>
        public static string StringToNWords(string input, int numberWords)
        {
            try
            {
                int numberOfWordsRead = numberWords;
                for (int i = 0; i < input.Length; i++)
                {
                    // Every space counts, so two spaces in a row use up two words.
                    if (input[i] == ' ')
                    {
                        numberOfWordsRead--;
                    }
                    if (numberOfWordsRead == 0)
                    {
                        return input.Substring(0, i);
                    }
                }
            }
            catch (Exception)
            {
            }
            // A null input makes input.Length throw inside the try. The catch swallows the
            // exception, and this line turns the null into an empty string.
            return input ?? string.Empty;
        }

    }

    /// <summary>
    /// One notification entry. controlador and accion form the link "/controlador/accion", idLi
    /// becomes the li id, and numero becomes the badge text. tipoicono is read only by the first
    /// Show overload; icono, cssBadge and ulsubmenu are read only by the second.
    /// </summary>
    public class alerta
    {
        public string controlador;
        public string accion;
        public TipoIcono tipoicono;
        public string icono;
        public string mensaje;
        public string numero;
        public string idLi;
        public string ulsubmenu;
        /// <summary>
        /// Default badge classes, used when a caller does not set its own cssBadge.
        /// </summary>
        public string cssBadge = "badge badge-default";
    }

    /// <summary>
    /// Collects alerta entries and renders each one as an li element appended to
    /// ViewData["HtmlAlertas"].
    /// </summary>
    public class Alertas
    {
        public List<alerta> ListaAlertas = new List<alerta>();



        /// <summary>
        /// The base version adds one alerta with no fields set. Because the method is virtual, a
        /// subclass can fill ListaAlertas with real entries before Show is called.
        /// </summary>
        public virtual void GeneraAlertas()
        {
            alerta objclsalerta = new alerta();

            ListaAlertas.Add(objclsalerta);
        }

        /// <summary>
        /// Each alert's markup is appended to whatever ViewData["HtmlAlertas"] already holds.
        /// Calling Show twice, or calling both overloads, therefore renders the alerts twice. With
        /// no alerts, ViewData is not touched.
        /// </summary>
        public void Show(ViewDataDictionary ViewData)
        {
            string HtmlAlertas = null;
            foreach (alerta objclsalerta in ListaAlertas)
            {
                var icono = "";
                HtmlAlertas = "<li class='dropdown dropdown-extended dropdown-notification' id='" + objclsalerta.idLi + "'>";
                HtmlAlertas = HtmlAlertas + "<a href='/" + objclsalerta.controlador + "/" + objclsalerta.accion + "' class='dropdown-toggle' data-toggle='dropdown' data-hover='dropdown' data-close-others='true' ><i class= ";
                // Any tipoicono other than aviso, campana or descarga gets the same warning icon
                // as aviso.
                switch (objclsalerta.tipoicono)
                {
                    case TipoIcono.aviso:
                        icono = "'icon-warning-sign'";
                        break;
                    case TipoIcono.campana:
                        icono = "'icon-bell'";
                        break;
                    case TipoIcono.descarga:
                        icono = "'icon-download'";
                        break;
                    default:                        
                        icono = "'icon-warning-sign'";
                        break;
                }
                HtmlAlertas = HtmlAlertas + icono + " > </i><span class='badge badge-default'>" + objclsalerta.numero + "</span></a></li>";
                // When the entry is absent, the null-conditional gives null, which string
                // concatenation treats as empty, so the first alert starts the value.
                ViewData["HtmlAlertas"] = ViewData["HtmlAlertas"]?.ToString() + HtmlAlertas;
            }
        }

        /// <summary>
        /// The bool is never read; passing a second argument only selects this overload. It takes
        /// the icon class, the badge classes and an optional submenu fragment directly from each
        /// alerta instead of using tipoicono.
        /// </summary>
        public void Show(ViewDataDictionary ViewData, bool iconopersonalizado)
        {
            string HtmlAlertas = null;
            foreach (alerta objclsalerta in ListaAlertas)
            {
                HtmlAlertas = "<li class='dropdown dropdown-extended dropdown-notification' id='" + objclsalerta.idLi + "'>";
                HtmlAlertas = HtmlAlertas + "<a href='/" + objclsalerta.controlador + "/" + objclsalerta.accion + "' class='dropdown-toggle' data-toggle='dropdown' data-hover='dropdown' data-close-others='true' ><i class= ";
                // ulsubmenu goes after the anchor but inside the li, so a null or empty value adds
                // nothing.
                HtmlAlertas = HtmlAlertas +"'" + objclsalerta.icono + "' > </i><span class='" + objclsalerta.cssBadge + "'>" + objclsalerta.numero + "</span></a>" + objclsalerta.ulsubmenu + "</li>";
                ViewData["HtmlAlertas"] = ViewData["HtmlAlertas"]?.ToString() + HtmlAlertas;
            }



        }

    }

    /// <summary>
    /// Builds a nested ul/li tree of the organizational structure catalog, with a radio button or a
    /// checkbox for each node.
    /// </summary>
    public class Arbol
    {
        /// <summary>
        /// Because it is static, this buffer is shared by every request. The lock in both Show
        /// methods keeps two renders from mixing their text in it.
        /// </summary>
        private static string HtmlArbolApertura = "";
        private static readonly object bloqueoArbol = new object();
        /// <summary>
        /// Clears the shared buffer and the session cache, so the catalog is read from the database
        /// again on every call. It then renders from the root and copies the finished HTML into
        /// ViewData before the lock is released.
        /// </summary>
        internal static void ShowEstructuraOrganica(ViewDataDictionary ViewData)
        {
            lock (bloqueoArbol)
            {
                HtmlArbolApertura = "";
                HttpContext.Current.Session["Estructura"] = null;
                ViewData["HtmlEsgtructura"] = "";
                LlenarArbol("0");
                ViewData["HtmlEsgtructura"] = HtmlArbolApertura;
            }
        }

        /// <summary>
        /// Recursive step: opens a ul and li, writes the node, recurses for each child, then closes
        /// both, so each child sits in its own ul inside its parent's li. With rows (1,0,A),
        /// (2,1,B) and (3,1,C), the output is a root_tree ul holding an li with A's radio button,
        /// followed by one ul&gt;li for B and another for C.
        /// </summary>
        private static void LlenarArbol(string padre)
        {

            // "0" marks the top-level call, whose ul gets the root_tree id. Every recursive call
            // passes a real node id.
            if (padre == "0")
            {
                HtmlArbolApertura = HtmlArbolApertura + "<ul id='root_tree'>";
            }
            else
            {
                HtmlArbolApertura = HtmlArbolApertura + "<ul>";

            }
            HtmlArbolApertura = HtmlArbolApertura + "<li class='treeItem'>";
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();

            // Only the first call after Show has cleared the session queries the catalog. Deeper
            // calls reuse the list stored here.
            if (HttpContext.Current.Session["Estructura"] == null)
            {
                List<Nova.Models.Estructura> ListaEstructuraOrganica = new List<Nova.Models.Estructura>();
                // Ordering by id, then by parent id, fixes the order in which siblings are found
                // and rendered below.
                var estructuraOrganica = db.Catalogos_ctEstructuraOrganica.
                     OrderBy(a => a.IdEstructuraOrganica).
                    ThenBy(a => a.IdEstructuraOrganicaPadre).
                    Select(a => new hi<short, short, string>(a.IdEstructuraOrganica, a.IdEstructuraOrganicaPadre, a.EstructuraOrganica));
                    

                foreach (hi<short, short, string> Registro in estructuraOrganica)
                {
                    Nova.Models.Estructura Datos = new Nova.Models.Estructura();
                    // Ids are stored as strings so they can be compared directly with the padre
                    // and ParentId strings.
                    Datos.Id = Registro.Id.ToString();
                    Datos.ParentId = Registro.ParentId.ToString();
                    Datos.Nombre = Registro.Estructura;
                    ListaEstructuraOrganica.Add(Datos);
                }
                HttpContext.Current.Session["Estructura"] = ListaEstructuraOrganica;
            }

            List<Nova.Models.Estructura> ModelData = (List<Nova.Models.Estructura>)HttpContext.Current.Session["Estructura"];
            string indicador = "0";
            // The top-level call starts at the node whose Id is "1", whatever that node's ParentId
            // is.
            if (padre == "0")
            {
                indicador = "1";
            }
            else
            {
                indicador = padre;
            }
            Nova.Models.Estructura indice = ModelData.Find(i => i.Id == indicador);

            // If no node has this id, nothing is written. The child query also needs a node, so
            // the result is an empty ul and li.
            if (indice != null)
            {
                // The name is HTML-encoded. All radio buttons share the name area, so a form
                // submits the id of the one selected node.
                HtmlArbolApertura = HtmlArbolApertura + "<a>" + "<input type='radio' name='area' value='" + indice.Id + "'>" + HttpUtility.HtmlEncode(indice.Nombre) + "</a>";
            }
            // The query is deferred, so it runs over ModelData during the foreach below.
            var nodesList = (from a in ModelData where indice != null && a.ParentId == indice.Id select new hi<string, string, string>(a.Id, a.ParentId, a.Nombre));

            if (nodesList != null)
            {
                foreach (hi<string, string, string> Reistro in nodesList)
                {
                    LlenarArbol(Reistro.Id);
                }
            }

            HtmlArbolApertura = HtmlArbolApertura + "</li>";
            HtmlArbolApertura = HtmlArbolApertura + "</ul>";
        }

        /// <summary>
        /// Follows the same flow as ShowEstructuraOrganica but uses checkboxes and writes to
        /// ViewData["HtmlEstructuraChk"]. It shares the same lock and buffer.
        /// </summary>
        internal static void ShowEstructuraOrganicaChk(ViewDataDictionary ViewData)
        {
            lock (bloqueoArbol)
            {
                HtmlArbolApertura = "";
                HttpContext.Current.Session["Estructura"] = null;
                ViewData["HtmlEstructuraChk"] = "";
                LlenarArbolChk("0");
                ViewData["HtmlEstructuraChk"] = HtmlArbolApertura;
            }
        }

        private static void LlenarArbolChk(string padre)
        {

            if (padre == "0")
            {
                HtmlArbolApertura = HtmlArbolApertura + "<ul id='root_tree'>";
            }
            else
            {
                HtmlArbolApertura = HtmlArbolApertura + "<ul>";

            }
            HtmlArbolApertura = HtmlArbolApertura + "<li class='treeItem'>";
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();

            if (HttpContext.Current.Session["Estructura"] == null)
            {
                List<Nova.Models.Estructura> ListaEstructuraOrganica = new List<Nova.Models.Estructura>();
                var estructuraOrganica = db.Catalogos_ctEstructuraOrganica.
                     OrderBy(a => a.IdEstructuraOrganica).
                    ThenBy(a => a.IdEstructuraOrganicaPadre).
                    Select(a => new hi<short, short, string>(a.IdEstructuraOrganica, a.IdEstructuraOrganicaPadre, a.EstructuraOrganica));


                foreach (hi<short, short, string> Registro in estructuraOrganica)
                {
                    Nova.Models.Estructura Datos = new Nova.Models.Estructura();
                    Datos.Id = Registro.Id.ToString();
                    Datos.ParentId = Registro.ParentId.ToString();
                    Datos.Nombre = Registro.Estructura;
                    ListaEstructuraOrganica.Add(Datos);
                }
                HttpContext.Current.Session["Estructura"] = ListaEstructuraOrganica;
            }

            List<Nova.Models.Estructura> ModelData = (List<Nova.Models.Estructura>)HttpContext.Current.Session["Estructura"];
            string indicador = "0";
            if (padre == "0")
            {
                indicador = "1";
            }
            else
            {
                indicador = padre;
            }
            Nova.Models.Estructura indice = ModelData.Find(i => i.Id == indicador);

            if (indice != null)
            {
                // Each checkbox is named Area_ followed by its id, so every checked node is posted
                // as a separate field.
                HtmlArbolApertura = HtmlArbolApertura + "<a>" + "<input type='checkbox' name='Area_" + indice.Id + "' value='" + indice.Id + "'>" + HttpUtility.HtmlEncode(indice.Nombre) + "</a>";
            }
            var nodesList = (from a in ModelData where indice != null && a.ParentId == indice.Id select new hi<string, string, string>(a.Id, a.ParentId, a.Nombre));

            if (nodesList != null)
            {
                foreach (hi<string, string, string> Reistro in nodesList)
                {
                    LlenarArbolChk(Reistro.Id);
                }
            }

            HtmlArbolApertura = HtmlArbolApertura + "</li>";
            HtmlArbolApertura = HtmlArbolApertura + "</ul>";
        }
    }

    /// <summary>
    /// Encrypt uses DES with a key taken from configuration. cifrar chooses one of five algorithms
    /// and can also decrypt.
    /// </summary>
    public class Cifrado
    {
        /// <summary>
        /// Read once, when the class is first used. The same bytes are used as both the DES key and
        /// the IV, and DES needs exactly 8 bytes for each, so the LlaveCifrado setting must be 8
        /// ASCII characters or Encrypt throws.
        /// </summary>
        static byte[] bytes = System.Text.Encoding.ASCII.GetBytes(System.Configuration.ConfigurationManager.AppSettings["LlaveCifrado"]);
        public static string Encrypt(string originalString)
        {
            // An empty string throws here as well as null, even though the exception type names
            // only null.
            if (String.IsNullOrEmpty(originalString))
            {
                throw new ArgumentNullException("The string which needs to be encrypted can not be null.");
            }

            System.Security.Cryptography.DESCryptoServiceProvider cryptoProvider = new System.Security.Cryptography.DESCryptoServiceProvider();

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, cryptoProvider.CreateEncryptor(bytes, bytes), System.Security.Cryptography.CryptoStreamMode.Write);


            // The StreamWriter encodes the text as UTF-8 before it reaches the cipher. It must be
            // flushed before FlushFinalBlock so that no characters are still in its buffer when
            // the last padded block is written.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(cryptoStream);
            writer.Write(originalString);
            writer.Flush();
            cryptoStream.FlushFinalBlock();
            writer.Flush();

            // GetBuffer can return an array larger than the data, so only the first Length bytes
            // are converted to Base64.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

        }

        /// <summary>
        /// modo 1 encrypts text, read with the system default encoding, and returns Base64. modo 2
        /// decodes Base64, decrypts, and returns text in that same encoding. Algoritmo 1 to 5
        /// selects DES, triple DES, RC2, Rijndael or AES, all in CBC mode, with the key bytes taken
        /// from key.
        /// </summary>
        public static string cifrar(byte modo, byte Algoritmo, string cadena, string key)
        {
            byte[] entrada = null;
            // Stays as eight zero bytes and is passed as the IV to whichever algorithm is chosen.
            // Encryption and decryption both take this same IV.
            byte[] vectorInicializacion = new byte[8];

            if (modo == 1)
                entrada = System.Text.Encoding.Default.GetBytes(cadena);
            else if (modo == 2)
                entrada = Convert.FromBase64String(cadena);

            // The key length must be one the chosen algorithm accepts, for example 8 bytes for DES
            // or 16 or 24 for triple DES; otherwise CreateEncryptor or CreateDecryptor throws.
            byte[] llave = System.Text.Encoding.Default.GetBytes(key);
            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            System.Security.Cryptography.ICryptoTransform cryptoTransform = null;


            // An Algoritmo outside 1 to 5, or a modo other than 1 or 2, leaves cryptoTransform
            // null (and, for modo, entrada null too), so the method fails below instead of
            // returning.
            switch (Algoritmo)
            {
                case 1: //DES
                    {
                        System.Security.Cryptography.DESCryptoServiceProvider list = new System.Security.Cryptography.DESCryptoServiceProvider();

                        list.Mode = System.Security.Cryptography.CipherMode.CBC;

                        if (modo == 1)
                            cryptoTransform = list.CreateEncryptor(llave, vectorInicializacion);
                        else if (modo == 2)
                            cryptoTransform = list.CreateDecryptor(llave, vectorInicializacion);

                        
                    }
                    break;

                case 2://triple DES
                    {
                        System.Security.Cryptography.TripleDESCryptoServiceProvider list = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

                        list.Mode = System.Security.Cryptography.CipherMode.CBC;

                        if (modo == 1)
                            cryptoTransform = list.CreateEncryptor(llave, vectorInicializacion);
                        else if (modo == 2)
                            cryptoTransform = list.CreateDecryptor(llave, vectorInicializacion);
                    }
                    break;
                case 3://RC2
                    {
                        System.Security.Cryptography.RC2CryptoServiceProvider list = new System.Security.Cryptography.RC2CryptoServiceProvider();

                        list.Mode = System.Security.Cryptography.CipherMode.CBC;

                        if (modo == 1)
                            cryptoTransform = list.CreateEncryptor(llave, vectorInicializacion);
                        else if (modo == 2)
                            cryptoTransform = list.CreateDecryptor(llave, vectorInicializacion);
                    }
                    break;

                case 4://Rijndael
                    {
                        System.Security.Cryptography.RijndaelManaged list = new System.Security.Cryptography.RijndaelManaged();

                        list.Mode = System.Security.Cryptography.CipherMode.CBC;

                        if (modo == 1)
                            cryptoTransform = list.CreateEncryptor(llave, vectorInicializacion);
                        else if (modo == 2)
                            cryptoTransform = list.CreateDecryptor(llave, vectorInicializacion);
                    }
                    break;
                case 5://AES
                    {
                        System.Security.Cryptography.AesManaged list = new System.Security.Cryptography.AesManaged();

                        list.Mode = System.Security.Cryptography.CipherMode.CBC;

                        if (modo == 1)
                            cryptoTransform = list.CreateEncryptor(llave, vectorInicializacion);
                        else if (modo == 2)
                            cryptoTransform = list.CreateDecryptor(llave, vectorInicializacion);
                    }
                    break;
            }

            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(memStream, cryptoTransform, System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(entrada, 0, entrada.Length);
            // FlushFinalBlock writes the padded last block when encrypting and removes the padding
            // when decrypting. Close also closes memStream, but ToArray still returns its contents
            // afterwards.
            cs.FlushFinalBlock();
            cs.Close();

            if (modo == 1)
                cadena = Convert.ToBase64String(memStream.ToArray());
            else if (modo == 2)
                cadena = System.Text.Encoding.Default.GetString(memStream.ToArray());

            return cadena;
        }

    }

    /// <summary>
    /// Parsers that return 0 for any input that cannot be converted.
    /// </summary>
    public class ConvertToInt
    {
        /// <summary>
        /// Convert.ToInt16 returns 0 for null and throws on non-numeric text or out-of-range values
        /// such as "40000". The catch turns all of these into 0, so a result of 0 does not show
        /// whether the input was "0" or invalid.
        /// </summary>
        public static short ConvertToInt16(string numericStr)
        {
            short val;
            try
            {
                val = Convert.ToInt16(numericStr);
            }
            catch (Exception)
            {
                val = 0;
            }

            return val;
        }
        /// <summary>
        /// Same pattern for Int32; "3000000000" overflows and gives 0.
        /// </summary>
        public static int ConvertToInt32(string numericStr)
        {
            int val;
            try
            {
                val = Convert.ToInt32(numericStr);
            }
            catch (Exception)
            {
                val = 0;
            }

            return val;
        }
        /// <summary>
        /// Same pattern for Int64; only non-numeric text or values beyond its range fall back to 0.
        /// </summary>
        public static Int64 ConvertToInt64(string numericStr)
        {
            Int64 val;
            try
            {
                val = Convert.ToInt64(numericStr);
            }
            catch (Exception)
            {
                val = 0;
            }

            return val;
        }
    }
}
