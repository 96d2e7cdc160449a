/*
 * Holds one received BCSP packet together with a manual-reset event that signals its arrival;
 * Reset clears both so the slot can take the next packet.
 */
using System.Threading;

namespace Tordarix.BluetoothLE
{
    internal class BcspChannel
    {
        public BcspPacket received;

        public ManualResetEvent packetReady;

        ~BcspChannel()
        {
            packetReady = null;
        }

        public BcspChannel()
        {
            packetReady = new ManualResetEvent(false);
        }

        public void Reset()
        {
            packetReady.Reset();
            received = null;
        }
    }
}
