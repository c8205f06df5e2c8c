/*
 * Binds a Java callback interface with three void methods so that .NET code can both call those
 * methods on a Java object and implement them for Java to call back. Each outgoing call packs its
 * two arguments into a stack buffer of JNI values and makes a virtual void call through one shared
 * peer-member table, looked up by a name-and-signature string. Incoming calls run the other way. A
 * lazily cached delegate per method points at a static handler, which turns the raw JNI handles
 * into managed objects and then calls the interface method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Browser.CustomTabs {
	[Register ("androidx/browser/customtabs/EngagementSignalsCallback", "", "AndroidX.Browser.CustomTabs.IEngagementSignalsCallbackInvoker")]
	public interface IEngagementSignalsCallback : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Shared by all three outgoing calls, which look up their Java method through it by their
		/// __id strings.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/browser/customtabs/EngagementSignalsCallback", typeof (IEngagementSignalsCallback), true);

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.browser.customtabs']/interface[@name='EngagementSignalsCallback']/method[@name='onGreatestScrollPercentageIncreased' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.os.Bundle']]"
		[Register ("onGreatestScrollPercentageIncreased", "(ILandroid/os/Bundle;)V", "GetOnGreatestScrollPercentageIncreased_ILandroid_os_Bundle_Handler:AndroidX.Browser.CustomTabs.IEngagementSignalsCallback, Xamarin.AndroidX.Browser")]
		public unsafe void OnGreatestScrollPercentageIncreased (int scrollPercentage, global::Android.OS.Bundle? extras)
		{
			const string __id = "onGreatestScrollPercentageIncreased.(ILandroid/os/Bundle;)V";
			try {
				// The buffer is stack memory that lives only for this call, and the Java call
				// finishes before the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (scrollPercentage);
				// A null Bundle is passed as a null JNI reference (IntPtr.Zero); otherwise the
				// handle of its Java peer is passed.
				__args [1] = new JniArgumentValue (extras == null ? IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				// The call is virtual, so the Java object's own implementation runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the raw handle of extras sits in the buffer, so this keeps the managed
				// wrapper reachable until the Java call is done; without it the GC could collect
				// it mid-call.
				global::System.GC.KeepAlive (extras);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.browser.customtabs']/interface[@name='EngagementSignalsCallback']/method[@name='onSessionEnded' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='android.os.Bundle']]"
		[Register ("onSessionEnded", "(ZLandroid/os/Bundle;)V", "GetOnSessionEnded_ZLandroid_os_Bundle_Handler:AndroidX.Browser.CustomTabs.IEngagementSignalsCallback, Xamarin.AndroidX.Browser")]
		public unsafe void OnSessionEnded (bool didUserInteract, global::Android.OS.Bundle? extras)
		{
			// Z in the signature is the JNI code for a Java boolean.
			const string __id = "onSessionEnded.(ZLandroid/os/Bundle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (didUserInteract);
				__args [1] = new JniArgumentValue (extras == null ? IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				// Same dispatch as above, with a boolean first argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (extras);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.browser.customtabs']/interface[@name='EngagementSignalsCallback']/method[@name='onVerticalScrollEvent' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='android.os.Bundle']]"
		[Register ("onVerticalScrollEvent", "(ZLandroid/os/Bundle;)V", "GetOnVerticalScrollEvent_ZLandroid_os_Bundle_Handler:AndroidX.Browser.CustomTabs.IEngagementSignalsCallback, Xamarin.AndroidX.Browser")]
		public unsafe void OnVerticalScrollEvent (bool isDirectionUp, global::Android.OS.Bundle? extras)
		{
			// Same signature shape as onSessionEnded; only the method name differs.
			const string __id = "onVerticalScrollEvent.(ZLandroid/os/Bundle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (isDirectionUp);
				__args [1] = new JniArgumentValue (extras == null ? IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Same reason as above: extras must stay alive until the Java call returns.
				global::System.GC.KeepAlive (extras);
			}
		}

		/// <summary>
		/// Null until the handler getter is first asked for it, then reused for every later
		/// request.
		/// </summary>
		private static Delegate? cb_onGreatestScrollPercentageIncreased_ILandroid_os_Bundle_;
		/// <summary>
		/// Its name is the handler string in the Register attribute on
		/// OnGreatestScrollPercentageIncreased.
		/// </summary>
		private static Delegate GetOnGreatestScrollPercentageIncreased_ILandroid_os_Bundle_Handler ()
		{
			if (cb_onGreatestScrollPercentageIncreased_ILandroid_os_Bundle_ == null)
				cb_onGreatestScrollPercentageIncreased_ILandroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnGreatestScrollPercentageIncreased_ILandroid_os_Bundle_);
			return cb_onGreatestScrollPercentageIncreased_ILandroid_os_Bundle_;
		}

		/// <summary>
		/// Entry point for Java calling onGreatestScrollPercentageIncreased on an object that has a
		/// managed implementation.
		/// </summary>
		private static void n_OnGreatestScrollPercentageIncreased_ILandroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, int scrollPercentage, IntPtr native_extras)
		{
			// DoNotTransfer leaves the JNI reference owned by the caller; the wrapper does not
			// take it over.
			IEngagementSignalsCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.IEngagementSignalsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero handle gives a null Bundle, so implementations must accept null extras.
			var __extras = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extras, JniHandleOwnership.DoNotTransfer);
			__this.OnGreatestScrollPercentageIncreased (scrollPercentage, __extras);
		}

		private static Delegate? cb_onSessionEnded_ZLandroid_os_Bundle_;
		private static Delegate GetOnSessionEnded_ZLandroid_os_Bundle_Handler ()
		{
			if (cb_onSessionEnded_ZLandroid_os_Bundle_ == null)
				cb_onSessionEnded_ZLandroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_V) n_OnSessionEnded_ZLandroid_os_Bundle_);
			return cb_onSessionEnded_ZLandroid_os_Bundle_;
		}

		/// <summary>
		/// Entry point for Java calling onSessionEnded; the boolean arrives already converted.
		/// </summary>
		private static void n_OnSessionEnded_ZLandroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, bool didUserInteract, IntPtr native_extras)
		{
			IEngagementSignalsCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.IEngagementSignalsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __extras = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extras, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed implementation resolved from native__this.
			__this.OnSessionEnded (didUserInteract, __extras);
		}

		private static Delegate? cb_onVerticalScrollEvent_ZLandroid_os_Bundle_;
		private static Delegate GetOnVerticalScrollEvent_ZLandroid_os_Bundle_Handler ()
		{
			if (cb_onVerticalScrollEvent_ZLandroid_os_Bundle_ == null)
				cb_onVerticalScrollEvent_ZLandroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_V) n_OnVerticalScrollEvent_ZLandroid_os_Bundle_);
			return cb_onVerticalScrollEvent_ZLandroid_os_Bundle_;
		}

		/// <summary>
		/// Entry point for Java calling onVerticalScrollEvent; the steps match the two handlers
		/// above.
		/// </summary>
		private static void n_OnVerticalScrollEvent_ZLandroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, bool isDirectionUp, IntPtr native_extras)
		{
			IEngagementSignalsCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.IEngagementSignalsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __extras = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extras, JniHandleOwnership.DoNotTransfer);
			__this.OnVerticalScrollEvent (isDirectionUp, __extras);
		}

	}
}
