using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DAO.StandardServices.ParaBaseDeDatos
{
    /// <summary>
    /// Expresiones con la que puede hacer pruebas
    /// https://regex101.com/
    /// </summary>
    public class ValidaRegex
    {
        /// <summary>
        /// funciona como ayudante 
        /// add agrega mensajes cuando el campo 
        /// no cumple con el formato
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// mensaje de error que se envía al 
        /// modelo
        /// </summary>
        string mensaje = "Los siguientes valores no cumplen con el formato = ";
        /// <summary>
        /// constructor
        /// </summary>
        public ValidaRegex()
        {
            // The prefix goes in first so validacion can detect failures by length alone. Any
            // appended value makes sb longer than mensaje, which is 51 characters.
            sb.Append(mensaje);
        }
        /// <summary>
        /// En las ultimas tres lineas verifico las comillas simples
        /// doble guien (SQL comments), new lines y comentario en medio esto lo verifica
        /// /* comentario */.
        /// la mayoria de Sql injection trata de cambiar el pretendido comportamiento
        /// del programa, esto se lograra al momento de crear la conexi{on de datos.
        /// una recomendacion en los Stored Procedures es listar las variables
        /// no usar EXEC(string) ejecutar codigo en este caso usar exceptions-
        /// 
        /// </summary>
        /// <param name="value"></param>
        public void generalSQLInjection(string value)
        {
            // A null value is skipped and appends nothing, so null passes this and every string
            // check that calls it.
            if (value != null)
            {
                string pattern = @"('[\W\w]*)|[\t\r\n]|(--[^\r\n]*)|(\/\*[\w\W]*?(?=\*)\*\/)";

                Regex reg = new Regex(pattern);

                // A match anywhere flags the value. A method that runs a format check afterwards
                // can append the same value twice; O'Brien in letras is one example.
                if (reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");

            }
        }
        /// <summary>
        /// still in developemnt
        /// verifica que el valor contenga letras mayusculas
        /// la primer linea verifica si existe 
        /// sql injection
        /// </summary>
        /// <param name="value"></param>
        public void letrasMayusculas(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // Unanchored: one uppercase ASCII letter anywhere is enough. abC passes; abc and
                // the empty string are appended.
                string pattern = @"[A-Z]";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }

        }
        /// <summary>
        /// still in developemnt
        /// verifica que el valor contenga letras minúsculas
        /// </summary>
        /// <param name="value"></param>
        public void letrasMinusculas(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // This passes when at least one lowercase ASCII letter appears; ABC and 123 are
                // appended.
                string pattern = @"[a-z]";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }

        }
        /// <summary>
        /// still in developemnt
        /// en mayúsculas y en minúsculas
        /// </summary>
        /// <param name="value"></param>
        public void letras(string value)
        {
            // The injection check runs first and catches a trailing newline, which ^...$ alone
            // would let through because $ also matches before a final \n.
            generalSQLInjection(value);
            if (value != null)
            {
                // The whole value must be ASCII letters and spaces; the space in the class is
                // literal. Empty strings, digits and accented letters such as á fail.
                string pattern = @"^[a-z A-Z]+$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// regex101 muestra un pds porque no cuenta los espacios 
        /// </summary>
        /// <param name="value"></param>
        public void letrasYNumeros(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // Only letters, digits and literal spaces are allowed from start to end; a hyphen
                // or dot anywhere makes the value fail.
                string pattern = @"^[a-z A-Z 0-9]+$";
                Regex reg = new Regex(pattern);

                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enterosPositivos(int value)
        {
            // 0 passes; a negative int renders with a leading minus and is appended.
            string pattern = @"^[0-9]+$";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");

        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enterosNegativos(int value)
        {
            // The pattern is an unanchored minus followed by digits. Any negative int passes,
            // while 0 and positive values are appended.
            string pattern = @"(\-)(\d)+";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enteros(int value)
        {
            // Any int renders with at least one digit, so this unanchored pattern always matches
            // and never appends.
            string pattern = @"(\-)?(\d)+";
            Regex reg = new Regex(pattern);

            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in dev
        /// </summary>
        /// <param name="value"></param>
        public void enterosPositivos(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // Anchored at both ends: 007 passes, while +7, 7.0, -7 and the empty string are
                // appended.
                string pattern = @"^[0-9]+$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }

        }
        /// <summary>
        /// still in Development
        /// </summary>
        /// <param name="value"></param>
        public void enterosNegativos(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // This requires a leading minus and then digits only. -12 passes and so does -0,
                // while 12 is appended.
                string pattern = @"^(\-)(\d)+$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enteros(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // An optional leading minus, then digits. A plus sign, spaces or a decimal point
                // fail.
                string pattern = @"^(\-)?(\d)+$";
                Regex reg = new Regex(pattern);

                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// deberia recoger solo numeros y maximo dos digitos
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(int value)
        {
            // Only the start is anchored, so any non-negative int passes because its text begins
            // with a digit. Negatives are appended.
            string pattern = @"^[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still on Development o.o
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(int value)
        {
            // The text must start with a minus and a digit, so negative ints pass and 0 is
            // appended.
            string pattern = @"^\-[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(int value)
        {
            // This is an unanchored single-digit test: every int matches, so nothing is ever
            // appended.
            string pattern = @"[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in dev
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                // Digits with an optional point and fraction. 3.14 and 3 pass; 3., .5 and 3,14 are
                // appended.
                string pattern = @"^[0-9]+((\.)[0-9]+)?$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                string pattern = @"^\-[0-9]+((\.)[0-9]+)?$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(string value)
        {
            generalSQLInjection(value);
            if (value != null)
            {
                string pattern = @"^(\-)?[0-9]+((\.)[0-9]+)?$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(float value)
        {
            // Only the start is anchored, and ToString uses the current culture. 1.5 and 1,5 both
            // pass, as does 1E+20; negatives are appended.
            string pattern = @"^[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(float value)
        {
            string pattern = @"^\-[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(float value)
        {
            // Unanchored digit test: any finite value passes. NaN and infinities render without
            // digits and are appended.
            string pattern = @"[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(double value)
        {
            string pattern = @"^[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(double value)
        {
            string pattern = @"^\-[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(double value)
        {
            // As for float, only NaN and infinities fail, because their text holds no digit.
            string pattern = @"[0-9]((\.)?[0-9])?";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        public void fecha(DateTime value)
        {
            // TryParse writes back into value. On failure value holds DateTime.MinValue, and that
            // is the text appended.
            if (!DateTime.TryParse(value.ToString(), out value))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// letra mayuscula individual ya no USAR
        /// sirve si el usuario le manda varios caracteres
        /// </summary>
        /// <param name="value"></param>
        public void letrasMayusculas(char value)
        {
            // One char comes in, so this is a true single-character test: only A to Z pass.
            string pattern = @"[A-Z]";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development caracter por caracter NO USAR
        /// </summary>
        /// <param name="value"></param>
        public void letrasMinusculas(char value)
        {
            string pattern = @"[a-z]";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// en mayúsculas y en minúsculas solo un caracter NO USAR
        /// </summary>
        /// <param name="value"></param>
        public void letras(char value)
        {
            // The space is part of the class, so ' ' passes along with ASCII letters.
            string pattern = @"[a-z A-Z]";
            Regex reg = new Regex(pattern);

            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development caracter por caracter NO USAR
        /// </summary>
        /// <param name="value"></param>
        public void letrasYNumeros(char value)
        {
            string pattern = @"[a-z A-Z 0-9]";
            Regex reg = new Regex(pattern);
            if (!reg.IsMatch(value.ToString()))
                sb.Append(value.ToString() + " ");
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enterosPositivos(Nullable<int> value)
        {
            // A null nullable is skipped and appends nothing.
            if (value.HasValue)
            {
                string pattern = @"^[0-9]+$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }

        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enterosNegativos(Nullable<int> value)
        {
            if (value.HasValue)
            {
                // Same unanchored minus-then-digits test as the int overload; null is skipped.
                string pattern = @"(\-)(\d)+";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void enteros(Nullable<int> value)
         {
            // Null is skipped; otherwise every int passes, since its text always holds a digit.
            if (value.HasValue)
            {
                string pattern = @"(\-)?(\d)+";
                Regex reg = new Regex(pattern);

                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(Nullable<int> value)
        {
            if (value.HasValue)
            {
                // Unanchored digit test: every non-null int passes.
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(Nullable<int> value)
        {
            if (value.HasValue)
            {
                // Same pattern as flotantePositivos, with no minus required. Any non-null value
                // whose text holds a digit passes, whatever its sign.
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(Nullable<int> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(Nullable<float> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }

        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(Nullable<float> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(Nullable<float> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotantePositivos(Nullable<double> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotanteNegativos(Nullable<double> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development
        /// </summary>
        /// <param name="value"></param>
        public void flotante(Nullable<double> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[0-9]((\.)?[0-9])?";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        public void fecha(Nullable<DateTime> value)
        {
            if (value.HasValue)
            {
            }
        }
        /// <summary>
        /// still in development
        /// letra mayuscula individual ya no USAR
        /// sirve si el usuario le manda varios caracteres
        /// </summary>
        /// <param name="value"></param>
        public void letrasMayusculas(Nullable<char> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[A-Z]";
                Regex reg = new Regex(pattern);
                // Nullable ToString yields the single char, so the test sees one character.
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }

        /// <summary>
        /// still in development caracter por caracter NO USAR
        /// </summary>
        /// <param name="value"></param>
        public void letrasMinusculas(Nullable<char> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[a-z]";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// en mayúsculas y en minúsculas solo un caracter NO USAR
        /// </summary>
        /// <param name="value"></param>
        public void letras(Nullable<char> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[a-z A-Z]";
                Regex reg = new Regex(pattern);

                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// still in development caracter por caracter NO USAR
        /// </summary>
        /// <param name="value"></param>
        public void letrasYNumeros(Nullable<char> value)
        {
            if (value.HasValue)
            {
                string pattern = @"[a-z A-Z 0-9]";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(value.ToString()))
                    sb.Append(value.ToString() + " ");
            }
        }
        /// <summary>
        /// Validacion - lanza exceptions cuando no cumple las expresiones regulares
        /// </summary>
        public void validacion()
        {
            // Throws a plain Exception carrying every offending value. sb is never cleared, so
            // calls after a failure throw again; use a fresh instance per validation.
            if (sb.Length > mensaje.Length)
                throw new Exception(sb.ToString());
        }
    }
}
