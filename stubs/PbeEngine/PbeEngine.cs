// A plain stand-in for Sony's PbeEngine auto-editing engine, which can't be had here.
// It holds only what PbeKicker uses, written from PbeKicker's calls: Shake raises the
// callbacks, honours cancel and time-out, and writes an output file of the form that
// PlaylistDataFactory cuts the drp_edit, titleList and param elements out of.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace PbeEngine
{
	public interface IMaterial
	{
		string Filename { get; }

		uint Bitrate { get; }

		uint Framerate { get; }

		uint FramerateBase { get; }

		ulong TotalFrame { get; }

		uint Width { get; }

		uint Height { get; }
	}

	public class Title
	{
		public string Type { get; set; }

		public string Text { get; set; }
	}

	public interface IShakeParam
	{
		string TemplateFolder { get; }

		string AudioFile { get; }

		string OutputFilePath { get; }

		string Language { get; }

		string Duration { get; }

		string MakeType { get; }

		string OrderType { get; }

		string DurationType { get; }

		IList<Title> TitleList { get; }

		IList<IMaterial> MaterialList { get; }

		IList<IMaterial> BGMList { get; }

		int TimeOut { get; }
	}

	public interface IEventArgs
	{
		uint Total { get; }

		uint CurrentNum { get; }

		uint TotalTime { get; }

		uint SpentTime { get; }

		bool Cancel { get; set; }

		uint ErrorCode { get; }
	}

	public delegate void ShakeEventHandler(object Sender, IEventArgs Param);

	public class ShakeHandler
	{
		public event ShakeEventHandler OnStart;
		public event ShakeEventHandler OnProgress;
		public event ShakeEventHandler OnEnd;
		public event ShakeEventHandler OnError;
		public event ShakeEventHandler OnCancel;

		internal void RaiseStart(IEventArgs Param)
		{
			this.Raise(this.OnStart, Param);
		}

		internal void RaiseProgress(IEventArgs Param)
		{
			this.Raise(this.OnProgress, Param);
		}

		internal void RaiseEnd(IEventArgs Param)
		{
			this.Raise(this.OnEnd, Param);
		}

		internal void RaiseError(IEventArgs Param)
		{
			this.Raise(this.OnError, Param);
		}

		internal void RaiseCancel(IEventArgs Param)
		{
			this.Raise(this.OnCancel, Param);
		}

		private void Raise(ShakeEventHandler handler, IEventArgs Param)
		{
			if (null != handler)
			{
				handler(this, Param);
			}
		}
	}

	public interface ITrack
	{
		ShakeHandler CallBackEvent { get; }
	}

	public interface IPbeEngine
	{
		int Shake(IShakeParam param, ITrack track);

		void ForceCancel();
	}

	public static class PbeEngineFacade
	{
		private static IPbeEngine m_pEngine;

		public static IPbeEngine CreateInstance()
		{
			if (null == PbeEngineFacade.m_pEngine)
			{
				PbeEngineFacade.m_pEngine = new Engine();
			}
			return PbeEngineFacade.m_pEngine;
		}

		public static void DeleteInstance()
		{
			PbeEngineFacade.m_pEngine = null;
		}
	}

	internal sealed class ShakeEventArgs : IEventArgs
	{
		public uint Total { get; set; }

		public uint CurrentNum { get; set; }

		public uint TotalTime { get; set; }

		public uint SpentTime { get; set; }

		public bool Cancel { get; set; }

		public uint ErrorCode { get; set; }
	}

	internal sealed class Engine : IPbeEngine
	{
		private const int ERROR_CANCEL = 1;
		private const int ERROR_TIMEOUT = 2;
		private const string XMLNS = "http://xmlns.sony.net/pelvovan/vcm";

		private volatile bool m_ForceCancel;

		public int Shake(IShakeParam param, ITrack track)
		{
			ShakeHandler handler = track.CallBackEvent;
			ShakeEventArgs args = new ShakeEventArgs();
			Stopwatch watch = Stopwatch.StartNew();
			this.m_ForceCancel = false;
			args.Total = (uint)param.MaterialList.Count;
			handler.RaiseStart(args);
			for (int num = 0; num < param.MaterialList.Count; num++)
			{
				args.SpentTime = (uint)watch.ElapsedMilliseconds;
				if (args.SpentTime >= (long)param.TimeOut * 1000)
				{
					args.ErrorCode = ERROR_TIMEOUT;
					handler.RaiseError(args);
					return ERROR_TIMEOUT;
				}
				args.CurrentNum = (uint)num + 1;
				args.TotalTime = args.SpentTime * args.Total / args.CurrentNum;
				handler.RaiseProgress(args);
				if (args.Cancel || this.m_ForceCancel)
				{
					handler.RaiseCancel(args);
					return ERROR_CANCEL;
				}
			}
			this.Write(param);
			args.SpentTime = (uint)watch.ElapsedMilliseconds;
			handler.RaiseEnd(args);
			return 0;
		}

		public void ForceCancel()
		{
			this.m_ForceCancel = true;
		}

		private void Write(IShakeParam param)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("vcm", XMLNS));
			XmlElement edit = this.Append(root, "drp_edit");
			edit.SetAttribute("TemplateFolder", param.TemplateFolder);
			edit.SetAttribute("AudioFile", param.AudioFile);
			foreach (IMaterial material in param.MaterialList)
			{
				this.Append(edit, "clip").SetAttribute("Filename", material.Filename);
			}
			XmlElement titleList = this.Append(root, "titleList");
			foreach (Title title in param.TitleList)
			{
				XmlElement element = this.Append(titleList, "title");
				element.SetAttribute("type", title.Type);
				element.SetAttribute("text", title.Text);
			}
			XmlElement paramElement = this.Append(root, "param");
			paramElement.SetAttribute("language", param.Language);
			paramElement.SetAttribute("duration", param.Duration);
			paramElement.SetAttribute("makeType", param.MakeType);
			paramElement.SetAttribute("orderType", param.OrderType);
			paramElement.SetAttribute("durationType", param.DurationType);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(param.OutputFilePath)));
			document.Save(param.OutputFilePath);
		}

		private XmlElement Append(XmlElement parent, string name)
		{
			return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name, XMLNS));
		}
	}
}
