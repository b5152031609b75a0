/*
 * Row of the SchemaInfos table; CreateDatabase seeds it with Version 1.
 */
using System;

namespace BrileTor
{
    public class SchemaInfos
    {
        public long Id { get; set; }

        public long Version { get; set; }
    }
}
