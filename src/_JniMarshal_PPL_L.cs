/*
 * Native callback signature: JNI environment, receiver and one object handle; returns a handle.
 */
using System;

#pragma warning disable SA1402  // File may only contain a single type
#pragma warning disable SA1649  // File name should match first type name

internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr native__this, IntPtr native_p0);
