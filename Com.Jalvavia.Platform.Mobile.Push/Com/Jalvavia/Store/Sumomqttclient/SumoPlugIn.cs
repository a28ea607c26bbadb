/*
 * Declares the managed side of six Java callback interfaces from an Android push library, so .NET
 * code can implement them or receive them. One reports a Throwable or a Bundle. The other five
 * report either an int and a string on error or a typed result on success. Every interface and
 * method carries a Register attribute. It pairs the Java type or method name and its JNI signature
 * with a connector string naming a handler on an invoker type in the SumoPlugIn assembly.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Com.Jalvavia.Store.Sumomqttclient;
using Java.Interop;
using Java.Lang;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile;

namespace Com.Jalvavia.Store.Sumomqttclient
{
    /// <summary>
    /// The first argument must match the Java interface path exactly. The second stays empty for a
    /// type. The third names the invoker type that wraps Java objects implementing this interface.
    /// </summary>
    [Register("com/jalvavia/store/sumomqttclient/SumoMQTTServiceClientCallback", "", "Com.Jalvavia.Store.Sumomqttclient.ISumoMQTTServiceClientCallbackInvoker")]
    public interface ISumoMQTTServiceClientCallback : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// (Ljava/lang/Throwable;)V reads as one java.lang.Throwable argument and a void return. If
        /// this string and the Java method drift apart, the method lookup fails.
        /// </summary>
        [global::Android.Runtime.Register("onFailure", "(Ljava/lang/Throwable;)V", "GetOnFailure_Ljava_lang_Throwable_Handler:Com.Jalvavia.Store.Sumomqttclient.ISumoMQTTServiceClientCallbackInvoker, SumoPlugIn")]
        void OnFailure(global::Java.Lang.Throwable p0);

        /// <summary>
        /// (Landroid/os/Bundle;)V takes one Android Bundle, so any success data arrives as Bundle
        /// entries rather than typed fields.
        /// </summary>
        [global::Android.Runtime.Register("onSuccess", "(Landroid/os/Bundle;)V", "GetOnSuccess_Landroid_os_Bundle_Handler:Com.Jalvavia.Store.Sumomqttclient.ISumoMQTTServiceClientCallbackInvoker, SumoPlugIn")]
        void OnSuccess(global::Android.OS.Bundle p0);

    }
}

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/service/message/SumoMessageUpdateResponseHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessageUpdateResponseHandlerInvoker")]
    public interface ISumoMessageUpdateResponseHandler : IJavaObject, IDisposable, IJavaPeerable
    {
        [global::Android.Runtime.Register("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessageUpdateResponseHandlerInvoker, SumoPlugIn")]
        void OnError(int p0, string p1);

        [global::Android.Runtime.Register("onSuccess", "(Ljava/lang/String;)V", "GetOnSuccess_Ljava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessageUpdateResponseHandlerInvoker, SumoPlugIn")]
        void OnSuccess(string p0);

    }

    /// <summary>
    /// This handler and the tags handler have the same shape. They differ only in what the success
    /// list holds and in the Java interface they bind to.
    /// </summary>
    [Register("com/jalvavia/platform/mobile/push/sumosdk/service/message/SumoMessagesResponseHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandlerInvoker")]
    public interface ISumoMessagesResponseHandler : IJavaObject, IDisposable, IJavaPeerable
    {
        [global::Android.Runtime.Register("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandlerInvoker, SumoPlugIn")]
        void OnError(int p0, string p1);

        /// <summary>
        /// Java passes a java.util.ArrayList, which is exposed here as IList of SumoMessage. The
        /// signature must keep ArrayList, not List, to match the Java method.
        /// </summary>
        [global::Android.Runtime.Register("onSuccess", "(Ljava/util/ArrayList;)V", "GetOnSuccess_Ljava_util_ArrayList_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandlerInvoker, SumoPlugIn")]
        void OnSuccess(global::System.Collections.Generic.IList<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoMessage> p0);

    }
}

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileResponseHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandlerInvoker")]
    public interface ISumoProfileResponseHandler : IJavaObject, IDisposable, IJavaPeerable
    {
        [global::Android.Runtime.Register("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandlerInvoker, SumoPlugIn")]
        void OnError(int p0, string p1);

        /// <summary>
        /// The argument is a Java object of class
        /// com/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile, surfaced as the managed
        /// SumoProfile type.
        /// </summary>
        [global::Android.Runtime.Register("onSuccess", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;)V", "GetOnSuccess_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandlerInvoker, SumoPlugIn")]
        void OnSuccess(global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0);

    }

    [Register("com/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandlerInvoker")]
    public interface ISumoProfileUpdateHandler : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// This shares its signature with the other OnError methods. Its connector names this
        /// interface's own invoker, so copying a Register line between interfaces needs that name
        /// changed.
        /// </summary>
        [global::Android.Runtime.Register("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandlerInvoker, SumoPlugIn")]
        void OnError(int p0, string p1);

        /// <summary>
        /// The result stays a Java.Util.UUID rather than a System.Guid, so callers convert it
        /// themselves where needed.
        /// </summary>
        [global::Android.Runtime.Register("onSuccess", "(Ljava/util/UUID;)V", "GetOnSuccess_Ljava_util_UUID_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandlerInvoker, SumoPlugIn")]
        void OnSuccess(global::Java.Util.UUID p0);

    }

    [Register("com/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandlerInvoker")]
    public interface ISumoTagsResponseHandler : IJavaObject, IDisposable, IJavaPeerable
    {
        [global::Android.Runtime.Register("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandlerInvoker, SumoPlugIn")]
        void OnError(int p0, string p1);

        /// <summary>
        /// A Java ArrayList of strings arrives as IList of string. An empty Java list gives an
        /// empty IList.
        /// </summary>
        [global::Android.Runtime.Register("onSuccess", "(Ljava/util/ArrayList;)V", "GetOnSuccess_Ljava_util_ArrayList_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandlerInvoker, SumoPlugIn")]
        void OnSuccess(global::System.Collections.Generic.IList<string> p0);

    }
}
