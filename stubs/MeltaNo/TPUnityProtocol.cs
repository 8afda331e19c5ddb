// Stand-in for the native platform bridge TPUnityProtocol (device name, local notifications,
// no-backup flags on iOS, IPv6 address mapping). No native side here: notifications and flags do
// nothing, and a host is connected to as given.
using System.Net;
using System.Net.Sockets;

namespace MeltaNo
{
	public class TPUnityProtocol
	{
		static TPUnityProtocol s_Instance;

		public static TPUnityProtocol Instance
		{
			get
			{
				if (s_Instance == null)
					s_Instance = new TPUnityProtocol();
				return s_Instance;
			}
		}

		public void Initialize() { }

		/// <summary>The device model name; empty where no native side reports one.</summary>
		public string GetCurrentUIDevce() { return string.Empty; }

		public void NobackupPatch(string path) { }
		public void doClearNotification() { }
		public void doLocalNotification(string json) { }

		/// <summary>The host to connect to and its address family: a literal address keeps its own, a name is IPv4.</summary>
		public void getIPType(string host, string port, out string connectHost, out AddressFamily family)
		{
			connectHost = host;
			IPAddress address;
			family = IPAddress.TryParse(host, out address) ? address.AddressFamily : AddressFamily.InterNetwork;
		}
	}
}
