/*
 * Question row; STATUS is an int here, unlike the string STATUS of the other General classes.
 */
namespace Entidad.General
{
    public class TBL_PREGUNTAS_FRECUENTESEntidad
    {
        public string ID_PREG_FREC { get; set; }
        public string ID_FICHA_HISTORICA { get; set; }
        public string PREGUNTA { get; set; }
        public int STATUS { get; set; }
    }
}
