/*
 * Tests the bindings against JavaVM in both directions: Java-side calls that reach C#
 * implementations, and C# calls that reach Java objects made by JavaVM.NewObject. Each test
 * records into the received list, either from the managed Callback and Connection classes or from
 * the Java objects' code. It then compares the whole list, so both the order and the count of
 * calls matter. xUnit makes a new JobTests instance for each test, so received starts empty.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Browser.CustomTabs;
using Xunit;

public class JobTests {
	/// <summary>
	/// Each id has the form name.signature. This is the key that JavaVM.Call passes to Java code
	/// and that FindHandler matches against a Register name and signature.
	/// </summary>
	const string Greatest = "onGreatestScrollPercentageIncreased.(ILandroid/os/Bundle;)V";
	const string SessionEnded = "onSessionEnded.(ZLandroid/os/Bundle;)V";
	const string VerticalScroll = "onVerticalScrollEvent.(ZLandroid/os/Bundle;)V";
	const string Connected = "onCustomTabsServiceConnected.(Landroid/content/ComponentName;Landroidx/browser/customtabs/CustomTabsClient;)V";
	const string Disconnected = "onServiceDisconnected.(Landroid/content/ComponentName;)V";

	readonly List<object?[]> received = new ();

	// A Java-side object whose methods record what arrives.
	IntPtr JavaObject (string className, params string[] supertypes) =>
		JavaVM.NewObject (className, supertypes, (id, args) => received.Add ([id, .. args]));

	[Fact]
	public void EngagementSignalsReachAManagedCallback ()
	{
		var callback = new Callback (received);
		var extras = new Bundle ();
		JavaVM.Call (callback.Handle, Greatest, 42, extras.Handle);
		JavaVM.Call (callback.Handle, SessionEnded, true, IntPtr.Zero);
		JavaVM.Call (callback.Handle, VerticalScroll, true, extras.Handle);
		// VerticalScroll records nothing because Callback lacks that method. extras comes back as
		// the same Bundle instance because its handle maps to its peer, and IntPtr.Zero comes back
		// as null.
		Assert.Equal ([["scroll", 42, extras], ["ended", true, null]], received);
	}

	[Fact]
	public void CSharpCallsAJavaSideEngagementSignalsCallback ()
	{
		var extras = new Bundle ();
		// GlobalReferences is static and shared by every test in the run, so the test compares
		// against this snapshot instead of a fixed count.
		var references = JavaVM.GlobalReferences;
		var callback = Java.Lang.Object.GetObject<IEngagementSignalsCallback> (JavaObject ("com/example/Callback", "androidx/browser/customtabs/EngagementSignalsCallback"), JniHandleOwnership.DoNotTransfer)!;
		callback.OnGreatestScrollPercentageIncreased (42, extras);
		callback.OnSessionEnded (false, null);
		callback.OnVerticalScrollEvent (true, extras);
		Assert.Equal ("IEngagementSignalsCallbackInvoker", callback.GetType ().Name);
		// The Java side sees handles: extras arrives as its Handle and the null Bundle as
		// IntPtr.Zero.
		Assert.Equal ([[Greatest, 42, extras.Handle], [SessionEnded, false, IntPtr.Zero], [VerticalScroll, true, extras.Handle]], received);
		// Disposing the invoker deletes the global reference that it took.
		((IDisposable) callback).Dispose ();
		Assert.Equal (references, JavaVM.GlobalReferences);
	}

	[Fact]
	public void AJavaObjectThatIsNoEngagementSignalsCallbackIsRefused ()
	{
		// Registered with no supertypes, so the object is no EngagementSignalsCallback. The
		// exception reaches the test unwrapped because GetObject constructs with
		// DoNotWrapExceptions.
		var e = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<IEngagementSignalsCallback> (JavaObject ("x/y/Z"), JniHandleOwnership.DoNotTransfer));
		Assert.Equal ("Unable to convert instance of type 'x.y.Z' to type 'androidx.browser.customtabs.EngagementSignalsCallback'.", e.Message);
	}

	[Fact]
	public void ServiceConnectionEventsReachAManagedSubclass ()
	{
		var connection = new Connection (received);
		var name = new ComponentName ("com.example.browser", "com.example.browser.Service");
		var client = JavaObject ("androidx/browser/customtabs/CustomTabsClient");
		JavaVM.Call (connection.Handle, Connected, name.Handle, client);
		// A zero client handle must arrive as a null client.
		JavaVM.Call (connection.Handle, Connected, name.Handle, IntPtr.Zero);
		JavaVM.Call (connection.Handle, Disconnected, name.Handle);
		// name comes back as the same ComponentName. The client is a new wrapper with its own
		// identity, so Connection records its Handle, which equals client.
		Assert.Equal ([["connected", name, client], ["connected", name, null], ["disconnected", name]], received);
	}

	[Fact]
	public void CSharpCallsAJavaSideServiceConnection ()
	{
		var name = new ComponentName ("com.example.browser", "com.example.browser.Service");
		var clientHandle = JavaObject ("androidx/browser/customtabs/CustomTabsClient");
		var client = Java.Lang.Object.GetObject<CustomTabsClient> (clientHandle, JniHandleOwnership.DoNotTransfer);
		var connection = Java.Lang.Object.GetObject<CustomTabsServiceConnection> (JavaObject ("com/example/Connection", "androidx/browser/customtabs/CustomTabsServiceConnection"), JniHandleOwnership.DoNotTransfer)!;
		connection.OnCustomTabsServiceConnected (name, client);
		connection.OnServiceDisconnected (name);
		Assert.Equal ("CustomTabsServiceConnectionInvoker", connection.GetType ().Name);
		// On the Java side, objects arrive as handles, and the client wrapper kept clientHandle.
		Assert.Equal ([[Connected, name.Handle, clientHandle], [Disconnected, name.Handle]], received);
	}

	// Implements two of the three methods: the third keeps Java's default.
	class Callback (List<object?[]> received) : Java.Lang.Object, IEngagementSignalsCallback {
		public void OnGreatestScrollPercentageIncreased (int scrollPercentage, Bundle? extras) => received.Add (["scroll", scrollPercentage, extras]);
		public void OnSessionEnded (bool didUserInteract, Bundle? extras) => received.Add (["ended", didUserInteract, extras]);
	}

	class Connection (List<object?[]> received) : CustomTabsServiceConnection {
		public override void OnCustomTabsServiceConnected (ComponentName? name, CustomTabsClient? client) => received.Add (["connected", name, client?.Handle]);
		public override void OnServiceDisconnected (ComponentName? name) => received.Add (["disconnected", name]);
	}
}
