// Stand-in for WMI (System.Management), the service of a terminal server that can't be had here.
// It serves Win32_Process from the same servers' files as the Terminal Server stand-in
// (stubs/wtsapi): the folder named by TSU_SERVERS holds one folder per server, whose
// "processes" file lists its processes and whose "accounts" file who may connect.
// Only the members that Process/ProcessesServer.cs calls are here.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementScope
    {
        private readonly ConnectionOptions options;

        /// <summary>\\SERVER\root\cimv2 is the folder of SERVER under TSU_SERVERS.</summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
            this.options = options;
            Match m = Regex.Match(path, @"^\\\\([^\\]+)\\root\\cimv2$", RegexOptions.IgnoreCase);
            if (m.Success)
                Folder = Path.Combine(Environment.GetEnvironmentVariable("TSU_SERVERS") ?? "", m.Groups[1].Value);
        }

        internal string Folder { get; private set; }

        public bool IsConnected { get; private set; }

        /// <summary>Refuses a server that is not there and a logon that its accounts file lacks.</summary>
        public void Connect()
        {
            if (Folder == null || !Directory.Exists(Folder))
                throw new COMException("The RPC server is unavailable.", unchecked((int)0x800706BA));
            string logon = options.Username + "\t" + options.Password;
            if (!Lines(Path.Combine(Folder, "accounts")).Any(l => l == logon))
                throw new UnauthorizedAccessException("Access is denied.");
            IsConnected = true;
        }

        /// <summary>The file's lines without comments and blank lines.</summary>
        internal static IEnumerable<string> Lines(string file)
        {
            if (!File.Exists(file)) return new string[0];
            return File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"));
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        /// <summary>The columns of a processes line, by the Win32_Process property each one serves.</summary>
        private static readonly string[] Columns = { "ProcessID", "SessionId", "Owner", "Name", "ExecutablePath",
            "WorkingSetSize", "PeakWorkingSetSize", "PageFileUsage", "PeakPageFileUsage", "VirtualSize",
            "ThreadCount", "HandleCount" };

        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        /// <summary>
        /// Runs "SELECT list FROM Win32_Process [WHERE ProcessID = N]": each process gives an
        /// object holding the selected properties only.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            if (!scope.IsConnected) scope.Connect();
            Match m = Regex.Match(query.QueryString,
                @"^\s*select\s+(.+?)\s+from\s+Win32_Process(?:\s+where\s+ProcessID\s*=\s*(\d+))?\s*$",
                RegexOptions.IgnoreCase);
            if (!m.Success) throw new ManagementException("Invalid query");
            string[] selected = m.Groups[1].Value.Trim() == "*"
                ? Columns
                : m.Groups[1].Value.Split(',').Select(p => p.Trim()).ToArray();
            string file = Path.Combine(scope.Folder, "processes");
            var result = new List<ManagementObject>();
            foreach (string line in ManagementScope.Lines(file))
            {
                string[] cells = line.Split('\t');
                if (m.Groups[2].Success && cells[0] != m.Groups[2].Value) continue;
                var properties = new List<PropertyData>();
                foreach (string name in selected)
                {
                    int i = Array.FindIndex(Columns, c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
                    object value = i < 0 || i >= cells.Length || cells[i] == "-" ? null : cells[i];
                    properties.Add(new PropertyData(i < 0 ? name : Columns[i], value));
                }
                result.Add(new ManagementObject(file, cells[0], properties));
            }
            return new ManagementObjectCollection(result);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class ManagementObject
    {
        private readonly string file;
        private readonly string pid;

        internal ManagementObject(string file, string pid, List<PropertyData> properties)
        {
            this.file = file;
            this.pid = pid;
            Properties = properties;
        }

        public List<PropertyData> Properties { get; private set; }

        /// <summary>A property that the query did not select is not there, as in WMI.</summary>
        public object this[string propertyName]
        {
            get
            {
                PropertyData p = Properties.Find(d => d.Name == propertyName);
                if (p == null) throw new ManagementException("Not found");
                return p.Value;
            }
        }

        /// <summary>Terminate removes the process from its server's processes file.</summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "Terminate") throw new ManagementException("Method not found");
            File.WriteAllLines(file, File.ReadAllLines(file).Where(l => l.StartsWith("#") || l.Split('\t')[0] != pid));
            return 0u;
        }
    }
}
