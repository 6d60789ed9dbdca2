/*
 * A menu row; UserDao lists menus in tree order by ParentID.
 */
namespace Model
{
    public class SysMenu
    {
        public int MenuID { get; set; }
        public string MenuName { get; set; }
        public int MenuLV { get; set; }
        public int ParentID { get; set; }
        public string Remark { get; set; }
    }
}
