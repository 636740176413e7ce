/*
 * Declares the outgoing events of a COM control as a dispatch-only interface with eleven
 * parameterless void methods. The COM side raises each event through IDispatch::Invoke using its
 * DispId. The numbers 1 through 11 decide which handler a call reaches; the method order and names
 * do not.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BIOPLUGINACTXLib
{
	/// <summary>
	/// ComImport with this Guid binds the interface to the type library's event interface. Changing
	/// the Guid or the dispatch-only type stops the events from reaching .NET handlers.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("2347BCBD-B201-46D7-B59B-3F243FB23294")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DBioPlugInActXEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void SendResult();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnVerify();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnDelete();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnChange();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnIdentify();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnRegister();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnScannerStatus();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnScan();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnConfiguration();

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnCapture();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnError();
	}
}
