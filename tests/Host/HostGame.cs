using System;
using System.IO;
using System.Linq;
using Zenject;

namespace Tests.Host
{
    /// <summary>
    /// Runs the program once on typed input through HostRun, in a new data folder; each "#probe" line (which the host
    /// skips) calls the probe between frames.
    /// </summary>
    internal static class HostGame
    {
        public const string Career = "click NewGame\nclick Career\nset CaptainName Ahab\nset VesselName Pequod\nclick Play\nwait 5\nclick StartSeason\nwait 1\n";

        public const string NewCareer = "wait 10\n" + Career;

        /// <summary>
        /// The run; type, if given, fills in each line as it is typed (e.g. a name that a probe has read off the screen).
        /// </summary>
        public static string Run(string input, Action<string> probe = null, Func<string, string> type = null) =>
            HostRun.Run(new[] { input }, (text, folder) => new ProbedInput(text, () => probe?.Invoke(folder), type), null)[0];

        /// <summary>
        /// A binding of the running gameplay scene (02), or default when it is not loaded.
        /// </summary>
        public static T Model<T>()
        {
            SceneContext gameplay = UnityEngine.Object.FindObjectsOfType<SceneContext>().FirstOrDefault(c => c.ContractNames.Contains("Gameplay"));
            return gameplay != null ? gameplay.Container.Resolve<T>() : default;
        }

        private sealed class ProbedInput : StringReader
        {
            private readonly Action _Probe;
            private readonly Func<string, string> _Type;

            public ProbedInput(string text, Action probe, Func<string, string> type) : base(text) => (_Probe, _Type) = (probe, type);

            public override string ReadLine()
            {
                string line = base.ReadLine();
                if (line == "#probe")
                {
                    _Probe();
                }
                return line != null && _Type != null ? _Type(line) : line;
            }
        }
    }
}
