// Stand-in for the USE_Monitor ActiveX control and its USE server: it answers from the call centre its caller fills in.
// Status codes: 0 logged out, 1 idle, 2 alerting, 3 busy inbound, 4 busy outbound, 5 ACW, 6 OW.
// resType 1: agents, 2: devices. Return codes: 0 done, 1 not connected, 2 no such service, agent, device or trunk group, or no next one.
namespace USE_MONITORLib
{
    public class USE_MonitorClass : _DUSE_Monitor
    {
        public const int Done = 0, NotConnected = 1, NotFound = 2;

        public class Service
        {
            public string Name;
            public bool AgentResource;
            public string[] ResourceIDs;
            public int QueuedCalls, MaxQueueTime;
        }

        public class Resource
        {
            public string ID, CustPhone, StartTime, LoginTime;
            public bool IsAgent;
            public int Status, VipGrade, TradeType, CallCount;
        }

        public class TrunkGroup
        {
            public int ID, TotalLines, BusyLines, BusyTime;
        }

        public System.Collections.Generic.List<Service> Services = new System.Collections.Generic.List<Service>();

        public System.Collections.Generic.List<Resource> Resources = new System.Collections.Generic.List<Resource>();

        public System.Collections.Generic.List<TrunkGroup> TrunkGroups = new System.Collections.Generic.List<TrunkGroup>();

        // Each message delivered, as "source>agent: text".
        public System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        public int TrueData;

        private bool connected;

        private System.Collections.Generic.Dictionary<string, int> cursors = new System.Collections.Generic.Dictionary<string, int>();

        public bool msgboxflag { get; set; }

        public string serverip { get; set; }

        // Sets the control's ActiveX object as AxHost does on Windows, without the event sink.
        public void AttachTo(System.Windows.Forms.AxHost control)
        {
            System.Array.Find(control.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), f => f.FieldType == typeof(_DUSE_Monitor)).SetValue(control, this);
        }

        public int Init(string uSEServer)
        {
            this.connected = !string.IsNullOrEmpty(uSEServer);
            this.serverip = this.connected ? uSEServer : this.serverip;
            return this.Answer(true);
        }

        public int Stop()
        {
            this.connected = false;
            return Done;
        }

        public void SetTrueData(int isTrueData)
        {
            this.TrueData = isTrueData;
        }

        private int Answer(bool found)
        {
            return !this.connected ? NotConnected : found ? Done : NotFound;
        }

        // The agents (or devices) of a service, null when there is no such service.
        private System.Collections.Generic.List<Resource> ResourcesOf(string serviceReq, bool agents)
        {
            Service service = this.Services.Find(s => s.Name == serviceReq);
            return service == null ? null : this.Resources.FindAll(r => r.IsAgent == agents && System.Array.IndexOf(service.ResourceIDs, r.ID) >= 0);
        }

        private static int CountStatus(System.Collections.Generic.List<Resource> resources, int status, int orStatus = -1)
        {
            return resources.FindAll(r => r.Status == status || r.Status == orStatus).Count;
        }

        // Moves the cursor named key to the first of items, or to the one after it, and reads it into value.
        private int Walk<T, TValue>(string key, System.Collections.Generic.List<T> items, bool next, System.Func<T, TValue> select, ref TValue value, ref int count)
        {
            int position = -1;
            if (!this.connected || items == null || (next && !this.cursors.TryGetValue(key, out position)) || ++position >= items.Count)
            {
                return this.Answer(false);
            }
            this.cursors[key] = position;
            value = select(items[position]);
            count = items.Count;
            return Done;
        }

        private bool IsLast<T>(string key, System.Collections.Generic.List<T> items)
        {
            int position;
            return this.connected && items != null && this.cursors.TryGetValue(key, out position) && position == items.Count - 1;
        }

        public int GetFirstService(ref string service, ref int count)
        {
            return this.Walk("services", this.Services, false, s => s.Name, ref service, ref count);
        }

        public int GetNextService(ref string service)
        {
            int count = 0;
            return this.Walk("services", this.Services, true, s => s.Name, ref service, ref count);
        }

        public bool IsLastService()
        {
            return this.IsLast("services", this.Services);
        }

        public bool IsAgentResource(string serviceReq)
        {
            return this.connected && this.Services.Exists(s => s.Name == serviceReq && s.AgentResource);
        }

        private int WalkResources(string serviceReq, bool agents, bool next, ref string id, ref int status, ref int count)
        {
            Resource found = null;
            int code = this.Walk(agents + serviceReq, this.ResourcesOf(serviceReq, agents), next, r => r, ref found, ref count);
            id = code == Done ? found.ID : id;
            status = code == Done ? found.Status : status;
            return code;
        }

        public int GetFirstAgentByService(string serviceReq, ref string agentID, ref int agentStatus, ref int count)
        {
            return this.WalkResources(serviceReq, true, false, ref agentID, ref agentStatus, ref count);
        }

        public int GetNextAgentByService(string serviceReq, ref string agentID, ref int agentStatus)
        {
            int count = 0;
            return this.WalkResources(serviceReq, true, true, ref agentID, ref agentStatus, ref count);
        }

        public bool IsLastAgent(string serviceReq)
        {
            return this.IsLast(true + serviceReq, this.ResourcesOf(serviceReq, true));
        }

        public int GetFirstDeviceByService(string serviceReq, ref string deviceID, ref int deviceStatus, ref int count)
        {
            return this.WalkResources(serviceReq, false, false, ref deviceID, ref deviceStatus, ref count);
        }

        public int GetNextDeviceByService(string serviceReq, ref string deviceID, ref int deviceStatus)
        {
            int count = 0;
            return this.WalkResources(serviceReq, false, true, ref deviceID, ref deviceStatus, ref count);
        }

        public bool IsLastDevice(string serviceReq)
        {
            return this.IsLast(false + serviceReq, this.ResourcesOf(serviceReq, false));
        }

        private int StatusByID(string id, bool agent, ref int status)
        {
            Resource found = this.Resources.Find(r => r.ID == id && r.IsAgent == agent);
            int code = this.Answer(found != null);
            status = code == Done ? found.Status : status;
            return code;
        }

        public int GetAgentStatusByID(string agentID, ref int agentStatus)
        {
            return this.StatusByID(agentID, true, ref agentStatus);
        }

        public int GetDeviceStatusByID(string deviceID, ref int deviceStatus)
        {
            return this.StatusByID(deviceID, false, ref deviceStatus);
        }

        public int GetServiceStatistic(string serviceReq, ref int associateResources, ref int idleRecourceCount, ref int aCWRecourceCount, ref int alertingRecourceCount, ref int busyRecourceCount, ref int associateCalls, ref int queuedCalls, ref int processingCalls, ref int maxQueueTime, ref int owRecourceCount)
        {
            Service service = this.Services.Find(s => s.Name == serviceReq);
            int code = this.Answer(service != null);
            if (code == Done)
            {
                var resources = this.ResourcesOf(serviceReq, service.AgentResource);
                associateResources = resources.Count;
                idleRecourceCount = CountStatus(resources, 1);
                aCWRecourceCount = CountStatus(resources, 5);
                alertingRecourceCount = CountStatus(resources, 2);
                busyRecourceCount = CountStatus(resources, 3, 4);
                owRecourceCount = CountStatus(resources, 6);
                queuedCalls = service.QueuedCalls;
                processingCalls = busyRecourceCount;
                associateCalls = queuedCalls + processingCalls;
                maxQueueTime = service.MaxQueueTime;
            }
            return code;
        }

        public int GetAllServiceStatistic(ref int totalAgentResources, ref int idleAgentRecourceCount, ref int busyAgentRecourceCount, ref int totalDeviceResources, ref int idleDeviceRecourceCount, ref int busyDeviceRecourceCount, ref int associateCalls, ref int queuedCalls, ref int processingCalls)
        {
            int inbound = 0, outbound = 0;
            this.GetResourceCount(1, ref totalAgentResources, ref inbound, ref outbound, ref idleAgentRecourceCount);
            busyAgentRecourceCount = inbound + outbound;
            this.GetResourceCount(2, ref totalDeviceResources, ref inbound, ref outbound, ref idleDeviceRecourceCount);
            busyDeviceRecourceCount = inbound + outbound;
            if (this.connected)
            {
                queuedCalls = System.Linq.Enumerable.Sum(this.Services, s => s.QueuedCalls);
                processingCalls = System.Linq.Enumerable.Sum(this.Services, s => CountStatus(this.ResourcesOf(s.Name, s.AgentResource), 3, 4));
                associateCalls = queuedCalls + processingCalls;
            }
            return this.Answer(true);
        }

        public int GetResourceCount(int resType, ref int totalCount, ref int inboundCount, ref int outboundCount, ref int freeCount)
        {
            var resources = this.Resources.FindAll(r => r.IsAgent ? resType == 1 : resType == 2);
            if (this.connected)
            {
                totalCount = resources.Count;
                inboundCount = CountStatus(resources, 3);
                outboundCount = CountStatus(resources, 4);
                freeCount = CountStatus(resources, 1);
            }
            return this.Answer(true);
        }

        // One array entry per resource, at most resTotalCount; one bit of mask per array filled.
        public int GetResourceDetail(int resType, int resTotalCount, ref System.Object arrayResID, ref System.Object arrayResStatus, ref System.Object arrayCustPhone, ref System.Object arrayStartTime, ref System.Object arrayVipGrade, ref System.Object arrayTradeType, ref System.Object arrayCallCount, ref System.Object arrayLoginTime, ref int mask)
        {
            var resources = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Take(this.Resources.FindAll(r => r.IsAgent ? resType == 1 : resType == 2), resTotalCount));
            if (!this.connected)
            {
                return NotConnected;
            }
            arrayResID = resources.ConvertAll(r => r.ID).ToArray();
            arrayResStatus = resources.ConvertAll(r => r.Status).ToArray();
            arrayCustPhone = resources.ConvertAll(r => r.CustPhone).ToArray();
            arrayStartTime = resources.ConvertAll(r => r.StartTime).ToArray();
            arrayVipGrade = resources.ConvertAll(r => r.VipGrade).ToArray();
            arrayTradeType = resources.ConvertAll(r => r.TradeType).ToArray();
            arrayCallCount = resources.ConvertAll(r => r.CallCount).ToArray();
            mask = 0x7F;
            if (resType == 1)
            {
                arrayLoginTime = resources.ConvertAll(r => r.LoginTime).ToArray();
                mask |= 0x80;
            }
            return resources.Count;
        }

        public int GetFirstTrunkGroup(ref int trunkGroupID, ref int count)
        {
            return this.Walk("trunk groups", this.TrunkGroups, false, g => g.ID, ref trunkGroupID, ref count);
        }

        public int GetNextTrunkGroup(ref int trunkGroupID)
        {
            int count = 0;
            return this.Walk("trunk groups", this.TrunkGroups, true, g => g.ID, ref trunkGroupID, ref count);
        }

        public bool IsLastTrunkGroup()
        {
            return this.IsLast("trunk groups", this.TrunkGroups);
        }

        private int SumTrunkGroups(System.Collections.Generic.List<TrunkGroup> groups, ref int totalLines, ref int busyLines, ref int idleLines, ref int busyTime)
        {
            int code = this.Answer(groups.Count > 0);
            if (code == Done)
            {
                totalLines = System.Linq.Enumerable.Sum(groups, g => g.TotalLines);
                busyLines = System.Linq.Enumerable.Sum(groups, g => g.BusyLines);
                idleLines = totalLines - busyLines;
                busyTime = System.Linq.Enumerable.Sum(groups, g => g.BusyTime);
            }
            return code;
        }

        public int GetTrunkGroupStatistic(int trunkGroupID, ref int trunkGroupTotalLines, ref int trunkGroupBusyLines, ref int trunkGroupIdleLines, ref int trunkGroupBusyTime)
        {
            return this.SumTrunkGroups(this.TrunkGroups.FindAll(g => g.ID == trunkGroupID), ref trunkGroupTotalLines, ref trunkGroupBusyLines, ref trunkGroupIdleLines, ref trunkGroupBusyTime);
        }

        public int GetAllTrunkGroupStatistic(ref int trunkGroupTotalLines, ref int trunkGroupBusyLines, ref int trunkGroupIdleLines, ref int trunkGroupBusyTime)
        {
            return this.SumTrunkGroups(this.TrunkGroups, ref trunkGroupTotalLines, ref trunkGroupBusyLines, ref trunkGroupIdleLines, ref trunkGroupBusyTime);
        }

        // Delivers one message to each of the agents; none to deliver to answers 2.
        private int Deliver(string sourceID, System.Collections.Generic.List<Resource> agents, string message)
        {
            int code = this.Answer(agents != null && agents.Count > 0);
            for (int i = 0; code == Done && i < agents.Count; i++)
            {
                this.Messages.Add(sourceID + ">" + agents[i].ID + ": " + message);
            }
            return code;
        }

        public int SendMsgToAgent(string sourceID, string agentID, string message)
        {
            return this.Deliver(sourceID, this.Resources.FindAll(r => r.IsAgent && r.ID == agentID), message);
        }

        public int BroadcastMsgToServiceGroup(string sourceID, string serviceDesc, string message)
        {
            return this.Deliver(sourceID, this.ResourcesOf(serviceDesc, true), message);
        }

        public int BroadcastToAll(string sourceID, string message)
        {
            return this.Deliver(sourceID, this.Resources.FindAll(r => r.IsAgent && r.Status != 0), message);
        }

        public int ForceLogout(string agentID, string szMsg)
        {
            int code = this.SendMsgToAgent(string.Empty, agentID, szMsg);
            if (code == Done)
            {
                this.Resources.Find(r => r.IsAgent && r.ID == agentID).Status = 0;
            }
            return code;
        }
    }
}
