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
			string templatePath = this.m_TemplatePath;
			string result = templatePath;
			return result;
		}
	}

	public string OutPutPath
	{
		get
		{
			string outPutPath = this.m_OutPutPath;
			string result = outPutPath;
			return result;
		}
	}

	public string BGMPath
	{
		get
		{
			string bGMPath = this.m_BGMPath;
			string result = bGMPath;
			return result;
		}
	}

	public IList<IMaterial> MaterialList
	{
		get
		{
			if (null == this.m_MaterialList)
			{
				this.m_MaterialList = new List<IMaterial>();
			}
			IList<IMaterial> materialList = this.m_MaterialList;
			IList<IMaterial> result = materialList;
			return result;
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
			IList<IMaterial> bGMList = this.m_BGMList;
			IList<IMaterial> result = bGMList;
			return result;
		}
	}

	public string Language
	{
		get
		{
			string language = this.m_Language;
			string result = language;
			return result;
		}
	}

	public string Duration
	{
		get
		{
			string duration = this.m_Duration;
			string result = duration;
			return result;
		}
	}

	public string MakeType
	{
		get
		{
			string makeType = this.m_MakeType;
			string result = makeType;
			return result;
		}
	}

	public string OrderType
	{
		get
		{
			string orderType = this.m_OrderType;
			string result = orderType;
			return result;
		}
	}

	public string DurationType
	{
		get
		{
			string durationType = this.m_DurationType;
			string result = durationType;
			return result;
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
			IList<Title> titleList = this.m_TitleList;
			IList<Title> result = titleList;
			return result;
		}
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
