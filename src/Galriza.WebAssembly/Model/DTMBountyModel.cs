/*
 * Holds a bounty's name, its device count, and its maximum pool and maximum reward as decimals.
 */
namespace Galriza.WebAssembly.Model
{
    public class DTMBountyModel
    {
        public int Devices { get; set; }
        public string BountyName { get; set; }
        public decimal MaxPool { get; set; }
        public decimal MaxReward { get; set; }
    }
}
