/*
 * Declares a Java annotation type with one member, JsonFieldName, bound to the Java method
 * jsonFieldName and returning a string; through IAnnotation it can be read like any Java
 * annotation.
 */
using System;
using Android.Runtime;
using Java.Lang.Annotation;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification {
	[Register ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotificationField", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.ISumoNotificationFieldInvoker")]
	public interface ISumoNotificationField : Java.Lang.Annotation.IAnnotation, IJavaObject {

		[Register ("jsonFieldName", "()Ljava/lang/String;", "GetJsonFieldNameHandler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.ISumoNotificationFieldInvoker, SumoPlugIn")]
		string JsonFieldName ();

	}
}
