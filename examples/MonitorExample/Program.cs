// Runs the jobs of AxUSE_Monitor on a small call centre held by the USE_MonitorClass stand-in.
namespace MonitorExample
{
    /// <summary>
    /// Main runs each kind of query once, in the order services, resources, trunk groups, messages,
    /// then Stop, and prints every return code next to the values it brought back.
    /// </summary>
    public static class Program
    {
        // Services Sales (agents 1001-1005), Support (agents 1005, 1006) and Fax (devices 8001, 8002); trunk groups 1, 2.
        public static USE_MONITORLib.USE_MonitorClass CallCentre()
        {
            USE_MONITORLib.USE_MonitorClass centre = new USE_MONITORLib.USE_MonitorClass();
            string[] ids = { "1001", "1002", "1003", "1004", "1005", "1006", "8001", "8002" };
            // Each status lines up with the id at the same index: 1001 idle, 1002 busy inbound,
            // 1003 ACW, 1004 alerting, 1005 OW, 1006 logged out, 8001 idle, 8002 busy outbound.
            int[] statuses = { 1, 3, 5, 2, 6, 0, 1, 4 };
            for (int i = 0; i < ids.Length; i++)
            {
                // Indexes 0 to 5 are agents and 6 and 7 are devices. The text fields end in the
                // index, so 1001 gets phone 555-0100, start 09:10 and login 08:00, and VipGrade
                // alternates 2, 3.
                centre.Resources.Add(new USE_MONITORLib.USE_MonitorClass.Resource { ID = ids[i], IsAgent = i < 6, Status = statuses[i], CustPhone = "555-010" + i, StartTime = "09:1" + i, VipGrade = 2 + i % 2, TradeType = 7, CallCount = 3 + i, LoginTime = "08:0" + i });
            }
            centre.Services.Add(new USE_MONITORLib.USE_MonitorClass.Service { Name = "Sales", AgentResource = true, ResourceIDs = new[] { "1001", "1002", "1003", "1004", "1005" }, QueuedCalls = 3, MaxQueueTime = 40 });
            centre.Services.Add(new USE_MONITORLib.USE_MonitorClass.Service { Name = "Support", AgentResource = true, ResourceIDs = new[] { "1005", "1006" }, QueuedCalls = 1, MaxQueueTime = 15 });
            // Fax leaves AgentResource false, so its members are walked as devices.
            centre.Services.Add(new USE_MONITORLib.USE_MonitorClass.Service { Name = "Fax", ResourceIDs = new[] { "8001", "8002" }, QueuedCalls = 2 });
            centre.TrunkGroups.Add(new USE_MONITORLib.USE_MonitorClass.TrunkGroup { ID = 1, TotalLines = 30, BusyLines = 12, BusyTime = 600 });
            centre.TrunkGroups.Add(new USE_MONITORLib.USE_MonitorClass.TrunkGroup { ID = 2, TotalLines = 10, BusyLines = 4, BusyTime = 100 });
            return centre;
        }

        public static void Main()
        {
            AxUSE_MONITORLib.AxUSE_Monitor monitor = new AxUSE_MONITORLib.AxUSE_Monitor();
            // This must come before any other call on monitor, since a wrapper with no ActiveX
            // object throws InvalidActiveXStateException, as the tests check.
            CallCentre().AttachTo(monitor);
            string service = null, id = null;
            int count = 0, status = 0, trunkGroup = 0, code;
            // One buffer serves every statistic call. GetAllServiceStatistic fills only nine
            // slots, so s[9] keeps the last service's value, and Show skips it because it gets
            // nine names.
            int[] s = new int[10];
            System.Console.WriteLine("Init: " + monitor.Init("localhost"));
            // A nonzero code, meaning not connected or no next service, ends the walk. The
            // position is kept between GetFirstService and the GetNextService calls.
            for (code = monitor.GetFirstService(ref service, ref count); code == 0; code = monitor.GetNextService(ref service))
            {
                bool agents = monitor.IsAgentResource(service);
                System.Console.WriteLine(service + (agents ? " agents:" : " devices:"));
                for (code = agents ? monitor.GetFirstAgentByService(service, ref id, ref status, ref count) : monitor.GetFirstDeviceByService(service, ref id, ref status, ref count); code == 0; code = agents ? monitor.GetNextAgentByService(service, ref id, ref status) : monitor.GetNextDeviceByService(service, ref id, ref status))
                {
                    System.Console.WriteLine("  " + id + " status " + status);
                }
                // For Sales this prints resources 5, idle 1, ACW 1, alerting 1, busy 1, calls 4 (3
                // queued plus 1 processing).
                Show("  statistic", monitor.GetServiceStatistic(service, ref s[0], ref s[1], ref s[2], ref s[3], ref s[4], ref s[5], ref s[6], ref s[7], ref s[8], ref s[9]), "resources idle ACW alerting busy calls queued processing max-queue-time OW", s);
            }
            Show("All services", monitor.GetAllServiceStatistic(ref s[0], ref s[1], ref s[2], ref s[3], ref s[4], ref s[5], ref s[6], ref s[7], ref s[8]), "agents idle busy devices idle busy calls queued processing", s);
            Show("Agents", monitor.GetResourceCount(1, ref s[0], ref s[1], ref s[2], ref s[3]), "total inbound outbound free", s);
            object[] a = new object[8];
            // Each array argument comes back as an array with one entry per agent, at most 10. The
            // return value is that count, and count receives the mask.
            code = monitor.GetResourceDetail(1, 10, ref a[0], ref a[1], ref a[2], ref a[3], ref a[4], ref a[5], ref a[6], ref a[7], ref count);
            for (int i = 0; i < code; i++)
            {
                // Row i takes entry i of each of the eight arrays, and the cast lets GetValue read
                // string and int arrays alike.
                System.Console.WriteLine("  " + string.Join(" | ", System.Array.ConvertAll(a, array => ((System.Array)array).GetValue(i))));
            }
            for (code = monitor.GetFirstTrunkGroup(ref trunkGroup, ref count); code == 0; code = monitor.GetNextTrunkGroup(ref trunkGroup))
            {
                Show("Trunk group " + trunkGroup, monitor.GetTrunkGroupStatistic(trunkGroup, ref s[0], ref s[1], ref s[2], ref s[3]), "lines busy idle busy-time", s);
            }
            Show("All trunk groups", monitor.GetAllTrunkGroupStatistic(ref s[0], ref s[1], ref s[2], ref s[3]), "lines busy idle busy-time", s);
            System.Console.WriteLine("SendMsgToAgent: " + monitor.SendMsgToAgent("supervisor", "1001", "Take the next call"));
            System.Console.WriteLine("BroadcastMsgToServiceGroup: " + monitor.BroadcastMsgToServiceGroup("supervisor", "Sales", "Queue is growing"));
            System.Console.WriteLine("ForceLogout: " + monitor.ForceLogout("1002", "Shift over"));
            // After Stop the control answers 1, not connected, until Init is called again.
            System.Console.WriteLine("Stop: " + monitor.Stop());
        }

        private static void Show(string title, int code, string names, int[] values)
        {
            // Pairs the i-th space-separated name with values[i], so values needs at least as many
            // entries as there are names, and any extra entries are not printed.
            System.Console.WriteLine(title + " (" + code + "): " + string.Join(", ", System.Linq.Enumerable.Select(names.Split(' '), (name, i) => name + " " + values[i])));
        }
    }
}
