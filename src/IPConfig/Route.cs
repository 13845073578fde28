/*
 * Holds one routing-table entry as display strings. persistent and ifIndex read "n/a" until set.
 */
namespace IPConfig
{
    public class Route
    {
        public string address;
        public string subnet;
        public string nexthop;
        public string metric;
        public string persistent;
        public string ifIndex;

        public Route()
        {
            this.persistent = "n/a";
            this.ifIndex = "n/a";
        }
    }
}
