/*
 * Declares a class with no members of its own.
 */
namespace Model
{
    public class GwAuditCache
    {
    }
}
