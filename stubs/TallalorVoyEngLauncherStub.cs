// Stand-in, not the product: it plays the launcher COM server, which starts and stops engines, and
// the COM runtime's wiring of its events (the event provider named by ComEventInterface, created
// with this object as its container, and the server's one connection point). These machines have
// no COM.
namespace ElreZo.Stubs {

    /// <summary>
    /// Stand-in for the launcher COM server and for the COM runtime's part in its events.
    /// </summary>
    public sealed class TallalorVoyEngLauncherStub : ElreZo.TallalorVoyEngLauncher, System.Runtime.InteropServices.ComTypes.IConnectionPointContainer, System.Runtime.InteropServices.ComTypes.IConnectionPoint, System.IDisposable {
        
        /// <summary>
        /// One engine of the server: its name and its state.
        /// </summary>
        public sealed class Engine {
            
            public string m_Name;
            
            public ElreZo.EngineState m_State;
        }
        
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        
        private System.Collections.Generic.List<ElreZo.Stubs.TallalorVoyEngLauncherStub.Engine> m_Engines = new System.Collections.Generic.List<ElreZo.Stubs.TallalorVoyEngLauncherStub.Engine>();
        
        private System.Collections.Generic.SortedDictionary<int, ElreZo.ITallalorVoyEngLauncherEvents> m_Sinks = new System.Collections.Generic.SortedDictionary<int, ElreZo.ITallalorVoyEngLauncherEvents>();
        
        private int m_LastCookie;
        
        private ElreZo.ITallalorVoyEngLauncherEvents_Event m_EventProvider;
        
        public TallalorVoyEngLauncherStub(params string[] engineNames) {
            foreach (string tmpName in engineNames) {
                ElreZo.Stubs.TallalorVoyEngLauncherStub.Engine tmpEngine = new ElreZo.Stubs.TallalorVoyEngLauncherStub.Engine();
                tmpEngine.m_Name = tmpName;
                tmpEngine.m_State = ElreZo.EngineState.STOPPED;
                this.m_Engines.Add(tmpEngine);
            }
        }
        
        public event ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler OnEngineStateChanged {
            add {
                // As the COM runtime does: the first subscription creates the provider that the
                // event interface names, with this object as its container.
                if ((this.m_EventProvider == null)) {
                    System.Runtime.InteropServices.ComEventInterfaceAttribute tmpAttribute = ((System.Runtime.InteropServices.ComEventInterfaceAttribute)(System.Attribute.GetCustomAttribute(typeof(ElreZo.ITallalorVoyEngLauncherEvents_Event), typeof(System.Runtime.InteropServices.ComEventInterfaceAttribute))));
                    this.m_EventProvider = ((ElreZo.ITallalorVoyEngLauncherEvents_Event)(System.Activator.CreateInstance(tmpAttribute.EventProvider, this)));
                }
                this.m_EventProvider.OnEngineStateChanged += value;
            }
            remove {
                if ((this.m_EventProvider != null)) {
                    this.m_EventProvider.OnEngineStateChanged -= value;
                }
            }
        }
        
        public void StartupEngines() {
            this.SetAll(ElreZo.EngineState.STARTED);
        }
        
        public void GetEngine(string bstrEngName, out object pEngine) {
            pEngine = this.m_Engines.Find(tmpEngine => (tmpEngine.m_Name == bstrEngName));
            if ((pEngine == null)) {
                throw new System.Runtime.InteropServices.COMException("No engine named " + bstrEngName, E_INVALIDARG);
            }
        }
        
        /// <summary>
        /// The mode's meaning is the server's; this stand-in stops every engine whatever the mode.
        /// </summary>
        public void ShutdownEngines(int shutdownMode) {
            this.SetAll(ElreZo.EngineState.STOPPED);
        }
        
        public void GetEngineStates(out System.Array engineNames, out System.Array engineStates) {
            engineNames = this.m_Engines.ConvertAll(tmpEngine => tmpEngine.m_Name).ToArray();
            engineStates = this.m_Engines.ConvertAll(tmpEngine => ((int)(tmpEngine.m_State))).ToArray();
        }
        
        public bool IsReadyToShutdown(out string message) {
            System.Collections.Generic.List<string> tmpRunning = this.m_Engines.FindAll(tmpEngine => (tmpEngine.m_State != ElreZo.EngineState.STOPPED)).ConvertAll(tmpEngine => tmpEngine.m_Name);
            message = ((tmpRunning.Count == 0) ? "" : ("Engines not stopped: " + string.Join(", ", tmpRunning)));
            return (tmpRunning.Count == 0);
        }
        
        public void FindConnectionPoint(ref System.Guid riid, out System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP) {
            if ((riid != typeof(ElreZo.ITallalorVoyEngLauncherEvents).GUID)) {
                throw new System.Runtime.InteropServices.COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }
        
        public void Advise(object pUnkSink, out int pdwCookie) {
            this.m_LastCookie = (this.m_LastCookie + 1);
            this.m_Sinks.Add(this.m_LastCookie, ((ElreZo.ITallalorVoyEngLauncherEvents)(pUnkSink)));
            pdwCookie = this.m_LastCookie;
        }
        
        public void Unadvise(int dwCookie) {
            this.m_Sinks.Remove(dwCookie);
        }
        
        /// <summary>
        /// What the runtime does when the COM object's wrapper is released.
        /// </summary>
        public void Dispose() {
            if ((this.m_EventProvider != null)) {
                ((System.IDisposable)(this.m_EventProvider)).Dispose();
            }
        }
        
        public void EnumConnectionPoints(out System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints ppEnum) {
            throw new System.NotImplementedException();
        }
        
        public void GetConnectionInterface(out System.Guid pIID) {
            throw new System.NotImplementedException();
        }
        
        public void GetConnectionPointContainer(out System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ppCPC) {
            throw new System.NotImplementedException();
        }
        
        public void EnumConnections(out System.Runtime.InteropServices.ComTypes.IEnumConnections ppEnum) {
            throw new System.NotImplementedException();
        }
        
        /// <summary>
        /// Sets every engine's state, then calls each advised sink once with the current states.
        /// </summary>
        private void SetAll(ElreZo.EngineState state) {
            foreach (ElreZo.Stubs.TallalorVoyEngLauncherStub.Engine tmpEngine in this.m_Engines) {
                tmpEngine.m_State = state;
            }
            foreach (ElreZo.ITallalorVoyEngLauncherEvents tmpSink in new System.Collections.Generic.List<ElreZo.ITallalorVoyEngLauncherEvents>(this.m_Sinks.Values)) {
                System.Array tmpNames;
                System.Array tmpStates;
                this.GetEngineStates(out tmpNames, out tmpStates);
                tmpSink.OnEngineStateChanged(ref tmpNames, ref tmpStates);
            }
        }
    }
}
