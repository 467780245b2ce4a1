/*
 * Gives the playlist reader write access. Each setter stores into the protected field that the
 * base class exposes read-only, so once parsing is done the data can be read but not changed
 * through the base type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 109

internal class PlaylistData : PlaylistDataBase
{
	private void OnDispose()
	{
	}

	public string TemplatePath
	{
		set
		{
			this.m_TemplatePath = value;
		}
	}

	public string OutPutPath
	{
		set
		{
			this.m_OutPutPath = value;
		}
	}

	public string BGMPath
	{
		set
		{
			this.m_BGMPath = value;
		}
	}

	public string Language
	{
		set
		{
			this.m_Language = value;
		}
	}

	public string Duration
	{
		set
		{
			this.m_Duration = value;
		}
	}

	public string MakeType
	{
		set
		{
			this.m_MakeType = value;
		}
	}

	public string OrderType
	{
		set
		{
			this.m_OrderType = value;
		}
	}

	public string DurationType
	{
		set
		{
			this.m_DurationType = value;
		}
	}

	public PlaylistData()
	{
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.OnDispose();
			}
			finally
			{
				// The base Dispose runs in finally, so it still happens if this class's own
				// cleanup throws.
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
