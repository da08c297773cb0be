/// <summary>
/// Request body pairing registration_ids with a nested Data_Test payload whose constructor fills
/// all three strings.
/// </summary>
public struct templateRequest {
	public string[] registration_ids;
	public Data_Test data;

	public struct Data_Test {
		public string message;
		public string tickerText;
		public string contentTitle;

		public Data_Test( string message, string tickerText, string contentTitle ) {
			this.message = message;
			this.tickerText = tickerText;
			this.contentTitle = contentTitle;
		}
	}
}
