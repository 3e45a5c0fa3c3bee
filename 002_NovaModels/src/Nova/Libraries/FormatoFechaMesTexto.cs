/*
 * Formats a date as long Spanish text made of the day, the lowercase month name and the year.
 */
using System;
using System.Web;



namespace Nova.Libraries
{
    public class FormatoFechaMesTexto
    {
        public string FormatoFechaTextoMes(DateTime f) {
            // The same variable first holds the month name and is then overwritten with the full
            // formatted text that is returned.
            string mes = "";

            // DateTime.Month is always between 1 and 12, so every date matches one of these cases.
            switch (f.Month) {
                case 1:
                    mes = "enero";
                    break;
                case 2:
                    mes = "febrero";
                    break;
                case 3:
                    mes = "marzo";
                    break;
                case 4:
                    mes = "abril";
                    break;
                case 5:
                    mes = "mayo";
                    break;
                case 6:
                    mes = "junio";
                    break;
                case 7:
                    mes = "julio";
                    break;
                case 8:
                    mes = "agosto";
                    break;
                case 9:
                    mes = "septiembre";
                    break;
                case 10:
                    mes = "octubre";
                    break;
                case 11:
                    mes = "noviembre";
                    break;
                case 12:
                    mes = "diciembre";
                    break;
            }
            // The day has no leading zero and the year is written in full, so the fifth of March
            // yields "5 de marzo de " followed by the year.
            mes = f.Day.ToString() + " de "+mes+" de "+ f.Year.ToString();

            return mes;
        }
    }
}
