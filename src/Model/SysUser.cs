using System.Collections.Generic;

namespace Model
{
    public class SysUser
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        /// <summary>Menu ID to the target ids the right is limited to; an empty array means all.</summary>
        public Dictionary<string, string[]> Rights { get; set; }
    }
}
