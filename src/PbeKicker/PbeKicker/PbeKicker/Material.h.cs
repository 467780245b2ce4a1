/*
 * Holds one media item's file name and its stream properties. The playlist reader sets only
 * Filename, taken from each Path element, and the material XML writer writes every property as an
 * attribute.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PbeEngine;
#pragma warning disable 109

internal sealed class Material : IMaterial, IDisposable
{
	private uint m_Bitrate;
	private uint m_Width;
	private uint m_Height;
	private ulong m_totalFrame;
	/// <summary>
	/// Frame rate and its base start at 1, not 0, so a material whose rates are never set is
	/// written as framerate 1 and frameratebase 1.
	/// </summary>
	private uint m_Framerate = 1u;
	private uint m_FramerateBase = 1u;
	/// <summary>
	/// Filename starts empty rather than null, so a material whose name is never set gets an empty
	/// source attribute.
	/// </summary>
	private string m_Filename = string.Empty;

	public Material()
	{
	}

	private void OnDispose()
	{
	}

	public uint Bitrate
	{
		get
		{
			return this.m_Bitrate;
		}
		set
		{
			this.m_Bitrate = value;
		}
	}

	public uint Framerate
	{
		get
		{
			return this.m_Framerate;
		}
		set
		{
			this.m_Framerate = value;
		}
	}

	public uint FramerateBase
	{
		get
		{
			return this.m_FramerateBase;
		}
		set
		{
			this.m_FramerateBase = value;
		}
	}

	public ulong TotalFrame
	{
		get
		{
			return this.m_totalFrame;
		}
		set
		{
			this.m_totalFrame = value;
		}
	}

	public uint Width
	{
		get
		{
			return this.m_Width;
		}
		set
		{
			this.m_Width = value;
		}
	}

	public uint Height
	{
		get
		{
			return this.m_Height;
		}
		set
		{
			this.m_Height = value;
		}
	}

	public string Filename
	{
		get
		{
			return this.m_Filename;
		}
		set
		{
			this.m_Filename = value;
		}
	}

	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
