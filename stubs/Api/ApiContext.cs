// Stand-in for the sign-in service (RenleVia.Api): nobody is signed in unless a caller sets it, and the
// account's region is at home.
namespace RenleVia.Api
{
    public class ApiContext
    {
        private static readonly ApiContext _instance = new ApiContext();

        public static ApiContext GetInstance()
        {
            return _instance;
        }

        public bool Login { get; set; }

        public bool IsLogin()
        {
            return Login;
        }
    }

    public class API2
    {
        private static readonly API2 _instance = new API2();

        public static API2 GetInstance()
        {
            return _instance;
        }

        public StandAbout StandAbout { get; } = new StandAbout();
    }

    public class StandAbout
    {
        public Abroad 地区 { get; set; }
    }

    public enum Abroad
    {
        国内地区,
        国外地区
    }
}
