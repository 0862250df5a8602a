namespace AxUSE_MONITORLib.Tests
{
    public class MonitorJobsTests
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so the centre already exists when it
        /// is attached below.
        /// </summary>
        private USE_MONITORLib.USE_MonitorClass centre = MonitorExample.Program.CallCentre();

        private AxUSE_Monitor monitor = new AxUSE_Monitor();

        public MonitorJobsTests()
        {
            // Attaching must precede Init, because every wrapper member needs the ActiveX object.
            this.centre.AttachTo(this.monitor);
            this.monitor.Init("localhost");
        }

        [Xunit.Fact]
        public void EveryJobNeedsTheActiveXObject()
        {
            // Never attached, so a method call, a property read and a property write each throw.
            AxUSE_Monitor detached = new AxUSE_Monitor();
            foreach (System.Action job in new System.Action[] { () => detached.Init("localhost"), () => detached.serverip.Trim(), () => detached.msgboxflag = true })
            {
                Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(job);
            }
        }

        [Xunit.Fact]
        public void ConnectsAndDisconnects()
        {
            int id = 0, count = 0;
            this.monitor.msgboxflag = true;
            this.monitor.SetTrueData(1);
            // msgboxflag set through the wrapper reads back, SetTrueData reaches the centre's
            // TrueData, and serverip keeps the "localhost" given to Init in the constructor.
            Xunit.Assert.Equal(new object[] { true, 1, "localhost" }, new object[] { this.monitor.msgboxflag, this.centre.TrueData, this.monitor.serverip });
            // After Stop the trunk walk answers 1 (not connected); Init("") also answers 1 and
            // leaves the control disconnected, so the walk after it still gives 1.
            Xunit.Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { this.monitor.Stop(), this.monitor.GetFirstTrunkGroup(ref id, ref count), this.monitor.Init(""), this.monitor.GetFirstTrunkGroup(ref id, ref count) });
        }

        [Xunit.Fact]
        public void WalksTheServices()
        {
            string service = null;
            int count = 0;
            Xunit.Assert.Equal(new object[] { 0, "Sales", 3, false }, new object[] { this.monitor.GetFirstService(ref service, ref count), service, count, this.monitor.IsLastService() });
            // The two GetNextService calls move to Support, then Fax, before service is read, so
            // it holds "Fax"; Fax is the last service, and a third call answers 2 (no next one).
            Xunit.Assert.Equal(new object[] { 0, 0, "Fax", true, 2 }, new object[] { this.monitor.GetNextService(ref service), this.monitor.GetNextService(ref service), service, this.monitor.IsLastService(), this.monitor.GetNextService(ref service) });
        }

        [Xunit.Fact]
        public void WalksTheAgentsOrDevicesOfAService()
        {
            string id = null;
            int status = -1, count = 0;
            Xunit.Assert.Equal(new[] { true, false }, new[] { this.monitor.IsAgentResource("Support"), this.monitor.IsAgentResource("Fax") });
            // Support's first agent is 1005, in status 6 (OW), and Support has 2 agents.
            Xunit.Assert.Equal(new object[] { 0, "1005", 6, 2 }, new object[] { this.monitor.GetFirstAgentByService("Support", ref id, ref status, ref count), id, status, count });
            Xunit.Assert.Equal(new object[] { 0, "1006", 0, true }, new object[] { this.monitor.GetNextAgentByService("Support", ref id, ref status), id, status, this.monitor.IsLastAgent("Support") });
            // After the device walk, id and status hold the second device, 8002, in status 4 (busy
            // outbound).
            Xunit.Assert.Equal(new[] { 0, 0 }, new[] { this.monitor.GetFirstDeviceByService("Fax", ref id, ref status, ref count), this.monitor.GetNextDeviceByService("Fax", ref id, ref status) });
            Xunit.Assert.Equal(new object[] { "8002", 4, true }, new object[] { id, status, this.monitor.IsLastDevice("Fax") });
        }

        [Xunit.Fact]
        public void ReadsStatusByID()
        {
            int agent = -1, device = -1;
            // 8001 is a device, so asking for it as an agent answers 2 and leaves agent at 5, the
            // status read for 1003.
            Xunit.Assert.Equal(new[] { 0, 0, 2 }, new[] { this.monitor.GetAgentStatusByID("1003", ref agent), this.monitor.GetDeviceStatusByID("8002", ref device), this.monitor.GetAgentStatusByID("8001", ref agent) });
            Xunit.Assert.Equal(new[] { 5, 4 }, new[] { agent, device });
        }

        [Xunit.Fact]
        public void ReadsTheServiceStatistics()
        {
            int[] s = new int[10];
            Xunit.Assert.Equal(0, this.monitor.GetServiceStatistic("Sales", ref s[0], ref s[1], ref s[2], ref s[3], ref s[4], ref s[5], ref s[6], ref s[7], ref s[8], ref s[9]));
            // Sales: 5 agents, with 1001 idle, 1003 in ACW, 1004 alerting, 1002 busy and 1005 in
            // OW; calls 4 = 3 queued + 1 processing; longest queue time 40.
            Xunit.Assert.Equal(new[] { 5, 1, 1, 1, 1, 4, 3, 1, 40, 1 }, s);
            Xunit.Assert.Equal(0, this.monitor.GetAllServiceStatistic(ref s[0], ref s[1], ref s[2], ref s[3], ref s[4], ref s[5], ref s[6], ref s[7], ref s[8]));
            // Queued 6 = 3 + 1 + 2; processing 2 = 1002 in Sales + 8002 in Fax; calls 8. Only nine
            // refs are passed, so s[9] keeps the 1 from the Sales call above.
            Xunit.Assert.Equal(new[] { 6, 1, 1, 2, 1, 1, 8, 6, 2, 1 }, s);
        }

        [Xunit.Fact]
        public void ReadsResourceCountAndDetail()
        {
            int[] c = new int[4];
            Xunit.Assert.Equal(0, this.monitor.GetResourceCount(2, ref c[0], ref c[1], ref c[2], ref c[3]));
            // Devices: total 2, none busy inbound, 8002 busy outbound, 8001 free.
            Xunit.Assert.Equal(new[] { 2, 0, 1, 1 }, c);
            object[] a = new object[8];
            // A limit of 1 keeps only 1001. All eight arrays are filled, login times included, so
            // the mask is 0xFF.
            Xunit.Assert.Equal(1, this.monitor.GetResourceDetail(1, 1, ref a[0], ref a[1], ref a[2], ref a[3], ref a[4], ref a[5], ref a[6], ref a[7], ref c[0]));
            Xunit.Assert.Equal(new object[] { new[] { "1001" }, new[] { 1 }, new[] { "555-0100" }, new[] { "09:10" }, new[] { 2 }, new[] { 7 }, new[] { 3 }, new[] { "08:00" } }, a);
            Xunit.Assert.Equal(0xFF, c[0]);
            // Cleared so the device call can show that login times stay unfilled: 2 entries and
            // only the seven low mask bits, 0x7F.
            a[7] = null;
            Xunit.Assert.Equal(2, this.monitor.GetResourceDetail(2, 8, ref a[0], ref a[1], ref a[2], ref a[3], ref a[4], ref a[5], ref a[6], ref a[7], ref c[0]));
            Xunit.Assert.Equal(new object[] { new[] { "8001", "8002" }, null, 0x7F }, new[] { a[0], a[7], c[0] });
        }

        [Xunit.Fact]
        public void WalksTheTrunkGroupsAndTheirStatistics()
        {
            int id = 0, count = 0;
            int[] t = new int[4];
            Xunit.Assert.Equal(new object[] { 0, 1, 2, false }, new object[] { this.monitor.GetFirstTrunkGroup(ref id, ref count), id, count, this.monitor.IsLastTrunkGroup() });
            Xunit.Assert.Equal(new object[] { 0, 2, true }, new object[] { this.monitor.GetNextTrunkGroup(ref id), id, this.monitor.IsLastTrunkGroup() });
            // Group 2: 10 lines, 4 busy, so 6 idle; busy time 100.
            Xunit.Assert.Equal(new[] { 0, 10, 4, 6, 100 }, new[] { this.monitor.GetTrunkGroupStatistic(id, ref t[0], ref t[1], ref t[2], ref t[3]), t[0], t[1], t[2], t[3] });
            // Totals: 30 + 10 lines, 12 + 4 busy, 40 - 16 = 24 idle, 600 + 100 busy time.
            Xunit.Assert.Equal(new[] { 0, 40, 16, 24, 700 }, new[] { this.monitor.GetAllTrunkGroupStatistic(ref t[0], ref t[1], ref t[2], ref t[3]), t[0], t[1], t[2], t[3] });
        }

        [Xunit.Fact]
        public void SendsMessages()
        {
            // 8001 is no agent, so that send answers 2. Support reaches 1005 and 1006, and
            // BroadcastToAll skips 1006, whose status is 0 (logged out).
            Xunit.Assert.Equal(new[] { 0, 2, 0, 0 }, new[] { this.monitor.SendMsgToAgent("s", "1002", "hi"), this.monitor.SendMsgToAgent("s", "8001", "x"), this.monitor.BroadcastMsgToServiceGroup("s", "Support", "meet"), this.monitor.BroadcastToAll("s", "all") });
            Xunit.Assert.Equal("s>1002: hi s>1005: meet s>1006: meet s>1001: all s>1002: all s>1003: all s>1004: all s>1005: all", string.Join(" ", this.centre.Messages));
        }

        [Xunit.Fact]
        public void ForcesAnAgentOut()
        {
            int status = -1;
            // The status is read after the logout, so it is 0; 1009 does not exist and answers 2.
            Xunit.Assert.Equal(new[] { 0, 0, 0, 2 }, new[] { this.monitor.ForceLogout("1002", "bye"), this.monitor.GetAgentStatusByID("1002", ref status), status, this.monitor.ForceLogout("1009", "bye") });
            // ForceLogout sends its text with an empty source, so the only entry starts with ">".
            Xunit.Assert.Equal(">1002: bye", string.Join(" ", this.centre.Messages));
        }
    }
}
