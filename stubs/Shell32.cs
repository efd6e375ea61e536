// Stand-in for the Windows shell's Shell32 COM library: NameSpace(3) is the Control Panel, which
// holds the folder "Network Connections" with one item for each connection named in the registry.
// Each item has the verb "Disa&ble" while its connection is enabled and "En&able" while it is not.
using System.Collections.Generic;
using Stubs;

namespace Shell32
{
    public class Shell
    {
        private const int ControlPanel = 3;

        public Folder NameSpace(object folder)
        {
            if (!ControlPanel.Equals(folder))
            {
                return null;
            }
            Folder networkConnections = new Folder();
            foreach (string name in NetworkConnections.Names())
            {
                networkConnections.Items().Add(new FolderItem2(name));
            }
            Folder controlPanel = new Folder();
            controlPanel.Items().Add(new FolderItem("Network Connections", networkConnections));
            return controlPanel;
        }
    }

    public class Folder
    {
        private readonly FolderItems items = new FolderItems();

        public FolderItems Items()
        {
            return items;
        }
    }

    public class FolderItems : List<FolderItem>
    {
    }

    public class FolderItem
    {
        public FolderItem(string name, object folder)
        {
            Name = name;
            GetFolder = folder;
        }

        public string Name { get; private set; }

        public object GetFolder { get; private set; }

        public virtual FolderItemVerbs Verbs()
        {
            return new FolderItemVerbs();
        }
    }

    /// <summary>A network connection in the "Network Connections" folder.</summary>
    public class FolderItem2 : FolderItem
    {
        public FolderItem2(string connection) : base(connection, null)
        {
        }

        public override FolderItemVerbs Verbs()
        {
            FolderItemVerbs verbs = new FolderItemVerbs();
            verbs.Add(new FolderItemVerb(Name));
            return verbs;
        }
    }

    public class FolderItemVerbs : List<FolderItemVerb>
    {
    }

    public class FolderItemVerb
    {
        private readonly string connection;
        private readonly bool enables;

        public FolderItemVerb(string connection)
        {
            this.connection = connection;
            enables = !NetworkConnections.IsEnabled(connection);
            Name = enables ? "En&able" : "Disa&ble";
        }

        public string Name { get; private set; }

        public void DoIt()
        {
            NetworkConnections.SetEnabled(connection, enables);
        }
    }
}
