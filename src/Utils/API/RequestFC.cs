namespace MIDANIX.Utils
{
    /// <summary>
    /// formato de entrada de datos para fullcalendar
    /// </summary>
    public class RequestFC
    {
        /// <summary>
        /// fecha de inicio de busqueda
        /// </summary>
        public string start { get; set; }
        /// <summary>
        /// fecha final de busqueda
        /// </summary>
        public string end { get; set; }
    }
}
