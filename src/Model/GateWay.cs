namespace Model
{
    /// <summary>A channel, as OpDao reads it from the same table as GwOp.</summary>
    public class GateWay
    {
        public int OpID { get; set; }
        public string OpName { get; set; }
    }
}
