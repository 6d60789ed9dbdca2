/*
 * Loads the menu tree and signs users in, attaching each user's rights from SysUserRight as the
 * dictionary that PageBase and UserContext check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Dao
{
    public class UserDao : DaoBase
    {
        /// <summary>Every menu in tree order: each menu followed by its children, by MenuID.</summary>
        public List<SysMenu> LoadSysMenuList()
        {
            // Each path chains its ancestors' IDs left-padded to ten digits, so the text sort
            // follows number order; for example, menu 2 under menu 1 sorts after 1 and before 10.
            // Only menus that can be reached from ParentID 0 appear.
            return QueryList(reader => new SysMenu { MenuID = reader.GetInt("MenuID"), MenuName = reader.GetString("MenuName"), MenuLV = reader.GetInt("MenuLV"), ParentID = reader.GetInt("ParentID"), Remark = reader.GetString("Remark") },
                "WITH RECURSIVE tree AS ("
                + " SELECT MenuID, MenuName, MenuLV, ParentID, Remark, CAST(LPAD(MenuID, 10, '0') AS CHAR(1000)) AS path FROM SysMenu WHERE ParentID = 0"
                + " UNION ALL SELECT m.MenuID, m.MenuName, m.MenuLV, m.ParentID, m.Remark, CONCAT(tree.path, LPAD(m.MenuID, 10, '0'))"
                + " FROM SysMenu m JOIN tree ON m.ParentID = tree.MenuID)"
                + " SELECT MenuID, MenuName, MenuLV, ParentID, Remark FROM tree ORDER BY path");
        }

        /// <summary>The user with that name and password, with its rights; null when none matches.</summary>
        public SysUser Login(string userName, string passWord)
        {
            // The database compares the stored value with the MD5 hash of the given password.
            SysUser user = QueryList(reader => new SysUser { UserID = reader.GetInt("UserID"), UserName = reader.GetString("UserName") },
                "SELECT UserID, UserName FROM SysUser WHERE UserName = @p0 AND PassWord = MD5(@p1)", userName, passWord).FirstOrDefault();
            if (user == null)
            {
                return null;
            }
            // Each right maps MenuID to its comma-split TargetIDs, and a NULL or empty TargetIDs
            // becomes an empty array; a MenuID repeated for one user makes ToDictionary throw.
            user.Rights = QueryList(reader => reader, "SELECT MenuID, TargetIDs FROM SysUserRight WHERE UserID = @p0", user.UserID)
                .ToDictionary(right => right.GetString("MenuID"), right => right.GetString("TargetIDs").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            return user;
        }
    }
}
