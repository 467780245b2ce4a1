/*
 * Converts between XML and playlist objects. GetPlayListData parses the input stream into a
 * PlaylistData. The timeline, title and param getters each cut one element out of the engine's
 * output file, and GetMaterialXml writes out the material and music lists. The parser needs a
 * factory built on a stream; the output getters need one built on a file path.
 */
using System.Collections.Generic;
using System.Xml;
using PbeEngine;
#pragma warning disable 109

internal interface IPlaylistDataFactory
{
	PlaylistDataBase GetPlayListData();

	string GetTimelineXml();

	string GetTitleXml();

	string GetParamXml();

	string GetMaterialXml(IList<IMaterial> MaterialList, IList<IMaterial> BgmList);
}

internal sealed partial class PlaylistDataFactory
{
	public PlaylistDataBase GetPlayListData()
	{
		XmlDocument document = new XmlDocument();
		PlaylistData playlistData = null;
		try
		{
			// Malformed XML yields null instead of throwing; any other exception from Load still
			// propagates.
			document.Load(this.m_Stream);
		}
		catch (XmlException)
		{
			return null;
		}
		XmlElement root = document.DocumentElement;
		if (0 != string.Compare(root.Name, PRTP_PLAY_LIST))
		{
			return null;
		}
		playlistData = new PlaylistData();
		// TargetTemplate and OutputPath must be direct children of the root; if either is missing,
		// the indexer returns null and reading InnerText throws. Absent attributes read as empty
		// strings.
		playlistData.TemplatePath = root[TARGET_TEMPLATE].InnerText;
		playlistData.OutPutPath = root[OUT_PUT_PATH].InnerText;
		playlistData.Language = root.GetAttribute(LANGUAGE);
		playlistData.Duration = root.GetAttribute(DURATION);
		playlistData.MakeType = root.GetAttribute(MAKETYPE);
		playlistData.OrderType = root.GetAttribute(ORDERTYPE);
		playlistData.DurationType = root.GetAttribute(DURATIONTYPE);
		// GetElementsByTagName searches all descendants in document order, not only the direct
		// children.
		foreach (XmlElement element in root.GetElementsByTagName(TITLE))
		{
			Title title = new Title();
			title.Type = element.GetAttribute(TITLE_TYPE);
			title.Text = element.GetAttribute(TITLE_TEXT);
			playlistData.TitleList.Add(title);
		}
		this.ReadMaterials(root, MATERIAL, playlistData.MaterialList);
		this.ReadMaterials(root, BGM, playlistData.BGMList);
		// Only the first BGM entry becomes BGMPath. With no BGM entry the path is empty, which
		// CheckBgm treats as having no extension.
		playlistData.BGMPath = (0 == playlistData.BGMList.Count) ? string.Empty : playlistData.BGMList[0].Filename;
		return playlistData;
	}

	public string GetTimelineXml()
	{
		// Each getter loads the output file again, so the file is read once per getter call.
		return this.GetString(this.LoadOutput(), VERSION, DRP_EDIT, XMLNS, DRP_EDIT_END);
	}

	public string GetTitleXml()
	{
		XmlDocument document = this.LoadOutput();
		// The namespace is rebuilt from the output root's namespace URI: for a URI abc the start
		// tag ends with xmlns="abc/vms">.
		return this.GetString(document, VERSION, TITLELIST, string.Format(XMLNS2, document.DocumentElement.NamespaceURI), TITLELIST_END);
	}

	public string GetParamXml()
	{
		XmlDocument document = this.LoadOutput();
		return this.GetString(document, VERSION, PARAM, string.Format(XMLNS2, document.DocumentElement.NamespaceURI), PARAM_END);
	}

	public string GetMaterialXml(IList<IMaterial> MaterialList, IList<IMaterial> BgmList)
	{
		XmlDocument document = new XmlDocument();
		XmlElement materialList = (XmlElement)document.AppendChild(document.CreateElement(MATERIALLIST));
		this.WriteMaterials(materialList, MATERIAL, MaterialList);
		this.WriteMaterials(materialList, BGM, BgmList);
		// The OuterXml of a document with no declaration has none, so VERSION is prepended by
		// hand. A material with only Filename a.mp4 set gives <MaterialList><Material
		// source="a.mp4" bitrate="0" framerate="1" frameratebase="1" totalframe="0" width="0"
		// height="0" /></MaterialList>.
		return VERSION + document.OuterXml;
	}

	private XmlDocument LoadOutput()
	{
		XmlDocument document = new XmlDocument();
		document.Load(this.m_filePath);
		return document;
	}

	private void ReadMaterials(XmlElement root, string name, IList<IMaterial> list)
	{
		foreach (XmlElement element in root.GetElementsByTagName(name))
		{
			Material material = new Material();
			// Each material element needs a Path child, and that child's text is the only value
			// read.
			material.Filename = element[PATH].InnerText;
			list.Add(material);
		}
	}

	private void WriteMaterials(XmlElement materialList, string name, IList<IMaterial> list)
	{
		foreach (IMaterial material in list)
		{
			XmlElement element = (XmlElement)materialList.AppendChild(materialList.OwnerDocument.CreateElement(name));
			element.SetAttribute(SOURCE, material.Filename);
			element.SetAttribute(BITRATE, material.Bitrate.ToString());
			element.SetAttribute(FRAMERATE, material.Framerate.ToString());
			element.SetAttribute(FRAMERATEBASE, material.FramerateBase.ToString());
			element.SetAttribute(TOTALFRAME, material.TotalFrame.ToString());
			element.SetAttribute(WIDTH, material.Width.ToString());
			element.SetAttribute(HEIGHT, material.Height.ToString());
		}
	}
}
