/*
 * An access point row as GwApDao reads it, with its alarm settings kept as JSON text.
 */
namespace Model
{
    public class GwAp
    {
        public int ApID { get; set; }
        public string ApName { get; set; }
        public int ApPort { get; set; }
        public string AccessCode { get; set; }
        /// <summary>JSON such as {"apInThreshold":100,"apPendingThreshold":500}.</summary>
        public string AlarmData { get; set; }
    }
}
