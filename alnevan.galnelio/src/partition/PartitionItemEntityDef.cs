/*
 * Names one entity definition within an app, as held in a partition item's EntityDefs; both
 * strings start null and are stored unchecked.
 */
using System;

namespace alnevan.galnelio.partition
{
    public class PartitionItemEntityDef
    {
        #region Fields
        private String _appName = default(String);
        private String _entityDefName = default(String);
        #endregion Fields

        #region Properties
        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public String EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }
        #endregion Properties
    }
}
