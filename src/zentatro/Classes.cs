namespace zentatro {
    using System;
    using System.Configuration;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web.UI.WebControls;

    public static class Mask {
        // The size bounds the editor; the mask picture ("9" a digit, "@!" upper case, a date format) goes to the client's OnMaskBlur.
        public static void SetMask(TextBox Control, string Picture, int Size, bool Numeric = false) {
            Control.MaxLength = Size;
            Control.Attributes["mask"] = Picture;
            if (Numeric) Control.Style["text-align"] = "right";
        }
    }

    public static class Crypt {
        // Decrypts a text kept encrypted (Triple DES, Base64) with the key of the setting "CryptKey".
        public static string Decripta(string Texto) {
            using (var Algoritmo = TripleDES.Create())
            using (var Hash = MD5.Create()) {
                Algoritmo.Key = Hash.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CryptKey"]));
                Algoritmo.Mode = CipherMode.ECB;
                byte[] Dados = Convert.FromBase64String(Texto);
                return Encoding.UTF8.GetString(Algoritmo.CreateDecryptor().TransformFinalBlock(Dados, 0, Dados.Length));
            }
        }
    }
}

namespace ASP {
    // The application class of the sites (no Global.asax names it).
    public class global_asax : System.Web.HttpApplication { }
}
