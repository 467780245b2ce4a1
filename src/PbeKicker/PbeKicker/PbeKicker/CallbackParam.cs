/*
 * Declares the event states of a run and the view of one progress report that a caller receives,
 * with only Cancel writable so a handler can ask the run to stop.
 */
using System.Runtime.InteropServices;
#pragma warning disable 109

public enum EventState
{
	Event_Start = 0,
	Event_Processing = 1,
	Event_End = 2,
	Event_Error = 3,
	Event_Cancel = 4
}

public interface ICallbackParam
{
	EventState Event { get; }

	int Total { get; }

	int CurrentNumber { get; }

	uint TotalTime { get; }

	uint SpentTime { get; }

	bool Cancel
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	int ErrorCode { get; }
}
