/*
 * Receives the calls the control makes on its event connection. The provider creates one instance
 * per subscribed handler, sets exactly one of its delegate fields and keeps the cookie in
 * m_dwCookie. Each event method here calls only its own delegate, with no arguments, so a helper
 * advised for one event ignores every other event.
 */
using System.Runtime.InteropServices;

namespace BIOPLUGINACTXLib
{
	/// <summary>
	/// The sink that the event provider advises on the control's connection point: each event the
	/// control fires calls the delegate of that event, when one is set.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DBioPlugInActXEvents_SinkHelper : _DBioPlugInActXEvents
	{
		public _DBioPlugInActXEvents_SendResultEventHandler m_SendResultDelegate;
		public _DBioPlugInActXEvents_OnVerifyEventHandler m_OnVerifyDelegate;
		public _DBioPlugInActXEvents_OnDeleteEventHandler m_OnDeleteDelegate;
		public _DBioPlugInActXEvents_OnChangeEventHandler m_OnChangeDelegate;
		public _DBioPlugInActXEvents_OnIdentifyEventHandler m_OnIdentifyDelegate;
		public _DBioPlugInActXEvents_OnRegisterEventHandler m_OnRegisterDelegate;
		public _DBioPlugInActXEvents_OnScannerStatusEventHandler m_OnScannerStatusDelegate;
		public _DBioPlugInActXEvents_OnScanEventHandler m_OnScanDelegate;
		public _DBioPlugInActXEvents_OnConfigurationEventHandler m_OnConfigurationDelegate;
		public _DBioPlugInActXEvents_OnCaptureEventHandler m_OnCaptureDelegate;
		public _DBioPlugInActXEvents_OnErrorEventHandler m_OnErrorDelegate;
		/// <summary>
		/// Filled through the out argument of the connection point's Advise and handed back to
		/// Unadvise, which identifies the connection by it.
		/// </summary>
		public int m_dwCookie;

		public void SendResult()
		{
			// With no delegate set the call does nothing, as in every method below.
			m_SendResultDelegate?.Invoke();
		}

		public void OnVerify()
		{
			m_OnVerifyDelegate?.Invoke();
		}

		public void OnDelete()
		{
			m_OnDeleteDelegate?.Invoke();
		}

		public void OnChange()
		{
			m_OnChangeDelegate?.Invoke();
		}

		public void OnIdentify()
		{
			m_OnIdentifyDelegate?.Invoke();
		}

		public void OnRegister()
		{
			m_OnRegisterDelegate?.Invoke();
		}

		public void OnScannerStatus()
		{
			m_OnScannerStatusDelegate?.Invoke();
		}

		public void OnScan()
		{
			m_OnScanDelegate?.Invoke();
		}

		public void OnConfiguration()
		{
			m_OnConfigurationDelegate?.Invoke();
		}

		public void OnCapture()
		{
			m_OnCaptureDelegate?.Invoke();
		}

		public void OnError()
		{
			m_OnErrorDelegate?.Invoke();
		}
	}
}
