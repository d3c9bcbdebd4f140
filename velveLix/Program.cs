using velveLix.Tools;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;

namespace velveLix
{
    public class Program
    {
        public static void Main(string[] args)
        {
            try
            {
                // With "ENCRYPT" (any letter case) and a text as the first two arguments, prints
                // the encrypted text and exits without starting the web host.
                if (args.Length > 1 && args[0].ToUpper() == "ENCRYPT")
                {
                    System.Console.WriteLine(args[1].Encrypt());
                    return;
                }

                CreateWebHostBuilder(args).Build().Run();
            }
            catch { throw; }
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                // Bootstrap, jQuery and jquery-validation come as static web assets of the Identity UI
                // package; outside Development they are served only with this.
                .UseStaticWebAssets()
                .UseStartup<Startup>();
    }
}
