/*
 * Tracks whether a second-generation AP has been reported as attached over USB. While the status
 * is disconnected, each UsbDeviceConnect call adds to a running unit count, and the status turns
 * connected once that count reaches NeedApDeviceCount, which starts at 1. UsbDeviceDisconnect
 * clears both the status and the count, so the next connection starts from zero.
 */
using Parameters;
using RenleVia.Bean;
using RenleVia.ComSerialPort;
using RenleVia.Ixnetec.PendoBtap;

namespace RenleVia.Ixnetec.PendoApV2 {
	public class PendoApV2Device {

		private PendoAp _pendoAp;
		private ApDeviceType _apDeviceType;
		private int _apDeviceCount;
		private int _needApDeviceCount;
		private ComSerialPortDeviceStatus _usbDeviceStatus;

		/// <summary>
		/// The private constructor sets the defaults: disconnected, no units counted, one unit
		/// needed. The public constructor chains to it and then stores the owning PendoAp.
		/// </summary>
		private PendoApV2Device() {
			PendoAp = null;
			ApDeviceType = ApDeviceType.PendoApV2;
			ApDeviceCount = 0;
			NeedApDeviceCount = 1;
			UsbDeviceStatus = ComSerialPortDeviceStatus.UsbDisconnected;
		}

		public PendoApV2Device(PendoAp pendoAp) : this() {
			PendoAp = pendoAp;
		}

		public PendoAp PendoAp { get => _pendoAp; set => _pendoAp = value; }

		public ApDeviceType ApDeviceType { get => _apDeviceType; set => _apDeviceType = value; }

		public int ApDeviceCount { get => _apDeviceCount; private set => _apDeviceCount = value; }

		public int NeedApDeviceCount { get => _needApDeviceCount; set => _needApDeviceCount = value; }

		public ComSerialPortDeviceStatus UsbDeviceStatus { get => _usbDeviceStatus; set => _usbDeviceStatus = value; }
		public bool IsUsbConnected => UsbDeviceStatus == ComSerialPortDeviceStatus.UsbConnected;
		public bool IsUsbDisconnected => UsbDeviceStatus == ComSerialPortDeviceStatus.UsbDisconnected;

		/// <summary>
		/// Counts only while disconnected; once connected, further calls change nothing. For
		/// example, with NeedApDeviceCount 2, UsbDeviceConnect(1) gives a count of 1 and the device
		/// stays disconnected, and a second UsbDeviceConnect(1) gives 2 and switches it to
		/// connected.
		/// </summary>
		public void UsbDeviceConnect(int apDeviceCount) {
			if ( IsUsbDisconnected ) {
				ApDeviceCount += apDeviceCount;

				if ( ApDeviceCount >= NeedApDeviceCount ) {
					UsbDeviceStatus = ComSerialPortDeviceStatus.UsbConnected;
				}
			}
		}

		/// <summary>
		/// Acts only when connected, so a partial count built up while still disconnected survives
		/// this call.
		/// </summary>
		public void UsbDeviceDisconnect() {
			if ( IsUsbConnected ) {
				UsbDeviceStatus = ComSerialPortDeviceStatus.UsbDisconnected;
				ApDeviceCount = 0;
			}
		}
	}
}
