// Stand-in for GoogleMobileAds.Api.AdRequest (the ads service cannot be had here).
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public class AdRequest {

		private List<string> testDevices = new List<string>();

		public class Builder {

			private AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId) {
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build() {
				return request;
			}
		}
	}
}
