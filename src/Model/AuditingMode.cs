/*
 * Three auditing modes with the default values 0, 1 and 2, in order.
 */
namespace Model
{
    public enum AuditingMode
    {
        免审,
        人工,
        自动
    }
}
