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
	private uint m_Framerate = 1u;
	private uint m_FramerateBase = 1u;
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
			uint bitrate = this.m_Bitrate;
			uint result = bitrate;
			return result;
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
			uint framerate = this.m_Framerate;
			uint result = framerate;
			return result;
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
			uint framerateBase = this.m_FramerateBase;
			uint result = framerateBase;
			return result;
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
			ulong totalFrame = this.m_totalFrame;
			ulong result = totalFrame;
			return result;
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
			uint width = this.m_Width;
			uint result = width;
			return result;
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
			uint height = this.m_Height;
			uint result = height;
			return result;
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
			string filename = this.m_Filename;
			string result = filename;
			return result;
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
