/*
 * Describes a folder by id, partition id, name, partition path, UTC creation time and a project
 * flag. Path joins the partition path and the name with one backslash.
 */
using System;

namespace alnevan.galnelio.file
{
    public class Folder
    {
        private long _id;
        private long _partitionId;
        private string _name;
        private string _partitionPath;
        private DateTime _createdDateTimeUtc;
        private bool _isProjectFolder;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string PartitionPath
        {
            get { return _partitionPath; }
            set { _partitionPath = value; }
        }

        public string Path
        {
            get
            {
                // A backslash is added only when PartitionPath lacks a trailing one, so Root\ with
                // Docs and Root with Docs both give Root\Docs. An empty PartitionPath gives \Docs,
                // and a null one throws on EndsWith.
                if (PartitionPath.EndsWith("\\"))
                    return PartitionPath + Name;
                return PartitionPath + "\\" + Name;
            }
        }

        public DateTime CreatedDateTimeUtc
        {
            get { return _createdDateTimeUtc; }
            set { _createdDateTimeUtc = value; }
        }

        public bool IsProjectFolder
        {
            get { return _isProjectFolder; }
            set { _isProjectFolder = value; }
        }
    }
}
