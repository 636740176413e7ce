using System.Runtime.InteropServices;

namespace BIOPLUGINACTXLib
{
	/// <summary>
	/// Managed events of the control's event source; the ComEventInterface attribute names the
	/// provider that joins them to the control's connection point.
	/// </summary>
	[ComEventInterface(typeof(_DBioPlugInActXEvents), typeof(_DBioPlugInActXEvents_EventProvider))]
	[TypeLibType(16)]
	[ComVisible(false)]
	public interface _DBioPlugInActXEvents_Event
	{
		event _DBioPlugInActXEvents_SendResultEventHandler SendResult;
		event _DBioPlugInActXEvents_OnVerifyEventHandler OnVerify;
		event _DBioPlugInActXEvents_OnDeleteEventHandler OnDelete;
		event _DBioPlugInActXEvents_OnChangeEventHandler OnChange;
		event _DBioPlugInActXEvents_OnIdentifyEventHandler OnIdentify;
		event _DBioPlugInActXEvents_OnRegisterEventHandler OnRegister;
		event _DBioPlugInActXEvents_OnScannerStatusEventHandler OnScannerStatus;
		event _DBioPlugInActXEvents_OnScanEventHandler OnScan;
		event _DBioPlugInActXEvents_OnConfigurationEventHandler OnConfiguration;
		event _DBioPlugInActXEvents_OnCaptureEventHandler OnCapture;
		event _DBioPlugInActXEvents_OnErrorEventHandler OnError;
	}
}
