// Stand-in for the Wi-Fi pen library (epenetdevice_cs), a device that these machines lack. It has
// only the members iScribe calls, and is fed by stubs/PenFeed.cs (ISCRIBE_PEN).
using System;
using System.Runtime.InteropServices;

namespace epenetdevice_cs
{
    public delegate void onDeviceIp(IntPtr ctx, string pMac, string ip, string sendip);
    public delegate void onDeviceMac(IntPtr ctx, string strDeviceMac);
    public delegate void onDeviceDisconnect(IntPtr ctx, IntPtr strDeviceMac);
    public delegate void onOriginData(IntPtr ctx, IntPtr strDeviceMac, UInt16 us, UInt16 ux, UInt16 uy, UInt16 up);

    public enum PrintType { PRINT_ERROR }

    public struct Init_Param
    {
        public bool optimize;
    }

    public class RbtNet
    {
        public event onDeviceIp DeviceIpEvt_;
        public event onDeviceMac deviceMacEvt_;
        public event onDeviceDisconnect deviceDisconnectEvt_;
        public event onOriginData deviceOriginDataEvt_;

        private stubs.PenFeed feed;

        public void init(ref Init_Param param, bool open)
        {
        }

        public void setPrintType(PrintType type)
        {
        }

        public void configNet(string ip, int port, bool a, bool b, string c)
        {
        }

        /// <summary>Starts listening; a pen fed through ISCRIBE_PEN then reports on a thread of its own.</summary>
        public bool start()
        {
            stop();
            if (!stubs.PenFeed.Available) return true;
            IntPtr mac = IntPtr.Zero;
            feed = stubs.PenFeed.Start(
                device =>
                {
                    mac = Marshal.StringToHGlobalAnsi(device);
                    DeviceIpEvt_?.Invoke(IntPtr.Zero, device, "127.0.0.1", "127.0.0.1");
                    deviceMacEvt_?.Invoke(IntPtr.Zero, device);
                },
                (status, x, y) => deviceOriginDataEvt_?.Invoke(IntPtr.Zero, mac, (UInt16)status, (UInt16)x, (UInt16)y, 0));
            return true;
        }

        /// <summary>Ends the feed; safe inside its own events, where the feed stops after the event.</summary>
        public void stop()
        {
            if (feed != null) feed.Stop();
            feed = null;
        }
    }
}
