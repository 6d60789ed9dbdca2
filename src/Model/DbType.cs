/*
 * Two database kinds, parsed by name from appSettings in Config.
 */
namespace Model
{
    public enum DbType
    {
        Sqlserver,
        MySql
    }
}
