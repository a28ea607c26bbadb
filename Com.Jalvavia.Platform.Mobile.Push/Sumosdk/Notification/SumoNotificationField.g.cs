using System;
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification {
	// Metadata.xml XPath annotation reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoNotificationField']"
	[global::Android.Runtime.Annotation ("com.jalvavia.platform.mobile.push.sumosdk.notification.SumoNotificationField")]
	public class SumoNotificationFieldAttribute : System.Attribute
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoNotificationField']/method[@name='jsonFieldName' and count(parameter)=0]"
		[global::Android.Runtime.Register ("jsonFieldName")]
		public string JsonFieldName { get; set; }
	}
}
