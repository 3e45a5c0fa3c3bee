// Sustituye a TSHAK.Components.SecureQueryString: cifra los pares nombre=valor y su vencimiento
// con la clave dada (AES-256 con IV aleatorio y HMAC-SHA256) en un texto apto para URL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TSHAK.Components
{
    public class SecureQueryString
    {
        private readonly byte[] clave;
        private readonly List<KeyValuePair<string, string>> pares = new List<KeyValuePair<string, string>>();

        public SecureQueryString(byte[] key)
        {
            if (key == null || key.Length == 0) throw new ArgumentException("Se requiere una clave.", "key");
            clave = (byte[])key.Clone();
            ExpireTime = DateTime.MaxValue;
        }

        public DateTime ExpireTime { get; set; }

        public void Add(string name, string value)
        {
            pares.Add(new KeyValuePair<string, string>(name, value));
        }

        public override string ToString()
        {
            string texto = string.Join("&", pares.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            texto += (texto.Length > 0 ? "&" : "") + "expira=" + Uri.EscapeDataString(ExpireTime.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
            byte[] datos = Encoding.UTF8.GetBytes(texto);

            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            using (var hmac = new HMACSHA256(clave))
            {
                aes.Key = sha.ComputeHash(clave);
                aes.GenerateIV();
                byte[] cifrado;
                using (var cifrador = aes.CreateEncryptor())
                    cifrado = cifrador.TransformFinalBlock(datos, 0, datos.Length);
                byte[] cuerpo = aes.IV.Concat(cifrado).ToArray();
                byte[] todo = cuerpo.Concat(hmac.ComputeHash(cuerpo)).ToArray();
                // Base64 apto para URL: sin '+', '/' ni '='.
                return Convert.ToBase64String(todo).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }
    }
}
