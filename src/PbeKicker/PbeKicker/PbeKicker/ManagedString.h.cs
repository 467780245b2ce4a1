/*
 * Pairs a managed string with an unmanaged character pointer that the constructor leaves null.
 * Only an explicit Dispose reaches FreeUnManagedString, because Dispose(false) does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 109

internal partial class ManagedString : IDisposable
{
	private string m_str;
	private unsafe ushort* m_pTStr;

	public unsafe ManagedString(string str)
	{
		this.m_str = str;
		this.m_pTStr = null;
	}

	private void OnDispose()
	{
		this.FreeUnManagedString();
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.OnDispose();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
