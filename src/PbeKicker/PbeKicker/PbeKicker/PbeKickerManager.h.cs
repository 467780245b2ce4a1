/*
 * Turns a playlist stream into an engine run and packs the run's output as in-memory XML streams.
 * Shake parses the playlist, replaces any earlier wrapper, and runs the new one. On success it
 * reads the output file back through a factory built on that file's path. The manager owns the
 * input stream: disposing the manager disposes the wrapper and closes the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
#pragma warning disable 109

public class PbeKickerManager : IDisposable
{
	private IPbeHandlerWrapper m_pbeHandlerWrapper;
	private Stream m_Stream;
	private IPbeCallbackRef m_pHandler;

	public PbeKickerManager(Stream stream)
	{
		this.m_pbeHandlerWrapper = null;
		this.m_Stream = stream;
		this.m_pHandler = null;
	}

	public PbeKickerManager(Stream stream, IPbeCallbackRef pHandler)
	{
		this.m_pbeHandlerWrapper = null;
		this.m_Stream = stream;
		this.m_pHandler = pHandler;
	}

	private void OnDispose()
	{
		this.OnFinalize();
	}

	private void OnFinalize()
	{
		if (this.m_pbeHandlerWrapper != null)
		{
			// The wrapper is held through its interface, so this cast recovers IDisposable, which
			// unsubscribes the handlers and deletes the engine instance.
			IDisposable disposable = this.m_pbeHandlerWrapper as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		this.m_pbeHandlerWrapper = null;
		if (this.m_Stream != null)
		{
			this.m_Stream.Close();
		}
		this.m_Stream = null;
	}

	public int Shake(out IList<Stream> outStream)
	{
		string xml;
		PlaylistDataFactory playlistDataFactory;
		PlaylistDataBase playlistData = null;
		int num;
		int result;
		IDisposable disposable;
		MemoryStream memoryStream;
		byte[] bytes;
		MemoryStream memoryStream2;
		byte[] bytes2;
		MemoryStream memoryStream3;
		byte[] bytes3;
		MemoryStream memoryStream4;
		byte[] bytes4;
		FileInfo fileInfo = null;
		playlistDataFactory = null;
		xml = null;
		bytes4 = null;
		memoryStream4 = null;
		bytes2 = null;
		memoryStream2 = null;
		bytes3 = null;
		memoryStream3 = null;
		bytes = null;
		memoryStream = null;
		// 24576 is returned when the playlist cannot be parsed or no wrapper was created.
		num = 24576;
		outStream = null;
		playlistData = this.GetPlaylistData();
		if (null == playlistData)
		{
			result = num;
			return result;
		}
		// Disposing the previous wrapper first leaves at most one set of engine subscriptions
		// alive if Shake runs again on this manager.
		if (this.m_pbeHandlerWrapper != null)
		{
			disposable = this.m_pbeHandlerWrapper as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		this.m_pbeHandlerWrapper = this.CreatePbeHandlerWrapper(this.m_pHandler, playlistData);
		if (this.m_pbeHandlerWrapper != null)
		{
			num = this.m_pbeHandlerWrapper.Shake();
		}
		// Any nonzero engine or music-check result is returned with outStream still null.
		if (0 != num)
		{
			result = num;
			return result;
		}
		fileInfo = new FileInfo(playlistData.OutPutPath);
		// If the run reported success but no output file exists, 0 is returned with outStream null
		// rather than an empty list.
		if (fileInfo.Exists)
		{
			outStream = new List<Stream>();
			playlistDataFactory = new PlaylistDataFactory(playlistData.OutPutPath);
			try
			{
				// Streams are added in a fixed order: timeline, title, param, material. A part
				// whose XML is missing is skipped, so later positions shift; with no title
				// element, for example, the param stream sits at index 1.
				xml = playlistDataFactory.GetTimelineXml();
				if (null != xml)
				{
					bytes4 = Encoding.UTF8.GetBytes(xml);
					memoryStream4 = new MemoryStream(bytes4);
					outStream.Add(memoryStream4);
				}
				xml = playlistDataFactory.GetTitleXml();
				if (!string.IsNullOrEmpty(xml))
				{
					bytes2 = Encoding.UTF8.GetBytes(xml);
					memoryStream2 = new MemoryStream(bytes2);
					outStream.Add(memoryStream2);
				}
				xml = playlistDataFactory.GetParamXml();
				if (!string.IsNullOrEmpty(xml))
				{
					bytes3 = Encoding.UTF8.GetBytes(xml);
					memoryStream3 = new MemoryStream(bytes3);
					outStream.Add(memoryStream3);
				}
				// The material XML is built from the playlist's own lists, the same instances
				// ShakeParam handed to the engine, and not from the output file.
				xml = playlistDataFactory.GetMaterialXml(playlistData.MaterialList, playlistData.BGMList);
				if (!string.IsNullOrEmpty(xml))
				{
					bytes = Encoding.UTF8.GetBytes(xml);
					memoryStream = new MemoryStream(bytes);
					outStream.Add(memoryStream);
				}
			}
			finally
			{
				playlistDataFactory.Dispose();
			}
		}
		result = num;
		return result;
	}

	public void ForceCancel()
	{
		if (this.m_pbeHandlerWrapper != null)
		{
			this.m_pbeHandlerWrapper.ForceCancel();
		}
	}

	private PlaylistDataBase GetPlaylistData()
	{
		PlaylistDataBase playListData;
		PlaylistDataBase result;
		// A null result means the stream was not well-formed XML or its root was not the playlist
		// element. Other read errors propagate after the factory is disposed.
		PlaylistDataFactory playlistDataFactory = new PlaylistDataFactory(this.m_Stream);
		try
		{
			playListData = playlistDataFactory.GetPlayListData();
		}
		finally
		{
			playlistDataFactory.Dispose();
		}
		result = playListData;
		return result;
	}

	private IPbeHandlerWrapper CreatePbeHandlerWrapper(IPbeCallbackRef pHandler, PlaylistDataBase pList)
	{
		IPbeHandlerWrapper pbeHandlerWrapper = new PbeHandlerWrapper(pHandler, pList);
		return pbeHandlerWrapper;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
