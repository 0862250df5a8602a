// Stand-in for the interop assembly of the USE_Monitor ActiveX control: the members that AxUSE_Monitor calls.
namespace USE_MONITORLib
{
    public interface _DUSE_Monitor
    {
        bool msgboxflag { get; set; }

        string serverip { get; set; }

        int GetResourceDetail(int resType, int resTotalCount, ref System.Object arrayResID, ref System.Object arrayResStatus, ref System.Object arrayCustPhone, ref System.Object arrayStartTime, ref System.Object arrayVipGrade, ref System.Object arrayTradeType, ref System.Object arrayCallCount, ref System.Object arrayLoginTime, ref int mask);

        int GetResourceCount(int resType, ref int totalCount, ref int inboundCount, ref int outboundCount, ref int freeCount);

        void SetTrueData(int isTrueData);

        int ForceLogout(string agentID, string szMsg);

        int GetDeviceStatusByID(string deviceID, ref int deviceStatus);

        bool IsLastDevice(string serviceReq);

        bool IsLastAgent(string serviceReq);

        int GetNextDeviceByService(string serviceReq, ref string deviceID, ref int deviceStatus);

        int GetFirstDeviceByService(string serviceReq, ref string deviceID, ref int deviceStatus, ref int count);

        bool IsAgentResource(string serviceReq);

        bool IsLastTrunkGroup();

        bool IsLastService();

        int GetNextAgentByService(string serviceReq, ref string agentID, ref int agentStatus);

        int GetFirstAgentByService(string serviceReq, ref string agentID, ref int agentStatus, ref int count);

        int BroadcastToAll(string sourceID, string message);

        int BroadcastMsgToServiceGroup(string sourceID, string serviceDesc, string message);

        int SendMsgToAgent(string sourceID, string agentID, string message);

        int GetFirstService(ref string service, ref int count);

        int Init(string uSEServer);

        int GetAgentStatusByID(string agentID, ref int agentStatus);

        int GetFirstTrunkGroup(ref int trunkGroupID, ref int count);

        int GetAllTrunkGroupStatistic(ref int trunkGroupTotalLines, ref int trunkGroupBusyLines, ref int trunkGroupIdleLines, ref int trunkGroupBusyTime);

        int GetTrunkGroupStatistic(int trunkGroupID, ref int trunkGroupTotalLines, ref int trunkGroupBusyLines, ref int trunkGroupIdleLines, ref int trunkGroupBusyTime);

        int GetNextTrunkGroup(ref int trunkGroupID);

        int GetAllServiceStatistic(ref int totalAgentResources, ref int idleAgentRecourceCount, ref int busyAgentRecourceCount, ref int totalDeviceResources, ref int idleDeviceRecourceCount, ref int busyDeviceRecourceCount, ref int associateCalls, ref int queuedCalls, ref int processingCalls);

        int GetServiceStatistic(string serviceReq, ref int associateResources, ref int idleRecourceCount, ref int aCWRecourceCount, ref int alertingRecourceCount, ref int busyRecourceCount, ref int associateCalls, ref int queuedCalls, ref int processingCalls, ref int maxQueueTime, ref int owRecourceCount);

        int GetNextService(ref string service);

        int Stop();
    }

    public interface _DUSE_MonitorEvents
    {
    }
}
