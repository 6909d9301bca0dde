// Stand-in for System.Management (WMI), which asks the Windows WMI service; this machine has none,
// and Mono's own System.Management throws NotImplementedException. Only the members the program
// calls are here. It knows the two network adapter classes and answers them from this machine's
// own adapters (System.Net.NetworkInformation):
// - Win32_NetworkAdapterConfiguration: "IPAddress" and "IPSubnet" (string[], the IPv4 addresses
//   and their masks, null for an adapter without one), as BroadcastDevice.GetSubnetMask reads them;
// - Win32_NetworkAdapter: "Name" (the adapter's description) and "NetEnabled" (the adapter is up).
// Any other class throws, as WMI does for a class it lacks ("Invalid class").
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string _className;

        public ManagementClass(string path)
        {
            _className = path.Substring(path.LastIndexOf(':') + 1);
        }

        public ManagementObjectCollection GetInstances()
        {
            bool configuration = string.Equals(_className, "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase);
            if (!configuration && !string.Equals(_className, "Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Invalid class " + _className);
            }
            List<ManagementObject> instances = new List<ManagementObject>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                ManagementObject instance = new ManagementObject();
                if (configuration)
                {
                    UnicastIPAddressInformation[] ipv4 = adapter.GetIPProperties().UnicastAddresses
                        .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
                    instance.Properties.Add("IPAddress", ipv4.Length == 0 ? null : ipv4.Select(a => a.Address.ToString()).ToArray());
                    instance.Properties.Add("IPSubnet", ipv4.Length == 0 ? null : ipv4.Select(a => a.IPv4Mask.ToString()).ToArray());
                }
                else
                {
                    instance.Properties.Add("Name", adapter.Description);
                    instance.Properties.Add("NetEnabled", adapter.OperationalStatus == OperationalStatus.Up);
                }
                instances.Add(instance);
            }
            return new ManagementObjectCollection(instances);
        }
    }

    /// <summary>
    /// A WQL query "SELECT ... FROM class [WHERE property = value]" over the classes above.
    /// </summary>
    public class ManagementObjectSearcher
    {
        private readonly string _query;

        public ManagementObjectSearcher(string query)
        {
            _query = query;
        }

        public ManagementObjectSearcher(string scope, string query)
            : this(query)
        {
        }

        public ManagementObjectCollection Get()
        {
            Match query = Regex.Match(_query, @"\bFROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*=\s*'?([^']*?)'?\s*$)?", RegexOptions.IgnoreCase);
            if (!query.Success)
            {
                throw new NotSupportedException("Invalid query " + _query);
            }
            IEnumerable<ManagementObject> instances = new ManagementClass(query.Groups[1].Value).GetInstances().Cast<ManagementObject>();
            if (query.Groups[2].Success)
            {
                instances = instances.Where(o => string.Equals(Convert.ToString(o[query.Groups[2].Value]), query.Groups[3].Value, StringComparison.OrdinalIgnoreCase));
            }
            return new ManagementObjectCollection(instances.ToList());
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> _properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData property;
                if (!_properties.TryGetValue(propertyName, out property))
                {
                    throw new NotSupportedException("Not found " + propertyName);
                }
                return property;
            }
        }

        internal void Add(string name, object value)
        {
            _properties[name] = new PropertyData(value);
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
