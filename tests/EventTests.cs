/*
 * Checks the launcher's state-change event through TallalorVoyEngLauncherStub. Each added handler
 * is called once per StartupEngines or ShutdownEngines with parallel name and state arrays. A
 * remove detaches one registration of that exact delegate and ignores delegates that were never
 * added. Dispose detaches every handler. Counts are kept in one-element arrays that the handler
 * lambdas update and the asserts read.
 */
using Xunit;

namespace ElreZo.Tests {

    /// <summary>
    /// The event provider's subscribe, notify, unsubscribe and release jobs, joined through the
    /// stand-in as the example joins them. No test removes the last handler: that step ends in
    /// Marshal.ReleaseComObject, which throws PlatformNotSupportedException off Windows.
    /// </summary>
    public class EventTests {
        
        /// <summary>
        /// Each call builds a new delegate, so two Counter results are never equal, even over the
        /// same array; removing one therefore matches only a delegate kept from this exact call.
        /// </summary>
        private static ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler Counter(int[] count) {
            return (ref System.Array bstrEngNames, ref System.Array engineStates) => count[0] = (count[0] + 1);
        }
        
        [Fact]
        public void HandlerReceivesNamesAndStartedStates() {
            ElreZo.TallalorVoyEngLauncher tmpLauncher = new ElreZo.Stubs.TallalorVoyEngLauncherStub("asr", "tts");
            System.Array tmpNames = null;
            System.Array tmpStates = null;
            tmpLauncher.OnEngineStateChanged += (ref System.Array bstrEngNames, ref System.Array engineStates) => {
                tmpNames = bstrEngNames;
                tmpStates = engineStates;
            };
            tmpLauncher.StartupEngines();
            Assert.Equal(new string[] { "asr", "tts" }, tmpNames);
            // The states come back as ints, so they are cast to EngineState before they are
            // compared.
            Assert.Equal(new ElreZo.EngineState[] { ElreZo.EngineState.STARTED, ElreZo.EngineState.STARTED }, System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<int>(tmpStates), tmpState => ((ElreZo.EngineState)(tmpState))));
        }
        
        [Fact]
        public void RemoveStopsOnlyThatHandlerAndIgnoresAnUnknownOne() {
            ElreZo.TallalorVoyEngLauncher tmpLauncher = new ElreZo.Stubs.TallalorVoyEngLauncherStub("asr");
            int[] tmpFirst = new int[1];
            int[] tmpSecond = new int[1];
            ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler tmpFirstHandler = Counter(tmpFirst);
            tmpLauncher.OnEngineStateChanged += tmpFirstHandler;
            tmpLauncher.OnEngineStateChanged += Counter(tmpSecond);
            // This delegate was never added, so it matches no registration and the remove leaves
            // both counts unchanged.
            tmpLauncher.OnEngineStateChanged -= Counter(new int[1]);
            tmpLauncher.StartupEngines();
            Assert.Equal(new int[] { 1, 1 }, new int[] { tmpFirst[0], tmpSecond[0] });
            // After this remove, only the second handler is still registered, so the shutdown
            // takes its count from 1 to 2 while the first stays at 1.
            tmpLauncher.OnEngineStateChanged -= tmpFirstHandler;
            tmpLauncher.ShutdownEngines(0);
            Assert.Equal(new int[] { 1, 2 }, new int[] { tmpFirst[0], tmpSecond[0] });
        }
        
        [Fact]
        public void HandlerAddedTwiceNeedsTwoRemoves() {
            ElreZo.TallalorVoyEngLauncher tmpLauncher = new ElreZo.Stubs.TallalorVoyEngLauncherStub("asr");
            int[] tmpCount = new int[1];
            ElreZo.ITallalorVoyEngLauncherEvents_OnEngineStateChangedEventHandler tmpHandler = Counter(tmpCount);
            tmpLauncher.OnEngineStateChanged += tmpHandler;
            // Each add is a separate registration, so a single StartupEngines calls the handler
            // twice and the count reaches 2.
            tmpLauncher.OnEngineStateChanged += tmpHandler;
            tmpLauncher.StartupEngines();
            Assert.Equal(2, tmpCount[0]);
            // One remove leaves one registration, so the next start adds just 1, giving 3.
            tmpLauncher.OnEngineStateChanged -= tmpHandler;
            tmpLauncher.StartupEngines();
            Assert.Equal(3, tmpCount[0]);
        }
        
        [Fact]
        public void DisposeDetachesEveryHandler() {
            ElreZo.Stubs.TallalorVoyEngLauncherStub tmpStub = new ElreZo.Stubs.TallalorVoyEngLauncherStub("asr", "tts");
            ElreZo.TallalorVoyEngLauncher tmpLauncher = tmpStub;
            int[] tmpCount = new int[1];
            tmpLauncher.OnEngineStateChanged += Counter(tmpCount);
            tmpLauncher.OnEngineStateChanged += Counter(tmpCount);
            // Disposing before any start means neither of the two handlers runs, so the count
            // stays 0 after StartupEngines.
            tmpStub.Dispose();
            tmpLauncher.StartupEngines();
            Assert.Equal(0, tmpCount[0]);
        }
    }
}
