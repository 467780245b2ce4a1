/*
 * Holds a parsed playlist as read-only strings plus three lists: titles, materials and music. The
 * list getters create an empty list on first access and return that same list from then on, so
 * they never return null. The string getters return null for any field that was never set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PbeEngine;
#pragma warning disable 109

public abstract class PlaylistDataBase : IDisposable
{
	protected string m_TemplatePath;
	protected string m_OutPutPath;
	protected string m_BGMPath;
	protected string m_Language;
	protected string m_Duration;
	protected string m_MakeType;
	protected string m_OrderType;
	protected string m_DurationType;
	protected IList<Title> m_TitleList;
	protected IList<IMaterial> m_MaterialList;
	protected IList<IMaterial> m_BGMList;

	public PlaylistDataBase()
	{
		this.m_MaterialList = null;
	}

	private void OnDispose()
	{
	}

	public string TemplatePath
	{
		get
		{
			return this.m_TemplatePath;
		}
	}

	public string OutPutPath
	{
		get
		{
			return this.m_OutPutPath;
		}
	}

	public string BGMPath
	{
		get
		{
			return this.m_BGMPath;
		}
	}

	/// <summary>
	/// Because this getter creates and keeps the list, ReadMaterials can add to it directly and
	/// ShakeParam receives the same instance.
	/// </summary>
	public IList<IMaterial> MaterialList
	{
		get
		{
			if (null == this.m_MaterialList)
			{
				this.m_MaterialList = new List<IMaterial>();
			}
			return this.m_MaterialList;
		}
	}

	public IList<IMaterial> BGMList
	{
		get
		{
			if (null == this.m_BGMList)
			{
				this.m_BGMList = new List<IMaterial>();
			}
			return this.m_BGMList;
		}
	}

	public string Language
	{
		get
		{
			return this.m_Language;
		}
	}

	public string Duration
	{
		get
		{
			return this.m_Duration;
		}
	}

	public string MakeType
	{
		get
		{
			return this.m_MakeType;
		}
	}

	public string OrderType
	{
		get
		{
			return this.m_OrderType;
		}
	}

	public string DurationType
	{
		get
		{
			return this.m_DurationType;
		}
	}

	public IList<Title> TitleList
	{
		get
		{
			if (null == this.m_TitleList)
			{
				this.m_TitleList = new List<Title>();
			}
			return this.m_TitleList;
		}
	}

	/// <summary>
	/// Dispose(false) skips OnDispose; the derived class overrides this and calls the base version.
	/// </summary>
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
