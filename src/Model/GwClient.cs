/*
 * A client's ID and name, the two columns GwClientDao reads.
 */
namespace Model
{
    public class GwClient
    {
        public string ClientID { get; set; }
        public string ClientName { get; set; }
    }
}
