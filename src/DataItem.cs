/*
 * Row pairing a code with a decimal amount and count.
 */
namespace SilverlightApplication1
{
    public class DataItem
    {
        public decimal XCategoryTooltip { get; set; }
        public string XCategory { get; set; }
        public int ClaimCount { get; set; }
    }
}
