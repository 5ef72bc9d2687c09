/*
 * Shared static values: two layout numbers and the remote prod and dev root directories.
 */
namespace FTPManager_V2
{
    public static class Settings
    {
        public static int iYPos = 5;
        public static int iYSpacing = 22;
        public static string strProdDirectory = "/prod/";
        public static string strDevDirectory = "/dev/";
    }
}
