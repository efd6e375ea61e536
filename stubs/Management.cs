// Stand-in for WMI's System.Management, which Mono lacks: the Win32_NetworkAdapter instances are
// the connections named in the registry, found by the NetConnectionID in a query's condition.
using System;
using System.Collections.Generic;
using System.Text;
using Stubs;

namespace System.Management
{
    public class SelectQuery
    {
        public SelectQuery(string className, string condition)
        {
            ClassName = className;
            Condition = condition;
        }

        internal string ClassName { get; private set; }

        internal string Condition { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// Understands one condition, NetConnectionID = 'value', in which \\ and \' stand for
        /// a backslash and a quote.
        /// </summary>
        public List<ManagementObject> Get()
        {
            List<ManagementObject> found = new List<ManagementObject>();
            int equals = query.Condition.IndexOf('=');
            if (query.ClassName != "Win32_NetworkAdapter" || equals < 0 ||
                query.Condition.Substring(0, equals).Trim() != "NetConnectionID")
            {
                return found;
            }
            StringBuilder id = new StringBuilder();
            for (int i = query.Condition.IndexOf('\'', equals) + 1; i < query.Condition.Length && query.Condition[i] != '\''; i++)
            {
                if (query.Condition[i] == '\\')
                {
                    i++;
                }
                id.Append(query.Condition[i]);
            }
            if (NetworkConnections.Names().Contains(id.ToString()))
            {
                found.Add(new ManagementObject(id.ToString()));
            }
            return found;
        }
    }

    public class ManagementObject
    {
        private readonly string netConnectionId;

        internal ManagementObject(string netConnectionId)
        {
            this.netConnectionId = netConnectionId;
        }

        /// <summary>Win32_NetworkAdapter's Enable and Disable, which return 0 on success.</summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "Enable" && methodName != "Disable")
            {
                throw new ArgumentException("Win32_NetworkAdapter has no method " + methodName);
            }
            NetworkConnections.SetEnabled(netConnectionId, methodName == "Enable");
            return 0u;
        }
    }
}
