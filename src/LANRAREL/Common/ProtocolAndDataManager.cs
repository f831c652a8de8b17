/*
 * Holds a process-wide registry of protocol and protocol-data configuration entries, indexed by
 * numeric type and by name. InitProtocols must run first to fill the three maps. The lookup
 * methods only read the maps, and CreateConfProtocols packs the current entries back into a
 * ConfProtocols. Protocols and data keep separate type maps but share one name map, so any lookup
 * by name can hit either kind.
 */
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;

namespace LANRAREL.Common
{
    public class ProtocolAndDataManager
    {
        public static readonly ProtocolAndDataManager Instance = new ProtocolAndDataManager();

        /// <summary>
        /// Name index shared by both kinds; a ConfProtocol is stored here as a ConfProtocolData.
        /// </summary>
        private readonly Dictionary<string, ConfProtocolData> confNameMap = new Dictionary<string, ConfProtocolData>();
        private readonly Dictionary<int, ConfProtocolData> confDataMap = new Dictionary<int, ConfProtocolData>();
        private readonly Dictionary<int, ConfProtocol> confProtocolMap = new Dictionary<int, ConfProtocol>();

        private ProtocolAndDataManager()
        {
        }

        /// <summary>
        /// Replaces all entries. Dictionary.Add throws on a repeated type within one kind, or on
        /// any name repeated across both kinds, and the maps are then left partly filled.
        /// </summary>
        public void InitProtocols(IEnumerable<ConfProtocol> protocols, IEnumerable<ConfProtocolData> protocolData)
        {
            this.confDataMap.Clear();
            this.confProtocolMap.Clear();
            this.confNameMap.Clear();
            foreach (var protocol in protocols)
            {
                this.confProtocolMap.Add(protocol.type, protocol);
                this.confNameMap.Add(protocol.name, protocol);
            }

            foreach (var data in protocolData)
            {
                this.confDataMap.Add(data.type, data);
                this.confNameMap.Add(data.name, data);
            }
        }

        public ConfProtocolData GetConfProtocolOrData(string name)
        {
            return this.confNameMap.ContainsKey(name) ? this.confNameMap[name] : null;
        }

        public ConfProtocolData GetConfProtocolOrData(int dtype)
        {
            // A data entry wins over a protocol when both use the same type.
            return this.confDataMap.ContainsKey(dtype) ? this.confDataMap[dtype] : (this.confProtocolMap.ContainsKey(dtype) ? this.confProtocolMap[dtype] : null);
        }

        public bool IsProtocol(int dtype)
        {
            return !this.confDataMap.ContainsKey(dtype) && this.confProtocolMap.ContainsKey(dtype);
        }

        public ConfProtocol GetConfProtocol(string name)
        {
            if (this.confNameMap.ContainsKey(name))
            {
                var protocolData = this.confNameMap[name];
                // A name found in the shared map counts only if its type is also a protocol type.
                if (this.confProtocolMap.ContainsKey(protocolData.type))
                {
                    return this.confProtocolMap[protocolData.type];
                }
            }
            return null;
        }

        public ConfProtocol GetConfProtocol(int type)
        {
            return !this.confProtocolMap.ContainsKey(type) ? null : this.confProtocolMap[type];
        }

        public ConfProtocols CreateConfProtocols()
        {
            var confs = new ConfProtocols();
            confs.protocol = this.confProtocolMap.Values.ToArray();
            confs.protocoldata = this.confDataMap.Values.ToArray();
            return confs;
        }

    }

}
