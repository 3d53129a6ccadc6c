using System;
using System.IO;
using System.Linq;

namespace Tests.Host
{
    internal static class HostRun
    {
        /// <summary>
        /// Starts the program once per input, all with one persistent data folder (so each later run is a restart), and
        /// returns what each run printed; inspect sees the folder before it is deleted.
        /// </summary>
        public static string[] Run(Action<string> inspect, params string[] inputs) =>
            Run(inputs.Select(i => "wait 10\n" + i).ToArray(), (text, _) => new StringReader(text), inspect);

        /// <summary>
        /// The same, each input read through the reader made from it and the folder.
        /// </summary>
        internal static string[] Run(string[] inputs, Func<string, string, TextReader> reader, Action<string> inspect)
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
                    var writer = new StringWriter { NewLine = "\n" };
                    Console.SetIn(reader(inputs[i], folder));
                    Console.SetOut(writer);
                    global::Host.Program.Main();
                    printed[i] = writer.ToString();
                }
                inspect?.Invoke(folder);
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

        public static string[] Run(params string[] inputs) => Run(null, inputs);

        /// <summary>
        /// What the output prints after the typed line, up to the next typed line.
        /// </summary>
        public static string After(this string output, string line)
        {
            int start = output.IndexOf("> " + line + "\n", StringComparison.Ordinal);
            if (start < 0)
            {
                return null;
            }
            start += line.Length + 3;
            int end = output.IndexOf("\n> ", start - 1, StringComparison.Ordinal);
            return output.Substring(start, (end < 0 ? output.Length : end + 1) - start);
        }
    }
}
