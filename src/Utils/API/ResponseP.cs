using System.Collections.Generic;

namespace MIDANIX.Utils
{
    /// <summary>
    /// formato de salida de datos para otros
    /// </summary>
    public class ResponseP
    {
        /// <summary>
        /// datos de respuesta
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// estado de la respuesta
        /// </summary>
        public bool state { get; set; }
        /// <summary>
        /// mensaje en caso de fallo
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// sesion de usuario
        /// </summary>
        public bool sesion { get; set; }

        public ResponseP()
        {
            this.data = new List<object>();
            // An untouched response reports failure with a live session, so callers must set state
            // to true on success.
            this.state = false;
            this.message = null;
            this.sesion = true;
        }
    }
}
