/*
 * Wraps the Java class androidx/browser/customtabs/CustomTabsClient for C#, and ThresholdClass and
 * ThresholdType are read from _members. GetObject<CustomTabsClient> calls the protected handle
 * constructor to wrap a Java object that has no managed peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Browser.CustomTabs {
	// Metadata.xml XPath class reference: path="/api/package[@name='androidx.browser.customtabs']/class[@name='CustomTabsClient']"
	[global::Android.Runtime.Register ("androidx/browser/customtabs/CustomTabsClient", DoNotGenerateAcw=true)]
	public partial class CustomTabsClient : global::Java.Lang.Object {
		/// <summary>
		/// ThresholdClass resolves through JavaVM.FindClass, which adds the class entry the first
		/// time it is asked for.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/browser/customtabs/CustomTabsClient", typeof (CustomTabsClient));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CustomTabsClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
