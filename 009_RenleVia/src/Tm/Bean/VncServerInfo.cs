/*
 * Holds a VNC server's password and port in two plain read-write properties; neither setter checks
 * its value, so the port can be any int, including zero or a negative.
 */
namespace RenleVia.Tm.Bean
{
    public class VncServerInfo
    {
        private string _vncPassword;
        public string VncPassword
        {
            get
            {
                return _vncPassword;
            }
            set
            {
                _vncPassword = value;
            }
        }

        private int _vncPort;
        public int VncPort
        {
            get
            {
                return _vncPort;
            }
            set
            {
                _vncPort = value;
            }
        }
    }
}
