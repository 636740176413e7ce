using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace CmirisLibWrapper
{
	/// <summary>
	/// Handle of a CMIris, returned by cmi_createCMIris and taken by every other call. Its release
	/// destroys the CMIris, which is why cmi_destroyCMIris takes the raw IntPtr.
	/// </summary>
	public class CMI_HANDLE : SafeHandleZeroOrMinusOneIsInvalid
	{
		public CMI_HANDLE() : base(true) { }

		protected override bool ReleaseHandle()
		{
			cmirisLib.cmi_destroyCMIris(handle);
			return true;
		}
	}

	/// <summary>
	/// An event read by cmi_readEvent. event_id is 0 (EVENT_ID_NONE) when no event was read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class CMI_EVENT
	{
		public int event_id;
	}

	/// <summary>
	/// A device event read by cmi_readDMEvent. event_id is 0 (EVENT_ID_NONE) when no event was read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class CMI_DM_EVENT
	{
		public int event_id;
	}

	/// <summary>
	/// Describes the device that cmi_openDevice opens.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class CMI_DEVICE_INFO
	{
		[MarshalAs(UnmanagedType.I4)]
		public DeviceModel deviceModel;
	}

	public enum DeviceModel
	{
		CMI_MODEL_EMX = 1
	}

	public enum WhichEye
	{
		CMI_EYE_LEFT_EYE,
		CMI_EYE_RIGHT_EYE,
		CMI_EYE_EITHER_EYE_BOTH_LEADSTO_SUCCESS,
		CMI_EYE_EITHER_EYE_ONE_LEADSTO_SUCCESS
	}

	public enum BMTCaptureMode
	{
		CMI_BMT_NONE,
		CMI_BMT_CONTINUOUS_LIGHTING,
		CMI_BMT_QUIT_AFTER_IRIS
	}
}
