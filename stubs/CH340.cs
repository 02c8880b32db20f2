// Stand-in for CH341PT.DLL, the USB-serial chip maker's Windows library. No such chip or driver
// exists here, so no port is one of its ports and the program's search goes on to the registry.
namespace RC_4H
{
    public delegate void CH341PT_NOTIFY_ROUTINE(int iDevIndexAndEvent);

    public static class CH340
    {
        public static bool CH341PtNameIsCH341(string iPortName)
        {
            return false;
        }
    }
}
