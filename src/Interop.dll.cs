/*
 * Declares the COM-facing types for a launcher object that starts engines, hands out an engine by
 * name, reports engine names and states, checks readiness to shut down and shuts engines down. It
 * also declares the event plumbing that carries engine state changes back to managed handlers.
 * Calls on the launcher go to the COM object by dispatch id. Subscribing to OnEngineStateChanged
 * goes through the event provider: it finds the launcher's connection point for the events
 * interface and advises one new sink helper per added handler. The COM side then calls that sink,
 * which forwards to the handler; removing the last handler releases the connection point.
 */
#pragma warning disable 1591

namespace ElreZo {

    /// <summary>
    ///CoClass TallalorVoyEngLauncherClass wrapper class
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("010C6E40-B9D3-4121-BF1C-BA4E8D6273FA")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ElreZo.ITallalorVoyEngLauncherEvents))]
    public class TallalorVoyEngLauncherClass : ElreZo.ITallalorVoyEngLauncher, ElreZo.TallalorVoyEngLauncher, ElreZo.ITallalorVoyEngLauncherEvents_Event {
        
        /// <summary>
        ///Method StartupEngines wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartupEngines();
        
        /// <summary>
        ///Method GetEngine wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEngine(
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEngName, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pEngine);
        
        /// <summary>
        ///Method ShutdownEngines wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShutdownEngines(
                    [System.Runtime.InteropServices.In] int shutdownMode);
        
        /// <summary>
        ///Method GetEngineStates wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEngineStates(out System.Array engineNames, out System.Array engineStates);
        
        /// <summary>
        ///Method IsReadyToShutdown wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsReadyToShutdown(
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string message);
        
        /// <summary>
        /// A handler subscribed here is called with the engine names and states arrays by
        /// reference, delivered from the launcher's outgoing events interface named in
        /// ComSourceInterfaces.
        /// </summary>
        public virtual extern event ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler OnEngineStateChanged;
    }

    /// <summary>
    ///TallalorVoyEngLauncher coclass interface: new activates TallalorVoyEngLauncherClass
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3DE7C529-0CA2-409E-89D4-B4CC40E98C4C")]
    [System.Runtime.InteropServices.CoClass(typeof(ElreZo.TallalorVoyEngLauncherClass))]
    public interface TallalorVoyEngLauncher : ElreZo.ITallalorVoyEngLauncher, ElreZo.ITallalorVoyEngLauncherEvents_Event {
    }

    /// <summary>
    ///TallalorVoyEngLauncherEvents event interface: names the event provider that the runtime
    ///creates with the launcher as its container
    ///</summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(ElreZo.ITallalorVoyEngLauncherEvents), typeof(ElreZo.ITallalorVoyEngLauncherEvents_EventProvider))]
    public interface ITallalorVoyEngLauncherEvents_Event {
        
        /// <summary>
        /// The ComEventInterface attribute above routes add and remove of this event to the
        /// provider's add_OnEngineStateChanged and remove_OnEngineStateChanged, so every
        /// subscription costs one Advise call on the COM object.
        /// </summary>
        event ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler OnEngineStateChanged;
    }

    /// <summary>
    /// The explicit numbers are the values that cross the COM boundary, so renumbering or
    /// reordering these members changes how states are read.
    /// </summary>
    [System.Runtime.InteropServices.Guid("1292C8F4-E46A-414B-AF4B-BC9A4E113631")]
    public enum EngineState {

        STARTED = 0,

        STOPPED = 1,

        NOT_RESPONDING = 2,
    }
    
    /// <summary>
    ///TallalorVoyEngLauncher Interface wrapper interface implementation
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3DE7C529-0CA2-409E-89D4-B4CC40E98C4C")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ITallalorVoyEngLauncher {
        
        /// <summary>
        ///StartupEngines wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartupEngines();
        
        /// <summary>
        ///GetEngine wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetEngine(
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEngName, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pEngine);
        
        /// <summary>
        ///ShutdownEngines wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShutdownEngines(
                    [System.Runtime.InteropServices.In] int shutdownMode);
        
        /// <summary>
        ///GetEngineStates wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetEngineStates(out System.Array engineNames, out System.Array engineStates);
        
        /// <summary>
        ///IsReadyToShutdown wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsReadyToShutdown(
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string message);
    }

    /// <summary>
    ///TallalorVoyEngLauncherEvents Interface wrapper interface implementation
    ///</summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("FCDA705F-81BF-4C26-AD52-9C668DE9485D")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ITallalorVoyEngLauncherEvents {
        
        /// <summary>
        ///OnEngineStateChanged wrapper method implementation
        ///</summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnEngineStateChanged([System.Runtime.InteropServices.In] ref System.Array bstrEngNames, [System.Runtime.InteropServices.In] ref System.Array engineStates);
    }

    /// <summary>
    /// The signature mirrors the events interface method, including ref arrays, so the sink helper
    /// can pass both arrays straight through; ComVisible(false) keeps this delegate out of what COM
    /// can see.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler([System.Runtime.InteropServices.In] ref System.Array bstrEngNames, [System.Runtime.InteropServices.In] ref System.Array engineStates);

    /// <summary>
    /// Instances of this class are what the provider hands to Advise; ClassInterfaceType.None means
    /// COM sees only the events interface it implements, and FHidden keeps it out of type library
    /// browsing.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITallalorVoyEngLauncherEvents_SinkHelper : ElreZo.ITallalorVoyEngLauncherEvents {
        
        /// <summary>
        /// Holds the cookie Advise returned, which remove_OnEngineStateChanged passes to Unadvise;
        /// it stays 0 until the sink is advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The handler this sink forwards to; remove_OnEngineStateChanged also finds the sink to
        /// drop by comparing against this field.
        /// </summary>
        public ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler m_OnEngineStateChangedDelegate;
        
        /// <summary>
        /// Called from the COM side through the connection point; the arrays are forwarded by
        /// reference, so a handler that replaces either array changes what the caller sees.
        /// </summary>
        public void OnEngineStateChanged(ref System.Array bstrEngNames, ref System.Array engineStates) {
            // add_OnEngineStateChanged sets the delegate only after Advise returns, so an event
            // that arrives in between finds null here and is dropped.
            if ((this.m_OnEngineStateChangedDelegate != null)) {
                this.m_OnEngineStateChangedDelegate(ref bstrEngNames, ref engineStates);
            }
        }
        
        /// <summary>
        /// Internal, so sinks are created inside this assembly, in practice by
        /// add_OnEngineStateChanged, which fills both fields after construction.
        /// </summary>
        internal ITallalorVoyEngLauncherEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnEngineStateChangedDelegate = null;
        }
    }

    internal sealed partial class ITallalorVoyEngLauncherEvents_EventProvider : ElreZo.ITallalorVoyEngLauncherEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor; Init asks it for the connection point each time the
        /// provider reconnects.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink per successful add; null before the first add and again after the last
        /// handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected; add_OnEngineStateChanged uses that to decide whether Init must
        /// run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Connects the provider and starts an empty sink list; it is only called from
        /// add_OnEngineStateChanged, while the provider's lock is held.
        /// </summary>
        private void Init() {
            System.Guid tmpIID = typeof(ElreZo.ITallalorVoyEngLauncherEvents).GUID;
            // The events interface's IID picks which outgoing interface's connection point
            // is asked for. Init runs only when m_ConnectionPoint is null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out this.m_ConnectionPoint);
            // The list and the connection point are set together here and cleared together when
            // the last handler is removed.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a new sink even for a handler already added, so adding one handler
        /// twice makes it run twice per event.
        /// </summary>
        public void add_OnEngineStateChanged(ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler handler) {
            // Locking on the provider serializes adds and removes, so the lazy Init, Advise and
            // list updates never interleave.
            System.Threading.Monitor.Enter(this);
            try {
                // True on the first add, and again after the last removal released the connection
                // point.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ElreZo.ITallalorVoyEngLauncherEvents_SinkHelper tmpSinkHelper = new ElreZo.ITallalorVoyEngLauncherEvents_SinkHelper();
                int tmpCookie = 0;
                // If Advise throws, the sink is never listed and the finally block still releases
                // the lock.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnEngineStateChangedDelegate = handler;
                // Listing the sink keeps it reachable while advised and lets removal find its
                // cookie.
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Drops the first sink whose handler equals the given one; an unknown handler, or a call
        /// before any add, changes nothing.
        /// </summary>
        public void remove_OnEngineStateChanged(ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Null when no handler was ever added or the last one was already removed.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read once; this is sound because the loop breaks right after
                    // RemoveAt and never reads past the shortened list.
                    int iMax = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < iMax); i = (i + 1)) {
                        ElreZo.ITallalorVoyEngLauncherEvents_SinkHelper tmpSink = ((ElreZo.ITallalorVoyEngLauncherEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate Equals compares target and method, so a new delegate built from
                        // the same method and object still matches.
                        if (((tmpSink.m_OnEngineStateChangedDelegate != null) 
                                    && (tmpSink.m_OnEngineStateChangedDelegate.Equals(handler) == true))) {
                            // The sink leaves the list before Unadvise, so if Unadvise throws it
                            // is still gone from the list.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                            // iMax of 1 means the removed sink was the only one: for a count of 1
                            // the list becomes empty and the connection is dropped, so the next
                            // add runs Init again; for a count of 3 the other two stay advised.
                            if ((iMax == 1)) {
                                // Releases this side's reference to the connection point before
                                // the field is cleared.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stopping at the first match means one remove undoes exactly one add.
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The container is the launcher COM object; no connection is made here, only on the first
        /// add.
        /// </summary>
        public ITallalorVoyEngLauncherEvents_EventProvider(object container) {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Runs the type's finalization logic directly, then SuppressFinalize keeps the runtime
        /// from running it a second time for this object.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
