/*
 * Carries one binding record as plain get/set properties with no checks: the client device's type
 * and MAC address, the AuthorMacMode it is assigned to, and the id and name of the bound user.
 */
using RenleVia.Bean;
using RenleVia.Wacom.PendoBtap;

namespace RenleVia.Ixnetec.PendoBtap {
	public class PendoApBindInfo {
		private ClientDeviceType _clientDeviceType;
		private string _macAddr;
		private AuthorMacMode _authorMacMode;
		private string _userId;
		private string _userName;

		public ClientDeviceType ClientDeviceType { get => _clientDeviceType; set => _clientDeviceType = value; }

		public string MacAddr { get => _macAddr; set => _macAddr = value; }

		public AuthorMacMode AuthorMacMode { get => _authorMacMode; set => _authorMacMode = value; }

		public string UserId { get => _userId; set => _userId = value; }

		public string UserName { get => _userName; set => _userName = value; }
	}
}
