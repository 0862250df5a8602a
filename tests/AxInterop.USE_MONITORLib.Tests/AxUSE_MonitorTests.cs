namespace AxInterop.USE_MONITORLib.Tests
{
    public class AxUSE_MonitorTests
    {
        [Xunit.Fact]
        public void EveryJobNeedsTheActiveXObject()
        {
            AxUSE_MONITORLib.AxUSE_Monitor monitor = new AxUSE_MONITORLib.AxUSE_Monitor();
            Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => monitor.Init("127.0.0.1"));
            Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => monitor.serverip);
            Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => monitor.msgboxflag = true);
        }
    }
}
