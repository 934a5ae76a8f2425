using Galriza.WebAssembly;
using Galriza.WebAssembly.Services;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
Program.AddServices(builder.Services, builder.Configuration);

await builder.Build().RunAsync();

public partial class Program
{
    /// <summary>
    /// Registers the site's services. The wallet data comes from the sample data of MockWalletService
    /// instead of the API when the setting "UseMockWalletService" is true.
    /// </summary>
    public static void AddServices(IServiceCollection services, IConfiguration configuration)
    {
        services.AddScoped<IStatisticsService, StatisticsService>();
        services.AddScoped<IContactService, ContactService>();

        if (configuration.GetValue<bool>("UseMockWalletService"))
        {
            services.AddScoped<IWalletService, MockWalletService>();
        }
        else
        {
            services.AddScoped<IWalletService, WalletService>();
        }
    }
}
