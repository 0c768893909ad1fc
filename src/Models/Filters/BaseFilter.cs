/*
 * Paging options plus a name list; Include starts as an empty list.
 */
using System.Collections.Generic;

namespace SyroRa.Models.Filters
{
    public class BaseFilter
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public List<string> Include { get; set; } = new List<string>();
    }
}
