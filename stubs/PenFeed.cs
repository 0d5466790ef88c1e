// Shared by the two pen stand-ins (ePenGateway.cs, epenetdevice_cs.cs): reads the pen fed through
// the file or named pipe that ISCRIBE_PEN names. First line: the device ID; each further line one
// sample "status x y" in device units (status 17: the pen touches).
using System;
using System.IO;
using System.Threading;

namespace stubs
{
    internal class PenFeed
    {
        private volatile bool stopped;

        internal static string FilePath { get { return Environment.GetEnvironmentVariable("ISCRIBE_PEN"); } }

        internal static bool Available { get { return !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath); } }

        /// <summary>On a thread of its own: hands on the device ID, then each sample a few ms apart.</summary>
        internal static PenFeed Start(Action<string> onDevice, Action<int, int, int> onSample)
        {
            PenFeed feed = new PenFeed();
            string path = FilePath;
            Thread thread = new Thread(() =>
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    string device = reader.ReadLine();
                    if (device == null || feed.stopped) return;
                    onDevice(device.Trim());
                    string line;
                    while (!feed.stopped && (line = reader.ReadLine()) != null)
                    {
                        string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (f.Length < 3) continue;
                        onSample(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]));
                        Thread.Sleep(5);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return feed;
        }

        internal void Stop()
        {
            stopped = true;
        }
    }
}
