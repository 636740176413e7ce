using System.Runtime.InteropServices;

namespace BIOPLUGINACTXLib
{
	/// <summary>
	/// Coclass interface of the control: its dispatch interface and its events together.
	/// </summary>
	[ComImport]
	[Guid("AD8872CC-7206-4837-97D6-B15A55CEAC76")]
	[CoClass(typeof(BioPlugInActXClass))]
	public interface BioPlugInActX : _DBioPlugInActX, _DBioPlugInActXEvents_Event
	{
	}
}
