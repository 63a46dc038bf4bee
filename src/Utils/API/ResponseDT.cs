using System.Collections.Generic;

namespace MIDANIX.Utils
{
    /// <summary>
    /// formato salida de datos para datatables
    /// https://datatables.net/upgrade/1.10-convert
    /// </summary>
    public class ResponseDT
    {
        /// <summary>
        /// total de filas
        /// </summary>
        public long recordsTotal { get; set; }
        /// <summary>
        /// total de filas filtradas
        /// </summary>
        public long recordsFiltered { get { return this.recordsTotal; } }
        /// <summary>
        /// formatea los datos para datatables
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// codigo de error en caso de existir
        /// </summary>
        public string error { get; set; }

        /// <summary>
        /// These are public fields rather than properties, and Json.NET serializes both by default.
        /// </summary>
        public bool state;
        public string message;

        public ResponseDT()
        {
            // recordsFiltered returns this value, so the filtered count always equals the total.
            this.recordsTotal = 0;
            this.error = null;
            this.data = new List<object>();
        }
    }
}
