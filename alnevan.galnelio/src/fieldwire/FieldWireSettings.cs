/*
 * Plain holder for a folder partition id, an installed flag, a sync-enabled flag, the last sync
 * time and a sync account's id, key and label; each property only reads and writes its backing
 * field, with no checks or defaults beyond the type's own.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.fieldwire
{
    /// <summary>
    /// This class represents the FieldWireSettings
    /// </summary>
   public class FieldWireSettings
    {
        private long _folderPartitionId;

        private bool _isFieldWireInstalled;
        /// <summary>
        /// Until set this is DateTime.MinValue with Kind Unspecified, the same value an explicit
        /// assignment of that instant would give.
        /// </summary>
        private DateTime _lastSyncDateTime;

        private bool _syncWithFieldWire;
        private long _fieldWireSyncAccountId;
        /// <summary>
        /// The key and label strings start as null, not empty, until assigned.
        /// </summary>
        private string _fieldWireSyncAccountKey;
        private string _fieldWireSyncAccountLabel;


       
        public long FolderPartitionId
        {
            get { return _folderPartitionId; }
            set { _folderPartitionId = value; }
        }

        public bool IsFieldWireInstalled
        {
            get { return _isFieldWireInstalled; }
            set { _isFieldWireInstalled = value; }
        }

        
        public DateTime LastSyncDateTime
        {
            get { return _lastSyncDateTime; }
            set { _lastSyncDateTime = value; }
        }





        public bool SyncWithFieldWire
        {
            get { return _syncWithFieldWire; }
            set { _syncWithFieldWire = value; }
        }


        public long FieldWireSyncAccountId
        {
            get { return _fieldWireSyncAccountId; }
            set { _fieldWireSyncAccountId = value; }
        }

        public string FieldWireSyncAccountKey
        {
            get { return _fieldWireSyncAccountKey; }
            set { _fieldWireSyncAccountKey = value; }
        }

        public string FieldWireSyncAccountLabel
        {
            get { return _fieldWireSyncAccountLabel; }
            set { _fieldWireSyncAccountLabel = value; }
        }

    }
}
