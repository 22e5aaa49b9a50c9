/*
 * Data for one recently used partition, with DisplayPath building its display label from the
 * fields and the two Show flags.
 */
using System;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.partition
{
    public class RecentPartitionItem 
    {
        public string DomainKey { get; set; }
        public long Id { get; set; }
        public string Label { get; set; }
        public string Path { get; set; }
        public string Number { get; set; }
        public bool ShowNumber { get; set; }
        public bool ShowDomain { get; set; }

        /// <summary>
        /// Adds a "DomainKey: " prefix only when ShowDomain is set and Path differs from DomainKey,
        /// then adds a "Number - " prefix when ShowNumber is set and Number is not empty. Example:
        /// DomainKey "D", Path "P", Number "7", Label "L", both flags on, gives "D: 7 - L".
        /// </summary>
        public string DisplayPath
        {
            get
            {
                StringBuilder displayPath = new StringBuilder();

                if (ShowDomain && Path != DomainKey)
                {
                    displayPath.AppendFormat("{0}: ", DomainKey);
                }
                if (ShowNumber && !String.IsNullOrEmpty(Number))
                {
                    displayPath.AppendFormat("{0} - ", Number);
                }

                displayPath.Append(Label);

                return displayPath.ToString();
            }
        }
    }
}
