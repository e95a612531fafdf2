/*
 * Holds three strings with no serialization mapping; each starts null.
 */
using QUANETIX.BT.Common;
using System;

namespace QUANETIX.BT.Framework
{
    public class CheckData
    {
        public string ProjectName { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

    }
}
