// Stand-in for Windows' WMI (System.Management), which Mono does not implement. It answers the
// program's one query, the removable logical disks, with the folders under a media root: the
// folder named by the environment variable EVVEVAN_MEDIA_ROOT, else the folder where Linux mounts
// removable media (/media/<user>). Each folder is a drive named by its full path.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace System.Management
{
    public class SelectQuery
    {
        public SelectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher : Component
    {
        public ManagementObjectSearcher(SelectQuery query)
        {
            Query = query;
        }

        public SelectQuery Query { get; private set; }

        /// <summary>
        /// One object a folder under the media root; none when the root does not exist.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            string mediaRoot = Environment.GetEnvironmentVariable("EVVEVAN_MEDIA_ROOT");
            if (string.IsNullOrEmpty(mediaRoot))
                mediaRoot = Path.Combine("/media", Environment.UserName);

            List<ManagementObject> disks = new List<ManagementObject>();
            if (Directory.Exists(mediaRoot))
            {
                foreach (string folder in Directory.GetDirectories(mediaRoot))
                    disks.Add(new ManagementObject(folder));
            }
            return new ManagementObjectCollection(disks);
        }
    }

    /// <summary>
    /// The objects a query found; it holds nothing that needs releasing.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _Objects;

        public ManagementObjectCollection(List<ManagementObject> objects)
        {
            _Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _Objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : Component
    {
        private readonly string _Path;

        public ManagementObject(string path)
        {
            _Path = path;
        }

        /// <summary>
        /// "name" is the drive's full path and "volumename" its folder name; a folder has no
        /// volume serial number, so that and any other property are null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                switch (propertyName.ToLowerInvariant())
                {
                    case "name":
                        return _Path;
                    case "volumename":
                        return Path.GetFileName(_Path);
                    default:
                        return null;
                }
            }
        }
    }
}
