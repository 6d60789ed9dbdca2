/*
 * A channel's ID and name, as GwOpDao lists them.
 */
namespace Model
{
    public class GwOp
    {
        public int OpID { get; set; }
        public string OpName { get; set; }
    }
}
