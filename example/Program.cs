/*
 * Runs TallalorVoyEngLauncher end to end over the engine names given on the command line, each of
 * which becomes a stopped engine. PrintStates is subscribed before StartupEngines, so both the
 * start and the shutdown print every engine's state, and the final states are then read and
 * printed once more. With names asr and tts, the first readiness check prints False with "Engines
 * not stopped: asr, tts", and the second prints True with an empty message.
 */
namespace ElreZo.Example {

    /// <summary>
    /// The library's start: drives the launcher, played here by the stand-in in stubs/, and prints
    /// its state-change notifications.
    /// </summary>
    public static class Program {
        
        public static int Main(string[] args) {
            // Without at least one name there would be no args[0] to look up below.
            if ((args.Length == 0)) {
                System.Console.Error.WriteLine("usage: dotnet run --project example -- NAME...");
                return 1;
            }
            ElreZo.Stubs.TallalorVoyEngLauncherStub tmpStub = new ElreZo.Stubs.TallalorVoyEngLauncherStub(args);
            ElreZo.TallalorVoyEngLauncher tmpLauncher = tmpStub;
            // The first subscription creates the event provider, so it has to come before
            // StartupEngines for the start to be printed.
            tmpLauncher.OnEngineStateChanged += ElreZo.Example.Program.PrintStates;
            tmpLauncher.StartupEngines();
            object tmpEngine;
            // This cannot fail here, because args[0] was one of the names given to the stub; an
            // unknown name would throw a COMException instead.
            tmpLauncher.GetEngine(args[0], out tmpEngine);
            System.Console.WriteLine("found engine " + args[0]);
            string tmpMessage;
            System.Console.WriteLine("ready to shut down: " + tmpLauncher.IsReadyToShutdown(out tmpMessage) + " " + tmpMessage);
            tmpLauncher.ShutdownEngines(0);
            System.Array tmpNames;
            System.Array tmpStates;
            tmpLauncher.GetEngineStates(out tmpNames, out tmpStates);
            // Calling PrintStates directly hands it the same pair of parallel name and state
            // arrays that the event passes.
            ElreZo.Example.Program.PrintStates(ref tmpNames, ref tmpStates);
            System.Console.WriteLine("ready to shut down: " + tmpLauncher.IsReadyToShutdown(out tmpMessage) + " " + tmpMessage);
            // Dispose has the provider detach its sinks.
            tmpStub.Dispose();
            return 0;
        }
        
        private static void PrintStates(ref System.Array bstrEngNames, ref System.Array engineStates) {
            int i;
            for (i = 0; (i < bstrEngNames.Length); i = (i + 1)) {
                // The states arrive as ints and are cast back to EngineState so they print by
                // name.
                System.Console.WriteLine(bstrEngNames.GetValue(i) + ": " + ((ElreZo.EngineState)(engineStates.GetValue(i))));
            }
        }
    }
}
