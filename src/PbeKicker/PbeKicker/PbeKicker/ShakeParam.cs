/*
 * Carries everything the engine needs for one run: paths, text options, the title, material and
 * music lists, and a timeout. The wrapper fills every property before passing the object to the
 * engine. The constructor starts the lists empty and the strings null, and TimeOut stays 0 until
 * it is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PbeEngine;
#pragma warning disable 109

internal sealed class ShakeParam : IShakeParam, IDisposable
{
	private string m_TemplateFolder;
	private string m_AudioFile;
	private string m_OutputFilePath;
	private string m_Language;
	private string m_Duration;
	private string m_MakeType;
	private string m_OrderType;
	private string m_DurationType;
	private IList<Title> m_TitleList;
	private IList<IMaterial> m_MaterialList;
	private IList<IMaterial> m_BGMList;
	private int m_timeOut;

	public ShakeParam()
	{
		this.m_TemplateFolder = null;
		this.m_AudioFile = null;
		this.m_OutputFilePath = null;
		this.m_Language = null;
		this.m_Duration = null;
		this.m_MakeType = null;
		this.m_OrderType = null;
		this.m_DurationType = null;
		this.m_TitleList = new List<Title>();
		this.m_MaterialList = new List<IMaterial>();
		this.m_BGMList = new List<IMaterial>();
	}

	private void OnDispose()
	{
	}

	public string TemplateFolder
	{
		get
		{
			return this.m_TemplateFolder;
		}
		set
		{
			this.m_TemplateFolder = value;
		}
	}

	public string AudioFile
	{
		get
		{
			return this.m_AudioFile;
		}
		set
		{
			this.m_AudioFile = value;
		}
	}

	public string OutputFilePath
	{
		get
		{
			return this.m_OutputFilePath;
		}
		set
		{
			this.m_OutputFilePath = value;
		}
	}

	public string Language
	{
		get
		{
			return this.m_Language;
		}
		set
		{
			this.m_Language = value;
		}
	}

	public string Duration
	{
		get
		{
			return this.m_Duration;
		}
		set
		{
			this.m_Duration = value;
		}
	}

	public string MakeType
	{
		get
		{
			return this.m_MakeType;
		}
		set
		{
			this.m_MakeType = value;
		}
	}

	public string OrderType
	{
		get
		{
			return this.m_OrderType;
		}
		set
		{
			this.m_OrderType = value;
		}
	}

	public string DurationType
	{
		get
		{
			return this.m_DurationType;
		}
		set
		{
			this.m_DurationType = value;
		}
	}

	public IList<Title> TitleList
	{
		get
		{
			return this.m_TitleList;
		}
		set
		{
			// Assigning clears the list currently held before replacing it. The first assignment
			// only clears the constructor's own empty list. Assigning again would empty the list
			// assigned before it, which after the wrapper's Shake is the playlist's own list.
			if (this.m_TitleList != null)
			{
				this.m_TitleList.Clear();
				// A held list that implements IDisposable is also disposed. List does not
				// implement it, so this step has no effect on the lists used here.
				IDisposable disposable = this.m_TitleList as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			this.m_TitleList = value;
		}
	}

	public IList<IMaterial> MaterialList
	{
		get
		{
			return this.m_MaterialList;
		}
		set
		{
			// The same clear-then-replace rule as TitleList, applied to the material list.
			if (this.m_MaterialList != null)
			{
				this.m_MaterialList.Clear();
				IDisposable disposable = this.m_MaterialList as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			this.m_MaterialList = value;
		}
	}

	public IList<IMaterial> BGMList
	{
		get
		{
			return this.m_BGMList;
		}
		set
		{
			// The same clear-then-replace rule, applied to the music list.
			if (this.m_BGMList != null)
			{
				this.m_BGMList.Clear();
				IDisposable disposable = this.m_BGMList as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			this.m_BGMList = value;
		}
	}

	/// <summary>
	/// The wrapper sets this from the registry value, or 600 when none is stored.
	/// </summary>
	public int TimeOut
	{
		get
		{
			return this.m_timeOut;
		}
		set
		{
			this.m_timeOut = value;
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
