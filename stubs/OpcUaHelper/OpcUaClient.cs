// Stand-in for OpcUaHelper.OpcUaClient of the OPC UA client library that no registry serves
// (see README.md). It speaks one line of tab-separated text per request to the stand-in PLC
// (stubs/PlcStandIn) at the host and port of an opc.tcp://host:port URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Opc.Ua;

namespace OpcUaHelper
{
    public class OpcUaClient
    {
        private TcpClient tcp;
        private StreamReader reader;
        private StreamWriter writer;

        public bool Connected { get; private set; }

        /// <summary>Has finished when it returns; a server that cannot be reached leaves Connected false.</summary>
        public void ConnectServer(string serverUrl)
        {
            Disconnect();
            Uri uri = new Uri(serverUrl);
            try
            {
                tcp = new TcpClient(uri.Host, uri.Port);
            }
            catch (SocketException)
            {
                return;
            }
            reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
            writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            Connected = true;
        }

        public void Disconnect()
        {
            Connected = false;
            tcp?.Close();
            tcp = null;
        }

        public DataValue ReadNode(string nodeId)
        {
            string[] answer = Ask("READ", nodeId);
            if (answer.Length < 3)
                return new DataValue(new StatusCode(answer[0]), new Variant(null, null));
            BuiltInType type = (BuiltInType)Enum.Parse(typeof(BuiltInType), answer[1]);
            return new DataValue(new StatusCode(answer[0]), new Variant(TypeInfo.Parse(type, answer[2]), new TypeInfo(type)));
        }

        public List<DataValue> ReadNodes(NodeId[] nodeIds) => nodeIds.Select(nodeId => ReadNode(nodeId.ToString())).ToList();

        public Task<List<DataValue>> ReadNodesAsync(NodeId[] nodeIds) => Task.Run(() => ReadNodes(nodeIds));

        /// <summary>Writes every value; false when the server refused any of them.</summary>
        public bool WriteNodes(string[] nodeIds, object[] values)
        {
            bool allGood = true;
            for (int i = 0; i < nodeIds.Length; i++)
                allGood &= Ask("WRITE", nodeIds[i], TypeInfo.GetBuiltInType(values[i]).ToString(), TypeInfo.Format(values[i]))[0] == "Good";
            return allGood;
        }

        public ReferenceDescription[] BrowseNodeReference(string nodeId)
        {
            string[] answer = Ask("BROWSE", nodeId);
            List<ReferenceDescription> references = new List<ReferenceDescription>();
            for (int i = 0; i + 2 < answer.Length; i += 3)
                references.Add(new ReferenceDescription
                {
                    NodeId = new NodeId(answer[i]),
                    NodeClass = (NodeClass)Enum.Parse(typeof(NodeClass), answer[i + 1]),
                    BrowseName = new QualifiedName { Name = answer[i + 2] },
                    DisplayName = new LocalizedText { Text = answer[i + 2] }
                });
            return references.ToArray();
        }

        private string[] Ask(params string[] fields)
        {
            lock (this)
            {
                if (!Connected)
                    throw new InvalidOperationException("Not connected to a server");
                writer.WriteLine(string.Join("\t", fields));
                string line = reader.ReadLine();
                if (line == null)
                    throw new IOException("The server closed the connection");
                return line.Split('\t');
            }
        }
    }
}
