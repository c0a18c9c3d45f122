namespace ElreZo {

    /// <summary>
    /// The event provider's other half: the event that the COM runtime subscribes through, and the
    /// cleanup that Dispose calls.
    /// </summary>
    internal sealed partial class ITallalorVoyEngLauncherEvents_EventProvider {
        
        event ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler ElreZo.ITallalorVoyEngLauncherEvents_Event.OnEngineStateChanged {
            add {
                this.add_OnEngineStateChanged(value);
            }
            remove {
                this.remove_OnEngineStateChanged(value);
            }
        }
        
        /// <summary>
        /// Detaches every sink by its cookie and releases the connection point, as remove does for
        /// its last sink. Dispose calls it; it lets no exception out.
        /// </summary>
        public void Finalize() {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint != null)) {
                    int iMax = this.m_aEventSinkHelpers.Count;
                    int i;
                    for (i = 0; (i < iMax); i = (i + 1)) {
                        ElreZo.ITallalorVoyEngLauncherEvents_SinkHelper tmpSink = ((ElreZo.ITallalorVoyEngLauncherEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
