/*
 * Binds the abstract Java class CustomTabsServiceConnection so that C# subclasses receive its two
 * callbacks. For each callback, a Register attribute names a static getter. JavaVM.FindHandler
 * finds that getter by reflection when a subclass overrides the method, and the getter returns a
 * cached delegate to an n_ method. The n_ method turns the receiver and argument handles back into
 * managed objects and calls the abstract method, so the subclass override runs. A subclass made in
 * C# gets its Java peer through the parameterless constructor, while the handle constructor wraps
 * an existing Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Browser.CustomTabs {
	// Metadata.xml XPath class reference: path="/api/package[@name='androidx.browser.customtabs']/class[@name='CustomTabsServiceConnection']"
	[global::Android.Runtime.Register ("androidx/browser/customtabs/CustomTabsServiceConnection", DoNotGenerateAcw=true)]
	public abstract partial class CustomTabsServiceConnection : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/browser/customtabs/CustomTabsServiceConnection", typeof (CustomTabsServiceConnection));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing handle without making a new peer. GetObject passes the handle and
		/// ownership pair when it constructs the Invoker type for this abstract class.
		/// </summary>
		protected CustomTabsServiceConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='androidx.browser.customtabs']/class[@name='CustomTabsServiceConnection']/constructor[@name='CustomTabsServiceConnection' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CustomTabsServiceConnection ()
		{
		}

		/// <summary>
		/// Stays null until the getter's first call. The getter's name is the third argument of the
		/// Register attribute on OnCustomTabsServiceConnected, which is how FindHandler finds it.
		/// </summary>
		private static Delegate? cb_onCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_;
		private static Delegate GetOnCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_Handler ()
		{
			// CreateDelegate returns its argument here, so the cached value is a delegate that
			// points straight at the n_ method.
			if (cb_onCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_ == null)
				cb_onCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_);
			return cb_onCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_;
		}

		/// <summary>
		/// JavaVM.Call invokes this with jnienv set to IntPtr.Zero and native__this set to the
		/// receiver's handle. The call's own arguments follow in signature order, here the name and
		/// client handles.
		/// </summary>
		private static void n_OnCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_client)
		{
			// The receiver is a peer made by a C# subclass, so GetObject returns that same
			// instance rather than a wrapper.
			CustomTabsServiceConnection __this = global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.CustomTabsServiceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __name = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_name, JniHandleOwnership.DoNotTransfer);
			// A zero handle gives null, as when a test passes IntPtr.Zero. A handle with no
			// managed peer gets a new CustomTabsClient wrapper, because the class is concrete and
			// needs no invoker.
			var __client = global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.CustomTabsClient> (native_client, JniHandleOwnership.DoNotTransfer);
			__this.OnCustomTabsServiceConnected (__name, __client);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.browser.customtabs']/class[@name='CustomTabsServiceConnection']/method[@name='onCustomTabsServiceConnected' and count(parameter)=2 and parameter[1][@type='android.content.ComponentName'] and parameter[2][@type='androidx.browser.customtabs.CustomTabsClient']]"
		[Register ("onCustomTabsServiceConnected", "(Landroid/content/ComponentName;Landroidx/browser/customtabs/CustomTabsClient;)V", "GetOnCustomTabsServiceConnected_Landroid_content_ComponentName_Landroidx_browser_customtabs_CustomTabsClient_Handler")]
		public abstract void OnCustomTabsServiceConnected (global::Android.Content.ComponentName? @name, global::AndroidX.Browser.CustomTabs.CustomTabsClient? client);

		private static Delegate? cb_onServiceDisconnected_Landroid_content_ComponentName_;
		private static Delegate GetOnServiceDisconnected_Landroid_content_ComponentName_Handler ()
		{
			if (cb_onServiceDisconnected_Landroid_content_ComponentName_ == null)
				cb_onServiceDisconnected_Landroid_content_ComponentName_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnServiceDisconnected_Landroid_content_ComponentName_);
			return cb_onServiceDisconnected_Landroid_content_ComponentName_;
		}

		/// <summary>
		/// Follows the same path as the connected handler, with one handle argument after the
		/// receiver.
		/// </summary>
		private static void n_OnServiceDisconnected_Landroid_content_ComponentName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			CustomTabsServiceConnection __this = global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.CustomTabsServiceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __name = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_name, JniHandleOwnership.DoNotTransfer);
			__this.OnServiceDisconnected (__name);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.browser.customtabs']/class[@name='CustomTabsServiceConnection']/method[@name='onServiceDisconnected' and count(parameter)=1 and parameter[1][@type='android.content.ComponentName']]"
		[Register ("onServiceDisconnected", "(Landroid/content/ComponentName;)V", "GetOnServiceDisconnected_Landroid_content_ComponentName_Handler")]
		public abstract void OnServiceDisconnected (global::Android.Content.ComponentName? @name);

	}
}
