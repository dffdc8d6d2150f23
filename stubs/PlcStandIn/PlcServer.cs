// Stand-in PLC (see README.md): the address space of a PLC's OPC UA server, Root (i=84) ->
// Objects (i=85) -> PLC (ns=2;s=PLC) -> one typed variable per line of tags.txt, served to
// the client stand-in (stubs/OpcUaHelper) one tab-separated line per request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Opc.Ua;

namespace PlcStandIn
{
    public class PlcServer
    {
        private class Node
        {
            public string Id, Name;
            public NodeClass NodeClass;
            public BuiltInType Type;
            public object Value;
            public List<Node> Children = new List<Node>();
        }

        private readonly Dictionary<string, Node> nodes = new Dictionary<string, Node>();
        private TcpListener listener;

        /// <summary>Each line: name, type, start value; blank lines and lines starting with # are skipped.</summary>
        public PlcServer(IEnumerable<string> tagLines)
        {
            // Root here holds only Objects, whereas in an OPC UA address space Root (i=84) also
            // holds Types (i=86) and Views (i=87), so a browse of Root gives one child here.
            Node root = Add(null, "i=84", "Root", NodeClass.Object);
            Node plc = Add(Add(root, "i=85", "Objects", NodeClass.Object), "ns=2;s=PLC", "PLC", NodeClass.Object);
            foreach (string[] tag in tagLines.Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(t => t.Length > 0 && !t[0].StartsWith("#")))
            {
                Node variable = Add(plc, "ns=2;s=" + tag[0], tag[0], NodeClass.Variable);
                variable.Type = (BuiltInType)Enum.Parse(typeof(BuiltInType), tag[1]);
                variable.Value = TypeInfo.Parse(variable.Type, tag[2]);
            }
        }

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one. Returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception ex) when (ex is SocketException || ex is InvalidOperationException) { } // stopped
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop() => listener.Stop();

        /// <summary>Sets a variable by name, as the PLC's own program sets an output.</summary>
        public void Set(string name, string text)
        {
            lock (nodes)
            {
                Node variable = nodes["ns=2;s=" + name];
                variable.Value = TypeInfo.Parse(variable.Type, text);
            }
        }

        public object Get(string name)
        {
            lock (nodes)
                return nodes["ns=2;s=" + name].Value;
        }

        private Node Add(Node parent, string id, string name, NodeClass nodeClass)
        {
            Node node = new Node { Id = id, Name = name, NodeClass = nodeClass };
            nodes[id] = node;
            parent?.Children.Add(node);
            return node;
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true })
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        writer.WriteLine(Answer(line.Split('\t')));
                }
                catch (IOException) { }
            }
        }

        private string Answer(string[] request)
        {
            lock (nodes)
            {
                nodes.TryGetValue(request.Length > 1 ? request[1] : "", out Node node);
                switch (request[0])
                {
                    case "BROWSE":
                        // An unknown node answers an empty line, which the client reads as no
                        // references; an OPC UA server answers such a browse with the status
                        // BadNodeIdUnknown instead.
                        return node == null ? "" : string.Join("\t", node.Children.Select(c => c.Id + "\t" + c.NodeClass + "\t" + c.Name));
                    case "READ":
                        if (node == null)
                            return "BadNodeIdUnknown";
                        if (node.NodeClass != NodeClass.Variable)
                            return "BadAttributeIdInvalid";
                        return "Good\t" + node.Type + "\t" + TypeInfo.Format(node.Value);
                    case "WRITE":
                        if (node == null)
                            return "BadNodeIdUnknown";
                        if (node.NodeClass != NodeClass.Variable || request[2] != node.Type.ToString())
                            return "BadTypeMismatch";
                        node.Value = TypeInfo.Parse(node.Type, request[3]);
                        Console.WriteLine(node.Name + " := " + request[3]);
                        return "Good";
                    default:
                        return "BadServiceUnsupported";
                }
            }
        }
    }
}
