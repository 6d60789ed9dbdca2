/*
 * A content strategy row with its name, word list and patterns.
 */
namespace Model
{
    public class GwStrategy
    {
        public int StrategyId { get; set; }
        public string StrategyName { get; set; }
        public string WordList { get; set; }
        public string PatternList { get; set; }
    }
}
