/*
 * Runs PbeKicker.Run end to end. Each test writes a playlist into its own temporary folder and
 * runs it with a CallbackRef that records every callback. It then checks the return code, the
 * returned streams and the order of events. Processing callbacks also pass through m_onProcessing,
 * which some tests replace in order to cancel the run. The tests that change registry values put
 * them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

// One class: xunit runs its tests one after another, as PbeKicker's manager and engine are static.
public class PbeKickerTests : IDisposable
{
	private const string VRLP = "SOFTWARE\\Sony Corporation\\VRLP";
	private const string OMA = "Software\\Microsoft\\MediaPlayer\\Player\\Extensions\\.oma";
	/// <summary>
	/// The {0} slot takes the output file path and the {1} slot takes the BGM path. With two
	/// Material entries, the run reports a total of 2 and makes two Processing callbacks.
	/// </summary>
	private const string PLAYLIST = "<PrtpPlaylist language=\"en\" duration=\"60\" makeType=\"0\" orderType=\"1\" durationType=\"0\">"
		+ "<TargetTemplate>templates/Travel</TargetTemplate><OutputPath>{0}</OutputPath><Title type=\"main\" text=\"Summer\"/>"
		+ "<Material><Path>photos/a.jpg</Path></Material><Material><Path>clips/b.mp4</Path></Material>"
		+ "<BGM><Path>{1}</Path></BGM></PrtpPlaylist>";

	/// <summary>
	/// xunit builds a new instance of this class for each test, so every test gets its own random
	/// folder, which Dispose deletes.
	/// </summary>
	private readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	private readonly List<ICallbackParam> m_callbacks = new List<ICallbackParam>();
	/// <summary>
	/// Does nothing unless a test swaps in an action.
	/// </summary>
	private Action<ICallbackParam> m_onProcessing = p => { };

	private sealed class CallbackRef : IPbeCallbackRef
	{
		private readonly PbeKickerTests m_test;

		public CallbackRef(PbeKickerTests test)
		{
			this.m_test = test;
		}

		public void OnCallback(ICallbackParam pParam)
		{
			this.m_test.m_callbacks.Add(pParam);
			if (EventState.Event_Processing == pParam.Event)
			{
				this.m_test.m_onProcessing(pParam);
			}
		}
	}

	public void Dispose()
	{
		if (Directory.Exists(this.m_folder))
		{
			Directory.Delete(this.m_folder, true);
		}
	}

	private int Run(string playlist, out IList<Stream> outStream)
	{
		string path = Path.Combine(this.m_folder, "playlist.xml");
		Directory.CreateDirectory(this.m_folder);
		File.WriteAllText(path, playlist);
		return PbeKicker.PbeKicker.Run(File.OpenRead(path), new CallbackRef(this), out outStream);
	}

	/// <summary>
	/// Varies only the BGM path and discards the streams, for tests that check only the return code
	/// and the events.
	/// </summary>
	private int Run(string bgm)
	{
		IList<Stream> outStream;
		return this.Run(string.Format(PLAYLIST, Path.Combine(this.m_folder, "out", "movie.xml"), bgm), out outStream);
	}

	private EventState[] Events()
	{
		return this.m_callbacks.Select(p => p.Event).ToArray();
	}

	[Fact]
	public void ShakeReturnsTheFourDocumentsAndReportsProgress()
	{
		IList<Stream> outStream;
		Assert.Equal(0, this.Run(string.Format(PLAYLIST, Path.Combine(this.m_folder, "out", "movie.xml"), "music/song.mp3"), out outStream));

		// Each stream is loaded as its own XML document. The fourth document lists the materials
		// and then the BGM, with each path in a source attribute.
		XElement[] xml = outStream.Select(s => XDocument.Load(s).Root).ToArray();
		Assert.Equal(new[] { "drp_edit", "titleList", "param", "MaterialList" }, xml.Select(x => x.Name.LocalName));
		Assert.Equal("templates/Travel", (string)xml[0].Attribute("TemplateFolder"));
		Assert.Equal("music/song.mp3", (string)xml[0].Attribute("AudioFile"));
		Assert.Equal(new[] { "photos/a.jpg", "clips/b.mp4" }, xml[0].Elements().Select(e => (string)e.Attribute("Filename")));
		Assert.Equal("Summer", (string)xml[1].Elements().Single().Attribute("text"));
		Assert.Equal(new[] { "en", "60", "1" }, new[] { "language", "duration", "orderType" }.Select(a => (string)xml[2].Attribute(a)));
		Assert.Equal(new[] { "Material", "Material", "BGM" }, xml[3].Elements().Select(e => e.Name.LocalName));
		Assert.Equal(new[] { "photos/a.jpg", "clips/b.mp4", "music/song.mp3" }, xml[3].Elements().Select(e => (string)e.Attribute("source")));

		Assert.Equal(new[] { EventState.Event_Start, EventState.Event_Processing, EventState.Event_Processing, EventState.Event_End }, this.Events());
		Assert.Equal(2, this.m_callbacks[0].Total);
		Assert.Equal(new[] { 1, 2 }, new[] { this.m_callbacks[1].CurrentNumber, this.m_callbacks[2].CurrentNumber });
	}

	[Fact]
	public void CancelFromAProcessingCallbackEndsInCancel()
	{
		// Cancel is set on the first Processing callback, so the run is expected to stop there,
		// with one Processing event out of two.
		this.m_onProcessing = p => p.Cancel = true;
		Assert.NotEqual(0, this.Run("music/song.mp3"));
		Assert.Equal(new[] { EventState.Event_Start, EventState.Event_Processing, EventState.Event_Cancel }, this.Events());
	}

	[Fact]
	public void ForceCancelEndsInCancel()
	{
		// ForceCancel is called from inside a callback, while Run is still in progress.
		this.m_onProcessing = p => PbeKicker.PbeKicker.ForceCancel();
		Assert.NotEqual(0, this.Run("music/song.mp3"));
		Assert.Equal(new[] { EventState.Event_Start, EventState.Event_Processing, EventState.Event_Cancel }, this.Events());
	}

	[Fact]
	public void TimeOutFromTheRegistryEndsInError()
	{
		// The old TimeOut value is kept so that the finally block can write it back, or delete it
		// if there was none.
		RegistryKey key = Registry.LocalMachine.CreateSubKey(VRLP);
		object timeOut = key.GetValue("TimeOut");
		key.SetValue("TimeOut", "0");
		try
		{
			Assert.NotEqual(0, this.Run("music/song.mp3"));
		}
		finally
		{
			if (null == timeOut)
			{
				key.DeleteValue("TimeOut");
			}
			else
			{
				key.SetValue("TimeOut", timeOut);
			}
		}
		// A time-out of 0 is expected to fail before any progress is reported.
		Assert.Equal(new[] { EventState.Event_Start, EventState.Event_Error }, this.Events());
		Assert.NotEqual(0, this.m_callbacks[1].ErrorCode);
	}

	[Fact]
	public void NoStreamOrNoPlaylistGives24576()
	{
		IList<Stream> outStream;
		Assert.Equal(24576, PbeKicker.PbeKicker.Run(null, new CallbackRef(this), out outStream));
		Assert.Equal(24576, this.Run("<Playlist/>", out outStream));
		Assert.Equal(24576, this.Run("not xml", out outStream));
		Assert.Null(outStream);
	}

	[Fact]
	public void Ac3BgmAndUnregisteredOmaBgmGive24585()
	{
		// Both runs are expected to fail while the .oma key is absent under the current user.
		// After the key is created, the same .oma playlist should succeed.
		Assert.Equal(24585, this.Run("music/song.ac3"));
		Assert.Equal(24585, this.Run("music/song.oma"));
		Registry.CurrentUser.CreateSubKey(OMA).Close();
		try
		{
			Assert.Equal(0, this.Run("music/song.oma"));
		}
		finally
		{
			Registry.CurrentUser.DeleteSubKey(OMA);
		}
	}
}
