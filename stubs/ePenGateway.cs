// Stand-in for the USB pen gateway library (ePenGateway), a device driver that these machines
// lack. It has only the members iScribe calls, and is fed by stubs/PenFeed.cs (ISCRIBE_PEN).
using System;

namespace ePenGateway
{
    public enum eDeviceType { T9WH }

    public enum cmdId { }

    public enum NODE_STATUS { DEVICE_ACTIVE }

    public class ePenController
    {
        public delegate void NodeDeviceStatus(NODE_STATUS ns);
        public delegate void GatewayVersion(String strVersion, byte bCustomNum, byte bClassNum, byte bDeviceNum, String strMac);
        public delegate void returnPointData(byte bIndex, byte bPenStatus, Int16 bx, Int16 by, Int16 bPress);

        public event NodeDeviceStatus nodeStatusEvt;
        public event GatewayVersion gatewatVersionEvt;

        private static readonly ePenController instance = new ePenController();
        private returnPointData pointData;
        private stubs.PenFeed feed;

        public static ePenController GetInstance()
        {
            return instance;
        }

        public void initDeletgate(ref returnPointData callback)
        {
            pointData = callback;
        }

        public void _ConnectInitialize(eDeviceType deviceType, IntPtr hWnd)
        {
        }

        /// <summary>0 when a pen is fed (ISCRIBE_PEN names a readable file), else non-zero: no gateway.</summary>
        public int _ConnectOpen()
        {
            if (!stubs.PenFeed.Available) return 1;
            _CloseConnect();
            feed = stubs.PenFeed.Start(
                mac =>
                {
                    gatewatVersionEvt?.Invoke("1.0", 0, 0, 0, mac);
                    nodeStatusEvt?.Invoke(NODE_STATUS.DEVICE_ACTIVE);
                },
                (status, x, y) => pointData?.Invoke(0, (byte)status, (Int16)x, (Int16)y, 0));
            return 0;
        }

        public void _Send(cmdId cmd)
        {
        }

        public void _CloseConnect()
        {
            if (feed != null) feed.Stop();
            feed = null;
        }

        public void _ConnectDispose()
        {
            _CloseConnect();
        }
    }
}
