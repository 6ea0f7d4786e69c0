namespace RenleVia.Util
{
    public static class SystemInfo
    {
        /// <summary>
        /// Ends the program's network components once a record sent over the socket link is up:
        /// the socket client's connection is closed.
        /// </summary>
        public static void ExitComponents()
        {
            J0NetLib.SocketClient.GetInstance().Close();
        }
    }
}
