/*
 * Event data for a client device status change: a MAC address string, the new ClientDeviceState
 * and a received signal strength value. The public constructor sets all three. The setters are
 * protected, so only subclasses can change them after construction.
 */
using System;
using System.Runtime.CompilerServices;
using RenleVia.Wacom.PendoBtap;

namespace RenleVia.Event
{
    public class PendoClientDeviceStatusChangedEventArgs : EventArgs
    {
        string macAddr;
        ClientDeviceState clientDeviceState;
        /// <summary>
        /// Stored exactly as passed, with no range check or conversion.
        /// </summary>
        int rssi;

        /// <summary>
        /// Lets a subclass create an empty instance and fill it through the protected setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PendoClientDeviceStatusChangedEventArgs() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PendoClientDeviceStatusChangedEventArgs(string macAddr, ClientDeviceState clientDeviceState, int rssi)
        {
            this.macAddr = macAddr;
            this.clientDeviceState = clientDeviceState;
            this.rssi = rssi;
        }

        public string MacAddr { [MethodImpl(MethodImplOptions.NoInlining)] get { return macAddr; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { macAddr = value; } }
        public ClientDeviceState ClientDeviceState { [MethodImpl(MethodImplOptions.NoInlining)] get { return clientDeviceState; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { clientDeviceState = value; } }
        public int Rssi { [MethodImpl(MethodImplOptions.NoInlining)] get { return rssi; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { rssi = value; } }
    }
}
