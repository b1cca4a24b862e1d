/*
 * Fills a Dropdown with all available languages each time it is enabled and selects the current
 * language. Picking an option sets the current language to that option's text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


namespace I2.Loc
{
	[AddComponentMenu( "I2/Localization/SetLanguage Dropdown" )]
	public class SetLanguageDropdown : MonoBehaviour
	{
		public SetLanguageDropdown(){}

		#region UnityMessages

		void OnEnable()
		{
			var dropDown = GetComponent<Dropdown>();
			if (dropDown==null)
				return;

			var curLang = LocalizationManager.CurrentLanguage;
			if (LocalizationManager.Sources.Count==0)
				LocalizationManager.UpdateSources();
			var Languages = LocalizationManager.GetAllLanguages(true);
			dropDown.ClearOptions();
			dropDown.AddOptions(Languages);
			dropDown.value = Languages.IndexOf(curLang);
			// Removing the listener before adding it keeps repeated enables from stacking
			// duplicate handlers.
			dropDown.onValueChanged.RemoveListener( OnValueChanged ); // to not try to add the same listener twice
			dropDown.onValueChanged.AddListener( OnValueChanged );
		}

		void OnValueChanged( int index )
		{
			var dropDown = GetComponent<Dropdown>();
			// A negative index falls back to the first option, and the dropdown is set to match
			// before its text is used as the language name.
			if (index < 0) 
			{
				index = 0;
				dropDown.value = index;
			}
			LocalizationManager.CurrentLanguage = dropDown.options[ index ].text;
		}

		#endregion
	}

}
