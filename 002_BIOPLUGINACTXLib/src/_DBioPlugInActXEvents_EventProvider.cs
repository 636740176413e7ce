/*
 * Subscribes managed handlers to the COM control's _DBioPlugInActXEvents connection point. Every
 * event accessor hands a lambda to Advise or Unadvise. Adding builds a fresh sink helper that
 * holds just that handler and advises it; removing finds the helper holding the handler and
 * unadvises it by its cookie. The connection point is looked up through the container given to the
 * constructor only when the first handler arrives. It is dropped again when the last handler is
 * removed or Dispose runs, so the next addition looks it up anew. All of this state changes only
 * under a lock on the provider.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BIOPLUGINACTXLib
{
	/// <summary>
	/// Joins the control's connection point for _DBioPlugInActXEvents to managed handlers: adding a
	/// handler advises a sink helper that carries it, removing the handler unadvises that helper,
	/// and Dispose unadvises them all.
	/// </summary>
	public sealed class _DBioPlugInActXEvents_EventProvider : _DBioPlugInActXEvents_Event, IDisposable
	{
		private readonly IConnectionPointContainer m_ConnectionPointContainer;
		private IConnectionPoint m_ConnectionPoint;
		private List<_DBioPlugInActXEvents_SinkHelper> m_aEventSinkHelpers;

		public _DBioPlugInActXEvents_EventProvider(object obj)
		{
			// The object must implement IConnectionPointContainer; anything else fails here with
			// InvalidCastException, before any handler is added.
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}

		private void Advise(Action<_DBioPlugInActXEvents_SinkHelper> setDelegate)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Guid eventsGuid = typeof(_DBioPlugInActXEvents).GUID;
					m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out m_ConnectionPoint);
					m_aEventSinkHelpers = new List<_DBioPlugInActXEvents_SinkHelper>();
				}
				var helper = new _DBioPlugInActXEvents_SinkHelper();
				setDelegate(helper);
				// The handler is set before Advise so the helper is complete from its first call.
				// Advise writes the cookie that Unadvise needs later, and if Advise throws, the
				// helper is never listed.
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				m_aEventSinkHelpers.Add(helper);
			}
		}

		private void Unadvise(Predicate<_DBioPlugInActXEvents_SinkHelper> carriesDelegate)
		{
			lock (this)
			{
				// Find takes the first helper carrying the handler, so a handler added twice has
				// two helpers and needs two removals. A list never created, or no match, makes
				// removal do nothing.
				var helper = m_aEventSinkHelpers?.Find(carriesDelegate);
				if (helper == null)
					return;
				m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				m_aEventSinkHelpers.Remove(helper);
				if (m_aEventSinkHelpers.Count == 0)
					m_ConnectionPoint = null;
			}
		}

		public void Dispose()
		{
			lock (this)
			{
				// Dispose before any subscription, or a second Dispose, finds no point and
				// returns.
				if (m_ConnectionPoint == null)
					return;
				foreach (var helper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				m_aEventSinkHelpers.Clear();
				m_ConnectionPoint = null;
			}
		}

		public event _DBioPlugInActXEvents_SendResultEventHandler SendResult
		{
			add { Advise(h => h.m_SendResultDelegate = value); }
			remove { Unadvise(h => h.m_SendResultDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnVerifyEventHandler OnVerify
		{
			add { Advise(h => h.m_OnVerifyDelegate = value); }
			remove { Unadvise(h => h.m_OnVerifyDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnDeleteEventHandler OnDelete
		{
			add { Advise(h => h.m_OnDeleteDelegate = value); }
			remove { Unadvise(h => h.m_OnDeleteDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnChangeEventHandler OnChange
		{
			add { Advise(h => h.m_OnChangeDelegate = value); }
			remove { Unadvise(h => h.m_OnChangeDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnIdentifyEventHandler OnIdentify
		{
			add { Advise(h => h.m_OnIdentifyDelegate = value); }
			remove { Unadvise(h => h.m_OnIdentifyDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnRegisterEventHandler OnRegister
		{
			add { Advise(h => h.m_OnRegisterDelegate = value); }
			remove { Unadvise(h => h.m_OnRegisterDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnScannerStatusEventHandler OnScannerStatus
		{
			add { Advise(h => h.m_OnScannerStatusDelegate = value); }
			remove { Unadvise(h => h.m_OnScannerStatusDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnScanEventHandler OnScan
		{
			add { Advise(h => h.m_OnScanDelegate = value); }
			remove { Unadvise(h => h.m_OnScanDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnConfigurationEventHandler OnConfiguration
		{
			add { Advise(h => h.m_OnConfigurationDelegate = value); }
			remove { Unadvise(h => h.m_OnConfigurationDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnCaptureEventHandler OnCapture
		{
			add { Advise(h => h.m_OnCaptureDelegate = value); }
			remove { Unadvise(h => h.m_OnCaptureDelegate == value); }
		}

		public event _DBioPlugInActXEvents_OnErrorEventHandler OnError
		{
			add { Advise(h => h.m_OnErrorDelegate = value); }
			remove { Unadvise(h => h.m_OnErrorDelegate == value); }
		}
	}
}
