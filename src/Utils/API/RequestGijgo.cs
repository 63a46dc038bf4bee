/*
 * Recursive tree node model: each node carries an id, label, optional number, link, check state
 * and a nested list of child nodes.
 */
using System.Collections.Generic;

namespace MIDANIX.Utils
{
    public class RequestGijgo
    {
        public int id { get; set; }
        public string text { get; set; }
        public long? population { get; set; }
        public string flagUrl { get; set; }

        public bool @checked { get; set; }
        public virtual List<RequestGijgo> children { get; set; }
    }
}
