/*
 * Builds a new ConfigEntity from appSettings on each call, with no caching; DaoBase calls it for
 * every connection.
 */
using System;
using System.Configuration;

namespace Model
{
    /// <summary>The database settings of Web.config appSettings.</summary>
    public static class Config
    {
        public static ConfigEntity GetConfigInfoSingle()
        {
            var settings = ConfigurationManager.AppSettings;
            // DbType is parsed ignoring case; a missing or unknown value makes Enum.Parse throw.
            return new ConfigEntity
            {
                DbType = (DbType)Enum.Parse(typeof(DbType), settings["DbType"], true),
                DbHosts = settings["DbHosts"],
                DbName = settings["DbName"],
                DbUserName = settings["DbUserName"],
                DbPassWord = settings["DbPassWord"]
            };
        }
    }
}
