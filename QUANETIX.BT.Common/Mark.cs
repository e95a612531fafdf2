using System.Collections.Generic;
using System.util;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// One PDF of a merge and its bookmark: the title, the file, and where it sits in the outline.
    /// </summary>
    public class Mark
    {
        public string Title { get; set; }
        public string FilePath { get; set; }
        public int Level { get; set; }
        public int Classify1 { get; set; }
        public int Classify2 { get; set; }
        public int Page { get; set; }
        /// <summary>Child outline entries, in the outline type of the served iTextSharp port.</summary>
        public List<INullValueDictionary<string, object>> Kids { get; set; } = new List<INullValueDictionary<string, object>>();
    }
}
