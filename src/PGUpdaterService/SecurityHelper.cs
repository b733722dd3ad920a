using System.Text;

namespace PGUpdaterService
{
    class SecurityHelper
    {
        //по этому хешу сервер узнаёт компанию
        public static string GetComapyNameHash(string version_name, long time)
        {
            return HashsHelper.md5(Encoding.UTF8.GetBytes(version_name + time.ToString()));
        }
    }
}
