/*
 * Carries one progress report from the engine wrapper to the caller's callback. The wrapper makes
 * a fresh instance for each event, fills only the fields that event uses, and reads Cancel back
 * after the callback returns. A new instance starts as Event_End, with every count, time and error
 * code at zero and Cancel false. Any field an event does not fill therefore reads as zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PbeEngine;
#pragma warning disable 109

internal sealed class CallbackParam : ICallbackParam, IDisposable
{
	private EventState m_EventState;
	private int m_Total;
	private int m_CurrentNumber;
	private uint m_TotalTime;
	private uint m_SpentTime;
	private bool m_Cancel;
	private int m_ErrorCode;

	public CallbackParam()
	{
		this.m_EventState = EventState.Event_End;
		this.m_Total = 0;
		this.m_CurrentNumber = 0;
		this.m_TotalTime = 0u;
		this.m_SpentTime = 0u;
		this.m_Cancel = false;
		this.m_ErrorCode = 0;
	}

	private void OnDispose()
	{
		this.OnFinalize();
	}

	private void OnFinalize()
	{
	}

	public EventState Event
	{
		get
		{
			return this.m_EventState;
		}
		set
		{
			this.m_EventState = value;
		}
	}

	public int Total
	{
		get
		{
			return this.m_Total;
		}
		set
		{
			this.m_Total = value;
		}
	}

	public int CurrentNumber
	{
		get
		{
			return this.m_CurrentNumber;
		}
		set
		{
			this.m_CurrentNumber = value;
		}
	}

	public uint TotalTime
	{
		get
		{
			return this.m_TotalTime;
		}
		set
		{
			this.m_TotalTime = value;
		}
	}

	public uint SpentTime
	{
		get
		{
			return this.m_SpentTime;
		}
		set
		{
			this.m_SpentTime = value;
		}
	}

	public bool Cancel
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.m_Cancel;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.m_Cancel = value;
		}
	}

	public int ErrorCode
	{
		get
		{
			return this.m_ErrorCode;
		}
		set
		{
			this.m_ErrorCode = value;
		}
	}

	/// <summary>
	/// Both branches end in OnFinalize, which is empty, so disposing changes none of the instance's
	/// values.
	/// </summary>
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.OnDispose();
		}
		else
		{
			this.OnFinalize();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
