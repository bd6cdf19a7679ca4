// Stand-in for the Firebase SDK's Firebase.DynamicLinks: the long link is built from its parts as a URL with query parameters.
using System;
using System.Collections.Generic;

namespace Firebase.DynamicLinks
{
	public class IOSParameters
	{
		public string BundleId { get; set; }
		public string AppStoreId { get; set; }

		public IOSParameters(string bundleId) { BundleId = bundleId; }
	}

	public class AndroidParameters
	{
		public string PackageName { get; set; }

		public AndroidParameters(string packageName) { PackageName = packageName; }
	}

	public class DynamicLinkComponents
	{
		public Uri Link { get; set; }
		public string DomainUriPrefix { get; set; }
		public IOSParameters IOSParameters { get; set; }
		public AndroidParameters AndroidParameters { get; set; }

		public DynamicLinkComponents(Uri link, string domainUriPrefix) { Link = link; DomainUriPrefix = domainUriPrefix; }

		/// <summary>DomainUriPrefix?link=…&amp;apn=…&amp;ibi=…&amp;isi=…, each value escaped; unset parts are left out.</summary>
		public Uri LongDynamicLink
		{
			get
			{
				var query = new List<string>();
				void Add(string key, string value) { if (!string.IsNullOrEmpty(value)) query.Add(key + "=" + Uri.EscapeDataString(value)); }
				Add("link", Link?.ToString());
				Add("apn", AndroidParameters?.PackageName);
				Add("ibi", IOSParameters?.BundleId);
				Add("isi", IOSParameters?.AppStoreId);
				return new Uri(DomainUriPrefix + "?" + string.Join("&", query));
			}
		}
	}
}
