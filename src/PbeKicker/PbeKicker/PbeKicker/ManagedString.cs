/*
 * Frees the unmanaged buffer in m_pTStr and nulls the pointer, so a repeated call does nothing.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 109

internal partial class ManagedString
{
	private unsafe void FreeUnManagedString()
	{
		if (null != this.m_pTStr)
		{
			Marshal.FreeHGlobal((IntPtr)this.m_pTStr);
			this.m_pTStr = null;
		}
	}
}
