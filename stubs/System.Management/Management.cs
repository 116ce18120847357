// Stand-in for the framework's System.Management (WMI), which throws off Windows: the searcher,
// its result collection and objects, with the members the program calls. A query is a WQL
// "SELECT <properties|*> FROM <class> [WHERE <property> = <value>]" in a scope; the instances come
// from this machine: Win32_Process from /proc, the disk classes from the disk description file
// (DiskDescription.cs).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        internal ManagementBaseObject(string className, Dictionary<string, object> properties)
        {
            ClassName = className;
            Properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        internal string ClassName { get; }

        internal Dictionary<string, object> Properties { get; }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        /// <summary>
        /// Like WMI, a property the class has not got, or the query did not select, is an error;
        /// a property without a value is null.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            if (!Properties.TryGetValue(propertyName, out var value))
            {
                throw new ManagementException("Not found: " + ClassName + "." + propertyName);
            }

            return value;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className, Dictionary<string, object> properties) : base(className, properties)
        {
        }

        /// <summary>
        /// The objects this one is associated with (a disk with its partitions, a partition with
        /// its disk and logical disk).
        /// </summary>
        internal List<ManagementObject> Related { get; } = new List<ManagementObject>();

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            return new ManagementObjectCollection(Related.Where(x => string.Equals(x.ClassName, relatedClass, StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(IEnumerable<ManagementBaseObject> objects)
        {
            _objects = objects.ToList();
        }

        public int Count => _objects.Count;

        public IEnumerator GetEnumerator() => _objects.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex _wql = new Regex(
            @"^\s*SELECT\s+(?<select>.+?)\s+FROM\s+(?<class>\w+)(\s+WHERE\s+(?<property>\w+)\s*=\s*(?<value>'[^']*'|""[^""]*""|\S+))?\s*$",
            RegexOptions.IgnoreCase);

        private readonly string _scope;
        private readonly string _query;

        public ManagementObjectSearcher(string queryString) : this(@"root\cimv2", queryString)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString)
        {
            _scope = scope;
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var match = _wql.Match(_query ?? "");
            if (!match.Success)
            {
                throw new ManagementException("Invalid query: " + _query);
            }

            IEnumerable<ManagementObject> objects = Instances(match.Groups["class"].Value);

            if (match.Groups["property"].Success)
            {
                var property = match.Groups["property"].Value;
                var value = match.Groups["value"].Value.Trim('\'', '"');
                objects = objects.Where(x => string.Equals(Convert.ToString(x.GetPropertyValue(property), CultureInfo.InvariantCulture), value, StringComparison.OrdinalIgnoreCase));
            }

            var select = match.Groups["select"].Value.Trim();
            if (select != "*")
            {
                var names = select.Split(',').Select(x => x.Trim()).ToList();
                objects = objects.Select(x => Project(x, names)).ToList();
            }

            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }

        private static ManagementObject Project(ManagementObject source, List<string> names)
        {
            var result = new ManagementObject(source.ClassName, names.ToDictionary(x => x, x => source.GetPropertyValue(x)));
            result.Related.AddRange(source.Related);
            return result;
        }

        /// <summary>
        /// The instances of a class in the searcher's scope ("root\cimv2" when none is given).
        /// </summary>
        private List<ManagementObject> Instances(string className)
        {
            var scope = (_scope ?? "").ToLowerInvariant();
            if (scope.StartsWith(@"\\"))
            {
                // "\\.\root\cimv2": the machine part is this machine.
                scope = scope.Substring(scope.IndexOf('\\', 2) + 1);
            }

            if (scope == @"root\cimv2" && className.Equals("Win32_Process", StringComparison.OrdinalIgnoreCase))
            {
                return Processes();
            }

            if (DiskDescription.Namespaces.TryGetValue(className, out var classScope) && classScope == scope)
            {
                return DiskDescription.Read()[className];
            }

            throw new ManagementException("Invalid class: " + scope + ":" + className);
        }

        /// <summary>
        /// The running processes, from /proc (none where there is no /proc).
        /// </summary>
        private static List<ManagementObject> Processes()
        {
            var processes = new List<ManagementObject>();
            if (!Directory.Exists("/proc"))
            {
                return processes;
            }

            foreach (var directory in Directory.GetDirectories("/proc"))
            {
                if (!uint.TryParse(Path.GetFileName(directory), out var processId))
                {
                    continue;
                }

                try
                {
                    var commandLine = File.ReadAllText(Path.Combine(directory, "cmdline")).Replace('\0', ' ').TrimEnd();
                    processes.Add(new ManagementObject("Win32_Process", new Dictionary<string, object>
                    {
                        ["ProcessId"] = processId,
                        ["Name"] = File.ReadAllText(Path.Combine(directory, "comm")).Trim(),
                        ["CommandLine"] = commandLine.Length == 0 ? null : commandLine
                    }));
                }
                catch (IOException)
                {
                    // The process ended while it was read.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            return processes;
        }
    }
}
