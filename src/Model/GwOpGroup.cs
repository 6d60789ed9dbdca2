namespace Model
{
    public class GwOpGroup
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        /// <summary>JSON array of {opid, weight, Minprice}.</summary>
        public string GroupData { get; set; }
    }
}
