using System.Collections.Generic;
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
