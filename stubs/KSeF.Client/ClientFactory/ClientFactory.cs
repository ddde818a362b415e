// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Environment (TEST / DEMO / PRODUKCJA) → client and cryptography service, and their DI registration.
using System;
using System.Threading.Tasks;
using KSeF.Client.Api.Services;
using KSeF.Client.Clients;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.StandIn;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace KSeF.Client.ClientFactory
{
    /// <summary>KSeF environment.</summary>
    public enum Environment
    {
        Test,
        Demo,
        Production,
    }

    public interface IKSeFClientFactory
    {
        IKSeFClient KSeFClient(Environment environment);
    }

    public interface IKSeFFactoryCryptographyServices
    {
        /// <summary>The cryptography service of the environment (the name is spelled as in the library).</summary>
        Task<ICryptographyService> CryprographyService(Environment environment);
    }

    internal static class EnvironmentUrls
    {
        public static string ApiBaseUrl(Environment environment)
        {
            switch (environment)
            {
                case Environment.Test: return "https://api-test.ksef.mf.gov.pl";
                case Environment.Demo: return "https://api-demo.ksef.mf.gov.pl";
                case Environment.Production: return "https://api.ksef.mf.gov.pl";
                default: throw new ArgumentOutOfRangeException(nameof(environment));
            }
        }
    }

    internal sealed class KSeFClientFactory : IKSeFClientFactory
    {
        public KSeFClientFactory(bool useRetryPolicy) { UseRetryPolicy = useRetryPolicy; }

        /// <summary>Kept for the record; the stand-in makes no network calls to retry.</summary>
        public bool UseRetryPolicy { get; }

        public IKSeFClient KSeFClient(Environment environment) => new KSeFClient(EnvironmentUrls.ApiBaseUrl(environment));
    }

    internal sealed class KSeFFactoryCryptographyServices : IKSeFFactoryCryptographyServices
    {
        private readonly CryptographyServiceWarmupMode _warmupMode;

        public KSeFFactoryCryptographyServices(CryptographyServiceWarmupMode warmupMode) { _warmupMode = warmupMode; }

        public Task<ICryptographyService> CryprographyService(Environment environment) =>
            Task.Run(() => (ICryptographyService)new CryptographyService(
                StandInServer.ForBaseUrl(EnvironmentUrls.ApiBaseUrl(environment)), CryptographyServiceWarmupMode.Blocking));

        internal CryptographyServiceWarmupMode WarmupMode => _warmupMode;
    }
}

namespace KSeF.Client.ClientFactory.DI
{
    using KSeF.Client.ClientFactory;

    public static class KSeFClientFactoryServiceCollectionExtensions
    {
        /// <summary>Registers <see cref="IKSeFClientFactory"/> and <see cref="IKSeFFactoryCryptographyServices"/>.</summary>
        public static IServiceCollection RegisterKSeFClientFactory(this IServiceCollection services, bool useRetryPolicy = true)
        {
            if (services == null) throw new ArgumentNullException(nameof(services));
            services.AddSingleton<IKSeFClientFactory>(_ => new KSeFClientFactory(useRetryPolicy));
            services.TryAddSingleton<IKSeFFactoryCryptographyServices>(_ => new KSeFFactoryCryptographyServices(CryptographyServiceWarmupMode.NonBlocking));
            return services;
        }
    }
}
