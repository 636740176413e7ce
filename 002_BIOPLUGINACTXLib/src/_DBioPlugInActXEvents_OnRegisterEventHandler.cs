/*
 * Handler signature for the parameterless OnRegister event (DispId 6), hidden from COM.
 */
using System.Runtime.InteropServices;

namespace BIOPLUGINACTXLib
{
	[ComVisible(false)]
	public delegate void _DBioPlugInActXEvents_OnRegisterEventHandler();
}
