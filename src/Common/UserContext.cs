using System.Collections.Generic;
using System.Web;

namespace Common
{
    /// <summary>
    /// The request's values and the signed-in user's rights, as PageBase.AppContext gives them.
    /// Rights map a menu ID to the target ids it is limited to; an empty list means all.
    /// </summary>
    public class UserContext
    {
        private HttpRequest _request;
        private Dictionary<string, string[]> _rights;

        public UserContext(HttpRequest request, Dictionary<string, string[]> rights)
        {
            _request = request;
            _rights = rights ?? new Dictionary<string, string[]>();
        }

        public int GetInt(string name)
        {
            return GetInt(name, 0);
        }

        public int GetInt(string name, int defaultValue)
        {
            return DataConverter.StrToInt(_request[name], defaultValue);
        }

        public string GetString(string name)
        {
            return _request[name];
        }

        public bool HasRight(string menuID)
        {
            return _rights.ContainsKey(menuID);
        }

        public bool ContainsTargetID(string menuID, string id)
        {
            string[] ids;
            return _rights.TryGetValue(menuID, out ids) && (ids.Length == 0 || System.Array.IndexOf(ids, id) >= 0);
        }

        public string[] GetSubMenuArray(string menuID)
        {
            string[] ids;
            return _rights.TryGetValue(menuID, out ids) ? ids : new string[0];
        }
    }
}
