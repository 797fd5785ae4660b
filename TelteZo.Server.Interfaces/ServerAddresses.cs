/*
 * Holds three compile-time endpoint constants for the game service, one each for production,
 * remote development and localhost development.
 */
namespace TelteZo.Server.Interfaces
{
    public static class ServerAddresses
    {
        public const string ProductionServiceAddress    = "http://game-production.example/GameService_1_3_5_2/GameService.svc";
        public const string RemoteDevServiceAddress     = "http://game-development.example/GameService_1_0_0_0/GameService.svc";
        public const string LocalDevServiceAddress      = "http://localhost/TelteZo/GameService.svc";
    }
}
