/*
 * Wraps a Java object handle so managed code can use it as IEngagementSignalsCallback. The
 * constructor first checks the handle is an instance of the Java callback type. It then caches a
 * global reference to the object's runtime class, which ThresholdClass reports, and Dispose
 * releases that reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AndroidX.Browser.CustomTabs {
	[global::Android.Runtime.Register ("androidx/browser/customtabs/EngagementSignalsCallback", DoNotGenerateAcw=true)]
	internal class IEngagementSignalsCallbackInvoker : global::Java.Lang.Object, global::AndroidX.Browser.CustomTabs.IEngagementSignalsCallback {

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/browser/customtabs/EngagementSignalsCallback", typeof (IEngagementSignalsCallbackInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		public static global::AndroidX.Browser.CustomTabs.IEngagementSignalsCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AndroidX.Browser.CustomTabs.IEngagementSignalsCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException before the wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "androidx.browser.customtabs.EngagementSignalsCallback"));
			return handle;
		}

		IntPtr class_ref;
		public IEngagementSignalsCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference becomes a global one and is freed, so it stays valid
			// beyond the current JNI frame.
			var local_class_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_class_ref);
			JNIEnv.DeleteLocalRef (local_class_ref);
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			// Zeroed after release so a second Dispose does not delete the same reference again.
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	}
}
