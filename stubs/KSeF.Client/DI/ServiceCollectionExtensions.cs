// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Options and DI registration of the client (AddKSeFClient) and of the cryptography service (AddCryptographyClient).
using System;
using KSeF.Client.Api.Services;
using KSeF.Client.ClientFactory;
using KSeF.Client.Clients;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.StandIn;
using Microsoft.Extensions.DependencyInjection;

namespace KSeF.Client.DI
{
    public class KSeFClientOptions
    {
        /// <summary>API base URL, e.g. https://api-test.ksef.mf.gov.pl (selects the stand-in environment).</summary>
        public string BaseUrl { get; set; }

        /// <summary>Base of the QR verification links, e.g. https://qr-test.ksef.mf.gov.pl.</summary>
        public string BaseQRUrl { get; set; }
    }

    public static class KSeFServiceCollectionExtensions
    {
        private const string DefaultBaseUrl = "https://api-test.ksef.mf.gov.pl";

        /// <summary>Registers <see cref="KSeFClientOptions"/> and <see cref="IKSeFClient"/> for <c>options.BaseUrl</c>.</summary>
        public static IServiceCollection AddKSeFClient(this IServiceCollection services, Action<KSeFClientOptions> options)
        {
            if (services == null) throw new ArgumentNullException(nameof(services));
            var o = new KSeFClientOptions();
            options?.Invoke(o);
            if (string.IsNullOrWhiteSpace(o.BaseUrl)) o.BaseUrl = DefaultBaseUrl;
            StandInServer.EnvironmentFolder(o.BaseUrl); // checks the URL now
            services.AddSingleton(o);
            services.AddSingleton<IKSeFClient>(sp => new KSeFClient(sp.GetRequiredService<KSeFClientOptions>().BaseUrl));
            return services;
        }

        /// <summary>
        /// Registers <see cref="ICryptographyService"/> (for the environment of AddKSeFClient's BaseUrl; TEST when
        /// none) and <see cref="IKSeFFactoryCryptographyServices"/>.
        /// </summary>
        public static IServiceCollection AddCryptographyClient(this IServiceCollection services,
            CryptographyServiceWarmupMode warmupMode = CryptographyServiceWarmupMode.NonBlocking)
        {
            if (services == null) throw new ArgumentNullException(nameof(services));
            services.AddSingleton<ICryptographyService>(sp => new CryptographyService(
                StandInServer.ForBaseUrl(sp.GetService<KSeFClientOptions>()?.BaseUrl ?? DefaultBaseUrl), warmupMode));
            services.AddSingleton<IKSeFFactoryCryptographyServices>(_ => new KSeFFactoryCryptographyServices(warmupMode));
            return services;
        }
    }
}
