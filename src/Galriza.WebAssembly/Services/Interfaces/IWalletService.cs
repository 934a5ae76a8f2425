/*
 * Contract for wallet data: metagraphs, one wallet, address lists, a metagraph's sync date and an
 * address's rewards between two dates in a time zone. Program picks MockWalletService or
 * WalletService for it from the "UseMockWalletService" setting.
 */
using Galriza.WebAssembly.Model;

namespace Galriza.WebAssembly.Services.Interfaces
{
    public interface IWalletService
    {
        Task<List<Metagraph>> GetMetagraphs(int retryCount = 0);
        Task<WalletAddress> GetWallet(string address, int retryCount = 0);
        Task<List<WalletAddress>> GetWalletAddresses(int retryCount = 0);
        Task<List<WalletAddress>> GetMetagraphWalletAddresses(string metagraph, int retryCount = 0);
        Task<SyncTable> GetWalletSyncDate(string metagraphName, int retryCount = 0);
        Task<List<Reward>> GetWalletRewards(string address, string startDate, string endDate, TimeZoneInfo timezone, int retryCount = 0);
    }
}
