/// <summary>
/// Nested value types holding one appointment request's client, host, service, date, time and
/// status, all as strings.
/// </summary>
public struct ClientPhone_def {
	public struct DateMakeAppt {
		/// <summary>
		/// Reached as ClientPhone_def.DateMakeAppt.ClientName_1, and a fresh instance has every
		/// property null.
		/// </summary>
		public struct ClientName_1 {
			public string ClientName { get; set; }
			public string ClientPhone { get; set; }
			public string HostName { get; set; }
			public string HostPhone { get; set; }
			public string Services { get; set; }
			public string ServicesDate { get; set; }
			public string ServicesTime { get; set; }
			public string Status { get; set; }
		}
	}
}
