/*
 * An account's SpID and ClientID, the two columns GwSpDao reads.
 */
namespace Model
{
    public class GwSp
    {
        public string SpID { get; set; }
        public string ClientID { get; set; }
    }
}
