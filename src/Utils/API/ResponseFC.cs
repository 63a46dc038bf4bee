using System.Collections.Generic;

namespace MIDANIX.Utils
{
    /// <summary>
    /// formato salida de datos para fullcalendar
    /// https://fullcalendar.io/docs/initialize-globals
    /// </summary>
    public class ResponseFC
    {
        public object events { get; set; }

        public ResponseFC()
        {
            // It starts empty so a range with no events serializes as an empty array rather than
            // null.
            this.events = new List<object>();
        }
    }
}
