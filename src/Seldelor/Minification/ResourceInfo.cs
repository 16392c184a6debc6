/*
 * Mutable bag of resource metadata: a load-time timestamp alongside the delegate that reads a
 * fresh one, which Resource compares to detect changes.
 */
using System;
using System.Text;

namespace Seldelor.Minification
{
    internal struct ResourceInfo
    {
        public string VirtualPath { get; set; }
        public string PhysicalPath { get; set; }
        public Encoding Encoding { get; set; }
        public DateTime LastWriteTime { get; set; }
        public Func<string, DateTime> LastWriteTimeRetriever { get; set; }
    }
}
