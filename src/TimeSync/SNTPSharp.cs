using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Timers;
using Microsoft.Win32;

namespace TimeSync
{
	/// <summary>
	/// Stratum -- Level of clock source.
	/// </summary>
	public enum _Stratum
	{
		/// <summary>
		/// Stratum: unspecified.
		/// </summary>
		Unspecified=0,

		/// <summary>
		/// Stratum: Primary reference (e.g., GPS, time modem).
		/// </summary>
		PrimaryReference=1,

		/// <summary>
		/// Stratum: Secondary reference (via NTP or SNTP).
		/// </summary>
		SecondaryReference=2,

		/// <summary>
		/// Stratum: Reserved.
		/// </summary>
		Reserved=3
	}

	/// <summary>
	/// LeapIndicator -- Indicates that a leap second should be added or subtracted at the end of the day.
	/// </summary>
	public enum _LeapIndicator
	{
		/// <summary>
		/// LeapIndicator: No warning.
		/// </summary>
		NoWarning=0,

		/// <summary>
		/// LeapIndicator: Last minute had 61 seconds.
		/// </summary>
		LastMinute61=1,

		/// <summary>
		/// LeapIndicator: Last minute had 59 seconds.
		/// </summary>
		LastMinute59=2,

		/// <summary>
		/// LeapIndicator: An alarm condition--clock is not synchronized.
		/// </summary>
		Alarm=3
	}

	/// <summary>
	/// Mode -- Mode of the NTP exchange.
	/// </summary>
	public enum _Mode
	{
		/// <summary>
		/// Mode: Symmetric active (used by NTP peers).
		/// </summary>
		SymmetricActive=0,
		
		/// <summary>
		/// Mode: Symmetric pasive (used by NTP peers).
		/// </summary>
		SymmetricPassive=1,
		
		/// <summary>
		/// Mode: Client (used by NTP clients).
		/// </summary>
		Client=2,

		/// <summary>
		/// Mode: Server (used by NTP servers).
		/// </summary>
		Server=3,

		/// <summary>
		/// Mode: Broadcast (used by NTp servers).
		/// </summary>
		Broadcast=4,

		/// <summary>
		/// Mode: Unknown.
		/// </summary>
		Unknown=5
	}
}
