/*
 * Connects a parsed playlist to the video engine and passes the engine's events on to the caller.
 * The constructor gets the engine from the static facade and subscribes five handlers on the
 * ShakeHandler. Shake copies the playlist into a ShakeParam, checks the music file, then runs the
 * engine with itself as the second argument. Each engine event becomes a new CallbackParam for the
 * caller's callback, and on progress a Cancel set by the caller is copied back to the engine's
 * arguments. Disposing unsubscribes the handlers and deletes the facade instance.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.VisualC;
using Microsoft.Win32;
using PbeEngine;
#pragma warning disable 109

internal sealed class PbeHandlerWrapper : IPbeHandlerWrapper, ITrack, IDisposable
{
	private IPbeCallbackRef m_pbeCallbackRef;
	private PlaylistDataBase m_playlistData;
	private IPbeEngine m_pPbeEngine;
	private ShakeHandler m_ShakeHandler;

	public PbeHandlerWrapper(IPbeCallbackRef pHandler, PlaylistDataBase pList)
	{
		this.m_pbeCallbackRef = pHandler;
		this.m_playlistData = pList;
		this.m_ShakeHandler = null;
		this.m_pPbeEngine = PbeEngineFacade.CreateInstance();
		// Going through CallBackEvent creates the handler on first use, and later reads return
		// that same object, so the unsubscriptions in OnFinalize reach these subscriptions.
		this.CallBackEvent.OnStart += this.OnStart;
		this.CallBackEvent.OnProgress += this.OnProgress;
		this.CallBackEvent.OnEnd += this.OnEnd;
		this.CallBackEvent.OnError += this.OnError;
		this.CallBackEvent.OnCancel += this.OnCancel;
	}

	private void OnDispose()
	{
		this.OnFinalize();
	}

	private void OnFinalize()
	{
		this.CallBackEvent.OnStart -= this.OnStart;
		this.CallBackEvent.OnProgress -= this.OnProgress;
		this.CallBackEvent.OnEnd -= this.OnEnd;
		this.CallBackEvent.OnError -= this.OnError;
		this.CallBackEvent.OnCancel -= this.OnCancel;
		PbeEngineFacade.DeleteInstance();
	}

	public int Shake()
	{
		ShakeParam shakeParam = null;
		int num = 24576;
		shakeParam = new ShakeParam();
		// TimeOut comes from the registry, or is 600 when no value is stored there.
		shakeParam.TimeOut = this.GetTimeOut();
		shakeParam.AudioFile = this.m_playlistData.BGMPath;
		shakeParam.TemplateFolder = this.m_playlistData.TemplatePath;
		shakeParam.OutputFilePath = this.m_playlistData.OutPutPath;
		// The lists are assigned by reference, so ShakeParam's setters drop their own empty lists
		// and the engine works on the playlist's lists.
		shakeParam.MaterialList = this.m_playlistData.MaterialList;
		shakeParam.Language = this.m_playlistData.Language;
		shakeParam.Duration = this.m_playlistData.Duration;
		shakeParam.DurationType = this.m_playlistData.DurationType;
		shakeParam.MakeType = this.m_playlistData.MakeType;
		shakeParam.OrderType = this.m_playlistData.OrderType;
		shakeParam.TitleList = this.m_playlistData.TitleList;
		shakeParam.BGMList = this.m_playlistData.BGMList;
		// The music check runs before the engine. A nonzero result is returned without calling the
		// engine, and a zero result is also returned as it is when no engine instance exists.
		num = this.CheckBgm();
		int result;
		if (num == 0 && this.m_pPbeEngine != null)
		{
			num = this.m_pPbeEngine.Shake(shakeParam, this);
			result = num;
		}
		else
		{
			result = num;
		}
		return result;
	}

	public void ForceCancel()
	{
		this.m_pPbeEngine.ForceCancel();
	}

	public ShakeHandler CallBackEvent
	{
		get
		{
			if (null == this.m_ShakeHandler)
			{
				this.m_ShakeHandler = new ShakeHandler();
			}
			return this.m_ShakeHandler;
		}
	}

	private void OnStart(object Sender, IEventArgs Param)
	{
		CallbackParam callbackParam = null;
		// Events are dropped when no callback was supplied. Each event builds its own
		// CallbackParam, so no state carries over between reports.
		if (this.m_pbeCallbackRef != null)
		{
			callbackParam = new CallbackParam();
			callbackParam.Event = EventState.Event_Start;
			if (Param != null)
			{
				callbackParam.Total = (int)Param.Total;
			}
			this.m_pbeCallbackRef.OnCallback(callbackParam);
		}
	}

	private void OnEnd(object Sender, IEventArgs Param)
	{
		CallbackParam callbackParam = null;
		if (this.m_pbeCallbackRef != null)
		{
			callbackParam = new CallbackParam();
			// End reports the completed count and the spent time, but leaves Total and TotalTime
			// at zero.
			callbackParam.Event = EventState.Event_End;
			if (Param != null)
			{
				callbackParam.CurrentNumber = (int)Param.CurrentNum;
				callbackParam.SpentTime = Param.SpentTime;
			}
			this.m_pbeCallbackRef.OnCallback(callbackParam);
		}
	}

	private void OnProgress(object Sender, IEventArgs Param)
	{
		CallbackParam callbackParam = null;
		if (this.m_pbeCallbackRef != null)
		{
			callbackParam = new CallbackParam();
			callbackParam.Event = EventState.Event_Processing;
			if (Param != null)
			{
				callbackParam.Total = (int)Param.Total;
				callbackParam.CurrentNumber = (int)Param.CurrentNum;
				callbackParam.TotalTime = Param.TotalTime;
				callbackParam.SpentTime = Param.SpentTime;
			}
			this.m_pbeCallbackRef.OnCallback(callbackParam);
			// The caller asks to cancel by setting Cancel inside OnCallback. The flag is copied to
			// the engine's arguments only after the call returns, and only for progress events.
			if (callbackParam.Cancel && Param != null)
			{
				Param.Cancel = true;
			}
		}
	}

	private void OnError(object Sender, IEventArgs Param)
	{
		CallbackParam callbackParam = null;
		if (this.m_pbeCallbackRef != null)
		{
			callbackParam = new CallbackParam();
			callbackParam.Event = EventState.Event_Error;
			if (Param != null)
			{
				callbackParam.ErrorCode = (int)Param.ErrorCode;
			}
			this.m_pbeCallbackRef.OnCallback(callbackParam);
		}
	}

	private void OnCancel(object Sender, IEventArgs Param)
	{
		CallbackParam callbackParam = null;
		if (this.m_pbeCallbackRef != null)
		{
			callbackParam = new CallbackParam();
			callbackParam.Event = EventState.Event_Cancel;
			this.m_pbeCallbackRef.OnCallback(callbackParam);
		}
	}

	private int CheckBgm()
	{
		int num;
		string extension;
		int result;
		Regex ac3Regex = null;
		Regex omaRegex = null;
		extension = null;
		num = 0;
		// IsMatch ignores case and searches anywhere in the extension text, so ".AC3" matches as
		// well as ".ac3".
		ac3Regex = new Regex(".ac3", RegexOptions.IgnoreCase);
		omaRegex = new Regex(".oma|.aa3", RegexOptions.IgnoreCase);
		extension = Path.GetExtension(this.m_playlistData.BGMPath);
		// An ac3 extension is rejected with 24585, without any registry lookup.
		if (ac3Regex.IsMatch(extension))
		{
			num = 24585;
			result = num;
			return result;
		}
		// For oma or aa3 the result depends on whether the extension is registered. Every other
		// extension yields 0, including the empty one that comes from an empty path.
		if (omaRegex.IsMatch(extension))
		{
			num = this.CheckBgmRegisterValue(extension);
		}
		result = num;
		return result;
	}

	private int CheckBgmRegisterValue(string extend)
	{
		RegistryKey registryKey = null;
		int num = 0;
		// Looks for the extension's subkey first under the local-machine hive, then under the
		// current-user hive. The result is 24585 only if neither subkey exists and 0 otherwise,
		// and no value inside the key is checked.
		registryKey = Registry.LocalMachine.OpenSubKey(string.Format("{0}\\{1}", "Software\\Microsoft\\MediaPlayer\\Player\\Extensions", extend));
		if (registryKey == null)
		{
			registryKey = Registry.CurrentUser.OpenSubKey(string.Format("{0}\\{1}", "Software\\Microsoft\\MediaPlayer\\Player\\Extensions", extend));
		}
		int num2;
		if (registryKey == null)
		{
			num2 = 24585;
		}
		else
		{
			num2 = 0;
		}
		num = num2;
		int result = num;
		return result;
	}

	private int GetTimeOut()
	{
		object value;
		RegistryKey registryKey = null;
		value = null;
		// 600 is kept when the key or its TimeOut value is absent. A stored value that is not an
		// integer makes int.Parse throw out of Shake.
		int result = 600;
		registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sony Corporation\\VRLP");
		if (registryKey != null)
		{
			value = registryKey.GetValue("TimeOut");
			if (value != null)
			{
				result = int.Parse(value.ToString());
			}
		}
		return result;
	}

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
