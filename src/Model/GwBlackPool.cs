/*
 * A black pool's ID and name, as GwBlackPoolDao reads them.
 */
namespace Model
{
    public class GwBlackPool
    {
        public int PoolID { get; set; }
        public string PoolName { get; set; }
    }
}
