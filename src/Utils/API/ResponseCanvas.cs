/*
 * Holds two chart series payloads, a column series and a pie series. Each constructor presets the
 * series type and an empty data point list for callers to fill or replace. Because dataPoints is
 * typed object, any serializable collection can take its place.
 */
using System.Collections.Generic;

namespace MIDANIX.Utils
{
    public class ResponseCanvasBarras
    {
        public string type { get; set; }

        public object dataPoints { get; set; }

        public ResponseCanvasBarras()
        {
            this.type = "column";
            this.dataPoints = new List<object>();
        }
    }
    public class ResponseCanvasPie
    {
        public string type { get; set; }

        public object dataPoints { get; set; }

        public bool showInLegend { get; set; }

        public string toolTipContent { get; set; }

        public string yValueFormatString { get; set; }

        public string legendText { get; set; }

        public ResponseCanvasPie()
        {
            this.type = "pie";
            this.dataPoints = new List<object>();
            // The pie's tooltip, value format and legend text are template strings that are stored
            // as given; nothing here expands their placeholders.
            this.showInLegend = true;
            this.toolTipContent = "{y} - #percent %";
            this.yValueFormatString = "#0.#,,. Horas";
            this.legendText = "{indexLabel}";
        }
    }
}
