using System;
using System.IO;

namespace Tests.Host
{
    internal static class HostRun
    {
        /// <summary>
        /// Starts the program once per input, all with one persistent data folder (so later runs are restarts), and
        /// returns what each run printed.
        /// </summary>
        public static string[] Run(params string[] inputs)
        {
            string folder = Path.Combine(Path.GetTempPath(), "host-run-" + Guid.NewGuid().ToString("N"));
            Stubs.Engine.AppSettings.PersistentDataPath = folder;
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            var printed = new string[inputs.Length];
            try
            {
                for (int i = 0; i < inputs.Length; i++)
                {
                    var writer = new StringWriter();
                    Console.SetIn(new StringReader(inputs[i]));
                    Console.SetOut(writer);
                    global::Host.Program.Main();
                    printed[i] = writer.ToString();
                }
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
                Stubs.Engine.AppSettings.PersistentDataPath = null;
                Directory.Delete(folder, true);
            }
            return printed;
        }
    }
}
