/*
 * Holds only a success flag, as PageBase.CheckRight returns it.
 */
namespace Common
{
    public class ReturnData
    {
        public bool Success { get; set; }
    }
}
