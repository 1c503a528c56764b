// Stand-in for the level map plug-in: only the map progress's player number, kept in PlayerPrefs.
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class PlayerPrefsMapProgressManager
	{
		public static int PlayerNumber
		{
			get { return PlayerPrefs.GetInt("PlayerNumber"); }
			set { PlayerPrefs.SetInt("PlayerNumber", value); }
		}
	}
}
