/*
 * Holds the database type, host, name and credentials that DaoBase builds its connection from.
 */
namespace Model
{
    public class ConfigEntity
    {
        public DbType DbType { get; set; }
        public string DbHosts { get; set; }
        public string DbName { get; set; }
        public string DbUserName { get; set; }
        public string DbPassWord { get; set; }
    }
}
