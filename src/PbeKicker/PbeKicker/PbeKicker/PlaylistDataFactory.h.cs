/*
 * Holds the factory's input, either a playlist stream or an output file path, and the element and
 * attribute names it reads and writes. GetString finds the first element with a given name by a
 * depth-first search. It then rebuilds that element as text, with an XML declaration in front and
 * the namespace text the caller passes.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using PbeEngine;
#pragma warning disable 109

internal sealed partial class PlaylistDataFactory : IPlaylistDataFactory, IDisposable
{
	/// <summary>
	/// Each constructor sets exactly one of these two fields; the other stays null.
	/// </summary>
	private Stream m_Stream;
	private string m_filePath;

	private const string PRTP_PLAY_LIST = "PrtpPlaylist";
	private const string TARGET_TEMPLATE = "TargetTemplate";
	private const string OUT_PUT_PATH = "OutputPath";
	private const string LANGUAGE = "language";
	private const string DURATION = "duration";
	private const string MAKETYPE = "makeType";
	private const string ORDERTYPE = "orderType";
	private const string DURATIONTYPE = "durationType";
	private const string TITLE = "Title";
	private const string TITLE_TYPE = "type";
	private const string TITLE_TEXT = "text";
	private const string MATERIAL = "Material";
	private const string PATH = "Path";
	private const string BGM = "BGM";
	private const string VERSION = "<?xml version=\"1.0\"?>";
	private const string MATERIALLIST = "MaterialList";
	private const string SOURCE = "source";
	private const string BITRATE = "bitrate";
	private const string FRAMERATE = "framerate";
	private const string FRAMERATEBASE = "frameratebase";
	private const string TOTALFRAME = "totalframe";
	private const string WIDTH = "width";
	private const string HEIGHT = "height";
	/// <summary>
	/// Both namespace strings end with &gt; because GetString appends them last and relies on them
	/// to close the rebuilt start tag; {0} in XMLNS2 receives the root's namespace URI.
	/// </summary>
	private const string XMLNS = "xmlns=\"http://xmlns.sony.net/pelvovan/vcm/vms&#xD;&#xA;\">";
	private const string XMLNS2 = "xmlns=\"{0}/vms\">";
	private const string XMLNS_CODE = "&#xD;&#xA;";
	private const string DRP_EDIT = "drp_edit";
	private const string DRP_EDIT_END = "</drp_edit>";
	private const string TITLELIST = "titleList";
	private const string TITLELIST_END = "</titleList>";
	private const string PARAM = "param";
	private const string PARAM_END = "</param>";

	public PlaylistDataFactory(string filePath)
	{
		this.m_Stream = null;
		this.m_filePath = filePath;
	}

	public PlaylistDataFactory(Stream stream)
	{
		this.m_Stream = stream;
		this.m_filePath = null;
	}

	private void OnDispose()
	{
		this.OnFinalize();
	}

	private void OnFinalize()
	{
	}

	private string GetString(XmlNode node, string version, string name, string xmlns, string end)
	{
		StringBuilder stringBuilder = null;
		XmlAttributeCollection attributes = null;
		string text = null;
		string text2 = null;
		string text3 = null;
		string result;
		// A null node gives null, and null is also the result when no node in the subtree has the
		// name.
		if (null == node)
		{
			result = text;
		}
		else if (0 == string.Compare(node.Name, name))
		{
			stringBuilder = new StringBuilder(version);
			text3 = "<" + node.Name + " ";
			stringBuilder.Append(text3);
			attributes = node.Attributes;
			if (null != attributes)
			{
				for (int num = 0; num < attributes.Count; num++)
				{
					// Attribute values are copied as their InnerXml, so their escaping is kept as
					// it is.
					text2 = attributes[num].Name + "=\"" + attributes[num].InnerXml + "\" ";
					stringBuilder.Append(text2);
				}
			}
			stringBuilder.Append(xmlns);
			// For a param node with attribute a="1" and one child <x/>, and xmlns given as
			// xmlns="N/vms">, the result is <?xml version="1.0"?><param a="1"
			// xmlns="N/vms"><x/></param>.
			stringBuilder.Append(node.InnerXml);
			stringBuilder.Append(end);
			result = stringBuilder.ToString();
		}
		else
		{
			// Children are tried in order, and the first non-null result ends the search.
			for (int num2 = 0; num2 < node.ChildNodes.Count; num2++)
			{
				text = this.GetString(node.ChildNodes[num2], version, name, xmlns, end);
				if (text != null)
				{
					break;
				}
			}
			result = text;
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
