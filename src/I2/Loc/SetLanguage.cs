/*
 * Switches the current language to _Language when clicked or called, but only if the manager
 * reports that language as available.
 */
using UnityEngine;

namespace I2.Loc
{
	[AddComponentMenu( "I2/Localization/SetLanguage Button" )]
	public class SetLanguage : MonoBehaviour 
	{
		public string _Language;
		
		public SetLanguage (){}

		void OnClick()
		{
			ApplyLanguage();
		}

		public void ApplyLanguage()
		{
			if (LocalizationManager.HasLanguage(_Language, true, true, true))
				LocalizationManager.CurrentLanguage = _Language;
		}
	}
}
