/*
 * Contract for the statistics data: reward distribution, daily snapshot counts and fees, DAG
 * price, tokenomics and epoch progress. Each call except GetDagPrice takes a retryCount that
 * defaults to zero.
 */
using Galriza.WebAssembly.Model;

namespace Galriza.WebAssembly.Services.Interfaces
{
    public interface IStatisticsService
    {
        Task<List<StatsRewardDistribution>> GetRewardDistribution(int retryCount = 0);
        Task<List<StatsSnapshotCount>> GetSnapshotCount(int retryCount = 0);
        Task<List<StatsSnapshotFee>> GetSnapshotFees(int retryCount = 0);
        Task<decimal> GetDagPrice();
        Task<Tokenomics> GetTokenomicsInfo(int retryCount = 0);
        Task<long> GetCurrentEpochProgress(int retryCount = 0);
    }
}
