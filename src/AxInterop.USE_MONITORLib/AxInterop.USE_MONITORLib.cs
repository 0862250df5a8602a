/*
 * Wraps the USE_Monitor ActiveX control as a Windows Forms control, so managed code can set its
 * properties, call its methods and hook up its event interface. AxHost creates the COM object from
 * the CLSID passed to the base constructor and then calls the overrides below. AttachInterfaces
 * stores the control's _DUSE_Monitor interface in ocx, and CreateSink uses that ocx to connect an
 * AxUSE_MonitorEventMulticaster to the _DUSE_MonitorEvents connection point; DetachSink breaks
 * that link. Every property and method first checks ocx, throws InvalidActiveXStateException when
 * it is null, and otherwise forwards its arguments unchanged, with ref arguments carrying back
 * whatever the control writes.
 */
namespace AxUSE_MONITORLib
{
    /// <summary>
    /// The GUID in ClsidAttribute and the string given to the base constructor name the same COM
    /// class, so if one is changed the other must be changed with it.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{8b41927a-18eb-45bd-9dc0-2bce4b449e31}")]
    public class AxUSE_Monitor : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Interface pointer to the running control, set only by AttachInterfaces. While it is
        /// null, every public member of this class throws instead of calling into COM.
        /// </summary>
        private USE_MONITORLib._DUSE_Monitor ocx;
        
        /// <summary>
        /// Event sink registered with the control's connection point. It is created in CreateSink
        /// and passed to the cookie, which keeps the COM side connected to it.
        /// </summary>
        private AxUSE_MonitorEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle for the connection-point link made in CreateSink; DetachSink needs it to
        /// disconnect the sink.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost uses this CLSID string to create the ActiveX instance, which is also when the ocx
        /// field gets filled.
        /// </summary>
        public AxUSE_Monitor() : 
                base("8b41927a-18eb-45bd-9dc0-2bce4b449e31")
        {
        }

        /// <summary>
        /// DispId 1 matches the control's dispatch member. Hidden serialization keeps the Forms
        /// designer from writing this value into generated code, so it can only be set at run time
        /// once ocx exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool msgboxflag
        {
            get
            {
                // ocx is null before AxHost has created the control, or when the cast in
                // AttachInterfaces threw, so reading the property too early, such as before the
                // form's handle exists, raises this exception and not a NullReferenceException.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("msgboxflag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.msgboxflag;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("msgboxflag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.msgboxflag = value;
            }
        }
        
        /// <summary>
        /// Passes the string straight through to the control's DispId 2 member; the wrapper does
        /// not check its format or whether it is empty.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual string serverip
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("serverip", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.serverip;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("serverip", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.serverip = value;
            }
        }
        
        /// <summary>
        /// The array parameters are object refs, so COM marshals them as VARIANTs. Whatever the
        /// control writes into them comes back as a boxed value that the caller must cast, and mask
        /// is written back as an int. resType and resTotalCount go to the control unchanged.
        /// </summary>
        public virtual int GetResourceDetail(int resType, int resTotalCount, ref System.Object arrayResID, ref System.Object arrayResStatus, ref System.Object arrayCustPhone, ref System.Object arrayStartTime, ref System.Object arrayVipGrade, ref System.Object arrayTradeType, ref System.Object arrayCallCount, ref System.Object arrayLoginTime, ref int mask)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetResourceDetail", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetResourceDetail(resType, resTotalCount, ref arrayResID, ref arrayResStatus, ref arrayCustPhone, ref arrayStartTime, ref arrayVipGrade, ref arrayTradeType, ref arrayCallCount, ref arrayLoginTime, ref mask);
        }
        
        /// <summary>
        /// The four counts reach the caller only through the ref ints. The int return value comes
        /// from the control as is, and the wrapper does not interpret it.
        /// </summary>
        public virtual int GetResourceCount(int resType, ref int totalCount, ref int inboundCount, ref int outboundCount, ref int freeCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetResourceCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetResourceCount(resType, ref totalCount, ref inboundCount, ref outboundCount, ref freeCount);
        }
        
        /// <summary>
        /// Passes the int flag through unchanged, with no check on its range, and returns nothing,
        /// so any result of the call shows only in later reads from the control.
        /// </summary>
        public virtual void SetTrueData(int isTrueData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTrueData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetTrueData(isTrueData);
        }
        
        /// <summary>
        /// Both strings are forwarded as they are. Null or empty values reach the control without
        /// any check here.
        /// </summary>
        public virtual int ForceLogout(string agentID, string szMsg)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForceLogout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ForceLogout(agentID, szMsg);
        }
        
        /// <summary>
        /// deviceStatus is only meaningful if the control writes it; otherwise the caller's value
        /// stays as it was passed in.
        /// </summary>
        public virtual int GetDeviceStatusByID(string deviceID, ref int deviceStatus)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDeviceStatusByID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDeviceStatusByID(deviceID, ref deviceStatus);
        }
        
        /// <summary>
        /// Returns the control's answer for serviceReq directly; no state is kept here between
        /// calls.
        /// </summary>
        public virtual bool IsLastDevice(string serviceReq)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsLastDevice", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsLastDevice(serviceReq);
        }
        
        public virtual bool IsLastAgent(string serviceReq)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsLastAgent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsLastAgent(serviceReq);
        }
        
        /// <summary>
        /// The wrapper keeps no cursor, so any position carried over from GetFirstDeviceByService
        /// and used by this call is held inside the control, and the two must go to the same
        /// instance.
        /// </summary>
        public virtual int GetNextDeviceByService(string serviceReq, ref string deviceID, ref int deviceStatus)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNextDeviceByService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetNextDeviceByService(serviceReq, ref deviceID, ref deviceStatus);
        }
        
        /// <summary>
        /// count, deviceID and deviceStatus are filled by the control through the ref parameters;
        /// the wrapper adds no check on count.
        /// </summary>
        public virtual int GetFirstDeviceByService(string serviceReq, ref string deviceID, ref int deviceStatus, ref int count)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFirstDeviceByService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFirstDeviceByService(serviceReq, ref deviceID, ref deviceStatus, ref count);
        }
        
        public virtual bool IsAgentResource(string serviceReq)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsAgentResource", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsAgentResource(serviceReq);
        }
        
        public virtual bool IsLastTrunkGroup()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsLastTrunkGroup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsLastTrunkGroup();
        }
        
        public virtual bool IsLastService()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsLastService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsLastService();
        }
        
        /// <summary>
        /// As with devices, any position between GetFirstAgentByService and this call is held in
        /// the control, not in this wrapper.
        /// </summary>
        public virtual int GetNextAgentByService(string serviceReq, ref string agentID, ref int agentStatus)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNextAgentByService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetNextAgentByService(serviceReq, ref agentID, ref agentStatus);
        }
        
        /// <summary>
        /// agentID is passed by ref as a string, so the control's BSTR output replaces the caller's
        /// string reference.
        /// </summary>
        public virtual int GetFirstAgentByService(string serviceReq, ref string agentID, ref int agentStatus, ref int count)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFirstAgentByService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFirstAgentByService(serviceReq, ref agentID, ref agentStatus, ref count);
        }
        
        /// <summary>
        /// sourceID and message are forwarded without any length check; the int result is the
        /// control's own return value.
        /// </summary>
        public virtual int BroadcastToAll(string sourceID, string message)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BroadcastToAll", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BroadcastToAll(sourceID, message);
        }
        
        /// <summary>
        /// serviceDesc is forwarded exactly as given, between sourceID and message, in the order
        /// the control's method declares.
        /// </summary>
        public virtual int BroadcastMsgToServiceGroup(string sourceID, string serviceDesc, string message)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BroadcastMsgToServiceGroup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.BroadcastMsgToServiceGroup(sourceID, serviceDesc, message);
        }
        
        public virtual int SendMsgToAgent(string sourceID, string agentID, string message)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SendMsgToAgent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SendMsgToAgent(sourceID, agentID, message);
        }
        
        /// <summary>
        /// The service name and count come back through the ref arguments; GetNextService relies on
        /// whatever position the control holds after this call.
        /// </summary>
        public virtual int GetFirstService(ref string service, ref int count)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFirstService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFirstService(ref service, ref count);
        }
        
        /// <summary>
        /// Only forwards the server string to the control's Init. Like every other member here, it
        /// throws if ocx is null, so it cannot run before AxHost has attached the interface.
        /// </summary>
        public virtual int Init(string uSEServer)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Init", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Init(uSEServer);
        }
        
        public virtual int GetAgentStatusByID(string agentID, ref int agentStatus)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAgentStatusByID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetAgentStatusByID(agentID, ref agentStatus);
        }
        
        /// <summary>
        /// Fills trunkGroupID and count through the ref parameters; GetNextTrunkGroup later
        /// continues from whatever position the control holds.
        /// </summary>
        public virtual int GetFirstTrunkGroup(ref int trunkGroupID, ref int count)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFirstTrunkGroup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFirstTrunkGroup(ref trunkGroupID, ref count);
        }
        
        /// <summary>
        /// All four values are outputs through ref ints, and no trunk group ID is passed, unlike
        /// GetTrunkGroupStatistic.
        /// </summary>
        public virtual int GetAllTrunkGroupStatistic(ref int trunkGroupTotalLines, ref int trunkGroupBusyLines, ref int trunkGroupIdleLines, ref int trunkGroupBusyTime)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAllTrunkGroupStatistic", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetAllTrunkGroupStatistic(ref trunkGroupTotalLines, ref trunkGroupBusyLines, ref trunkGroupIdleLines, ref trunkGroupBusyTime);
        }
        
        public virtual int GetTrunkGroupStatistic(int trunkGroupID, ref int trunkGroupTotalLines, ref int trunkGroupBusyLines, ref int trunkGroupIdleLines, ref int trunkGroupBusyTime)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTrunkGroupStatistic", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetTrunkGroupStatistic(trunkGroupID, ref trunkGroupTotalLines, ref trunkGroupBusyLines, ref trunkGroupIdleLines, ref trunkGroupBusyTime);
        }
        
        /// <summary>
        /// trunkGroupID is a ref, so the same variable carries the control's next ID back to the
        /// caller.
        /// </summary>
        public virtual int GetNextTrunkGroup(ref int trunkGroupID)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNextTrunkGroup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetNextTrunkGroup(ref trunkGroupID);
        }
        
        /// <summary>
        /// Nine ref outputs are passed in the exact order the COM signature declares. Swapping any
        /// two would silently swap the values, because they are all ints.
        /// </summary>
        public virtual int GetAllServiceStatistic(ref int totalAgentResources, ref int idleAgentRecourceCount, ref int busyAgentRecourceCount, ref int totalDeviceResources, ref int idleDeviceRecourceCount, ref int busyDeviceRecourceCount, ref int associateCalls, ref int queuedCalls, ref int processingCalls)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAllServiceStatistic", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetAllServiceStatistic(ref totalAgentResources, ref idleAgentRecourceCount, ref busyAgentRecourceCount, ref totalDeviceResources, ref idleDeviceRecourceCount, ref busyDeviceRecourceCount, ref associateCalls, ref queuedCalls, ref processingCalls);
        }
        
        /// <summary>
        /// serviceReq picks the service, and the ten ref ints come back filled by the control in
        /// their declared order.
        /// </summary>
        public virtual int GetServiceStatistic(string serviceReq, ref int associateResources, ref int idleRecourceCount, ref int aCWRecourceCount, ref int alertingRecourceCount, ref int busyRecourceCount, ref int associateCalls, ref int queuedCalls, ref int processingCalls, ref int maxQueueTime, ref int owRecourceCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetServiceStatistic", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetServiceStatistic(serviceReq, ref associateResources, ref idleRecourceCount, ref aCWRecourceCount, ref alertingRecourceCount, ref busyRecourceCount, ref associateCalls, ref queuedCalls, ref processingCalls, ref maxQueueTime, ref owRecourceCount);
        }
        
        /// <summary>
        /// The wrapper adds no end-of-list handling; any such signal comes from the control,
        /// through the return value or through the service string.
        /// </summary>
        public virtual int GetNextService(ref string service)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNextService", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetNextService(ref service);
        }
        
        /// <summary>
        /// Forwards to the control's Stop. It does not touch the event sink or the cookie; those
        /// are handled only by DetachSink.
        /// </summary>
        public virtual int Stop()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Stop();
        }
        
        /// <summary>
        /// AxHost calls this to hook up events. It reads this.ocx, so it depends on
        /// AttachInterfaces having already stored the interface.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxUSE_MonitorEventMulticaster(this);
                // The ConnectionPointCookie constructor looks up the connection point for
                // _DUSE_MonitorEvents on the control and advises the multicaster. Any exception it
                // throws is caught and discarded, which leaves cookie null.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(USE_MONITORLib._DUSE_MonitorEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this to detach events.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink did not set the cookie, this call throws a NullReferenceException,
                // which the empty catch swallows, so detaching never throws.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the ActiveX instance exists.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object, and the cast queries it for
                // _DUSE_Monitor. If that fails, the exception is caught, ocx stays null, and every
                // later call on this wrapper throws InvalidActiveXStateException.
                this.ocx = ((USE_MONITORLib._DUSE_Monitor)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
    
    /// <summary>
    /// Implements the control's event interface so that it can be passed to the
    /// ConnectionPointCookie as the sink object.
    /// </summary>
    public class AxUSE_MonitorEventMulticaster : USE_MONITORLib._DUSE_MonitorEvents
    {
        
        /// <summary>
        /// The owning wrapper, passed in by CreateSink when the sink is built.
        /// </summary>
        private AxUSE_Monitor parent;
        
        public AxUSE_MonitorEventMulticaster(AxUSE_Monitor parent)
        {
            this.parent = parent;
        }
    }
}
