// Stand-in for the platform's start of the shop app (the Android launcher activity): runs the app
// against the shop server stand-in until it quits, Ctrl+C is pressed or --seconds have passed.
using System;
using System.Globalization;

namespace QualaLin.Host
{
    public static class Program
    {
        /// <summary>
        /// Arguments: [--server URL] (default: the setting SHOP_SERVER_URL, else http://127.0.0.1:5080/),
        /// [--seconds N] (how long to run; default: until Ctrl+C).
        /// </summary>
        public static int Main(string[] args)
        {
            var server = Environment.GetEnvironmentVariable("SHOP_SERVER_URL") ?? "http://127.0.0.1:5080/";
            var timeout = System.Threading.Timeout.InfiniteTimeSpan;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--server")
                    server = args[i + 1];
                else if (args[i] == "--seconds")
                    timeout = TimeSpan.FromSeconds(double.Parse(args[i + 1], CultureInfo.InvariantCulture));
            }
            if (timeout == System.Threading.Timeout.InfiniteTimeSpan)
                timeout = TimeSpan.MaxValue;

            ShopHost.Init();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                ShopHost.Loop.Quit();
            };
            var app = ShopHost.Start(server);
            ShopHost.Run(() => false, timeout);
            app.SendSleep();
            ShopHost.Log("[host] stopped");
            return 0;
        }
    }
}
